/*
 * Decodes a goods type, a money amount and a count from a tagged message into public fields.
 * Nothing is stored in session state, and the parse leaves the has-prefixed flags untouched.
 */
using System.IO;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class NeedItem: IMsg
	{
		public int GoodsType;
		public bool hasGoodsType;
		public int GoodsMoney;
		public bool hasGoodsMoney;
		public int GoodsNum;
		public bool hasGoodsNum;
		public string qq;
		public void WriteText(string qq)
		{
			this.qq=qq;	
		}
		public void WriteStream(MemoryStream mem, int len)
		{
			int pos=(int)mem.Position;
			// Each case reads a 32-bit integer. A field sent twice keeps the later value, and a
			// missing one stays 0.
			while(mem.Position-pos < len) {
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wiretype = (int)tag & 0x7;
				int field = (int)tag >> 3;
				
				switch (field) {
					case 1:
						this.GoodsType=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 2:
						this.GoodsMoney=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 3:
						this.GoodsNum=(ReadUtils.read_TYPE_INT32(mem));
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + NeedItemErrors.GetString(831440562, 962263186, 1716149170));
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
