/*
 * Decodes a times count, a points value and a key string, then stores the instance as TreeInfo on
 * the GameState looked up through the qq set by WriteText.
 */
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseTree: IMsg
	{
		public int times;
		public int points;
		public string key;
		public string qq;
		public void WriteText(string qq)
		{
			this.qq=qq;	
		}
		public void WriteStream(MemoryStream mem, int len)
		{
			int pos=(int)mem.Position;
			// Scalar fields simply overwrite, so if a field number appears twice the last value
			// wins, and a missing field keeps its default.
			while(mem.Position-pos < len) {
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wiretype = (int)tag & 0x7;
				int field = (int)tag >> 3;
				
				switch (field) {
					case 1:
						this.times=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 2:
						this.points=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 3:
						this.key=(ReadUtils.read_TYPE_STRING(mem));
						break;
					default://skip unknow field,和wiershark找到位置
						// Unknown fields are skipped by their wire type and logged, so the parse
						// continues past field numbers it does not know.
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + TreeErrors.GetString(1513560451, 609554269, 2045766533));
						break;
				}
				
			};
			GameState state=SessionState.GetState(qq);
			try
			{
				state.TreeInfo=null;
			}
			catch{}
			state.TreeInfo=this;

			return;

		}
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
