/*
 * Reads four boolean flags from a tagged message and stores the instance as WeiboInfo on the
 * session looked up through qq. Only the four plain flags are assigned by the parse, and each
 * has-prefixed companion keeps its default of false.
 */
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseWeiBoInfo: IMsg
	{
		public bool linstened;
		public bool hasLinstened;
		public bool forwarded;
		public bool hasForwarded;
		public bool linstenGift;
		public bool hasLinstenGift;
		public bool forwardGift;
		public bool hasForwardGift;
		public string qq;
		public MseWeiBoInfo()
		{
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
					// A flag absent from the message stays false, the same as an explicit false on
					// the wire, so these fields alone cannot tell the two apart.
					case 1:
						this.linstened=(ReadUtils.read_TYPE_BOOL(mem));
						break;
					case 2:
						this.forwarded=(ReadUtils.read_TYPE_BOOL(mem));
						break;
					case 3:
						this.linstenGift=(ReadUtils.read_TYPE_BOOL(mem));
						break;
					case 4:
						this.forwardGift=(ReadUtils.read_TYPE_BOOL(mem));
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + TooltipStrings.GetString(939697238, 1628458384, 2111408288));
						break;
				}
				
			};
			GameState state=SessionState.GetState(qq);
			try
			{
				// Because clearing happens inside a catch-all, a failure while releasing the old
				// WeiboInfo does not stop this one from being assigned.
				state.WeiboInfo=null;
			}
			catch{}
			state.WeiboInfo=this;

			return;

		}
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
