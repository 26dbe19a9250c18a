/*
 * Decodes the same field 1, 2, 3 and 6 layout as MseWheelInfo (owner id, owner url, buttons and
 * helpers), but exposes all of it publicly. It then stores the instance as WheelLoginInfo on the
 * session. Fields 7 to 9, which MseWheelInfo reads, fall to the default branch here and are
 * skipped with a log entry.
 */
using System.Collections;
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseWheelInfoLogin: IMsg
	{
		public string ownerUid;
		public string ownerUrl;
		public ArrayList buttons;
		public ArrayList halpers;
		public string qq;
		public MseWheelInfoLogin()
		{
			// The lists are created per instance in the constructor, so each parse starts with
			// empty lists, and repeated entries are appended in stream order.
			buttons=new ArrayList();
			halpers=new ArrayList();
			
		}
		public void WriteText(string qq)
		{
			this.qq=qq;	
		}
		public void WriteStream(MemoryStream mem, int len)
		{
			
			int pos=(int)mem.Position;
			while(mem.Position-pos < len) {
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wiretype = (int)tag & 0x7;
				int field = (int)tag >> 3;
				
				switch (field) {
					case 1:
						this.ownerUid=ReadUtils.read_TYPE_STRING(mem);
						break;
					case 2:
						this.ownerUrl=ReadUtils.read_TYPE_STRING(mem);
						break;
					case 3:
						this.buttons.Add(ReadUtils.read_TYPE_MESSAGE(mem, new WheelButton()));
						break;
					case 6:
						this.halpers.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BoxHelper()));
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + ErrorStrings2.GetString(1875043730, 589680663, 362590770));
						break;
				}
				
			};
			// Uses the qq set by WriteText. The old WheelLoginInfo is cleared first, and any
			// exception from that is swallowed.
			GameState state=SessionState.GetState(qq);
			try
			{
				state.WheelLoginInfo=null;
			}
			catch{}
			state.WheelLoginInfo=this;

			return;

		}
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
