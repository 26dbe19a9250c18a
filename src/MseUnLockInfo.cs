/*
 * Collects GuestUnlockList entries and a default map id from a tagged message, without storing the
 * result in session state.
 */
using System.Collections;
using System.IO;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseUnLockInfo: IMsg
	{
		/// <summary>
		/// Initialized at declaration, so a message with no field-1 entries leaves an empty list
		/// rather than null.
		/// </summary>
		public ArrayList guestList = new ArrayList();
		/// <summary>
		/// Private with no accessor in this class, so only WriteStream sees the decoded value.
		/// </summary>
		int defaultMapId;
		bool hasDefaultMapId;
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
						this.guestList.Add(ReadUtils.read_TYPE_MESSAGE(mem, new GuestUnlockList()));
						break;
					case 2:
						this.defaultMapId=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 3:
						// Field 3 is discarded quietly, unlike fields with no case, which also
						// reach the logger.
						ReadUtils.skipField(mem, wiretype);
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + UnLockInfoErrors.GetString(566565885, 1708566365, 1715728594));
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
