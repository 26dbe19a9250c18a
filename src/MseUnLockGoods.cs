/*
 * Decodes a goods type, a money cost and a success code from a tagged message. No session state is
 * updated, so the values stay only in this instance's fields, and qq plays no part in the parse.
 */
using System.IO;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseUnLockGoods: IMsg
	{
		public int goodsType;
		public int costMoney;
		public int succ;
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
						this.goodsType=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 2:
						this.costMoney=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 3:
						// succ is kept as a plain int rather than a bool, so whatever value
						// arrives is stored unchanged.
						this.succ=(ReadUtils.read_TYPE_INT32(mem));
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + UnLockGoodsErrors.GetString(656136927, 1758195267, 281314629));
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
