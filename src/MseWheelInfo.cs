/*
 * Decodes wheel data: an owner id and picture url, WheelButton entries, BoxHelper entries, a
 * reward index and flag, and WheelFriendRequest entries. The result is not written to session
 * state. The owner and reward values are private, and only the three lists are public.
 */
using System.Collections;
using System.IO;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseWheelInfo: IMsg
	{
		private string ownerUid;
		private string ownerUrl;
		/// <summary>
		/// Each repeated field appends a newly parsed sub-message, so the entries keep the order in
		/// which they appear in the stream.
		/// </summary>
		public ArrayList buttons = new ArrayList();
		public ArrayList halpers = new ArrayList();
		private int rewardIndex;
		private bool reward;
		public ArrayList friendLvl = new ArrayList();
		public string qq;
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
					// Field numbers 4 and 5 have no case, so they go through the default branch,
					// which skips and logs them.
					case 6:
						this.halpers.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BoxHelper()));
						break;
					case 7:
						this.rewardIndex=ReadUtils.read_TYPE_INT32(mem);
						break;
					case 8:
						// The reward flag and rewardIndex are separate fields, and either may
						// arrive without the other.
						this.reward=ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 9:
						this.friendLvl.Add(ReadUtils.read_TYPE_MESSAGE(mem, new WheelFriendRequest()));
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + WheelInfoErrors.GetString(503067203, 1880272244, 257463988));
						break;
				}
				
			};

			return;

		}
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
