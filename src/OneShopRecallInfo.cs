/*
 * Decodes a recall flag and three integers (a rate, a count and a number) from a tagged message.
 * The values remain in this instance only, since no session state is updated.
 */
using System.IO;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class OneShopRecallInfo: IMsg
	{
		public bool canRecall;
		public int recallRate;
		public int recallCount;
		public int recallNum;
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
						// An absent field 1 leaves canRecall false, which cannot be told apart
						// from an explicit false.
						this.canRecall=(ReadUtils.read_TYPE_BOOL(mem));
						break;
					case 2:
						this.recallRate=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 3:
						this.recallCount=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 4:
						this.recallNum=(ReadUtils.read_TYPE_INT32(mem));
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + ResourceStringDecoder4.DecodeString(1333395843, 1542489197, 1678102126));
						break;
				}
				
			};
			return;

		}
		/// <summary>
		/// Leaves mem unchanged, so this type's fields are set only through WriteStream.
		/// </summary>
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
