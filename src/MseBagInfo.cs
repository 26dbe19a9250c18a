/*
 * Decodes a bag snapshot (items, money, sizes, a flag and a double money value) from a
 * length-bounded stream region. It then publishes itself as the session's BagInfo for the account
 * key in qq. WriteText must set qq before WriteStream, because the session lookup at the end uses
 * it. WriteMemory writes nothing.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using xhcommon;
using App.Game;
using App.Session2;
using AppCore;
using Diagnostics2;


namespace net.zaltaro.game.logic.msg
{
	class MseBagInfo:IMsg
	{
		public string qq;
		/// <summary>
		/// Created in the constructor, so Add never sees null; filled with one BagItem per field-1
		/// occurrence.
		/// </summary>
		public ArrayList goods;
		private int money;
		private bool hasMoney;
		private int maxsize;
		private bool hasMaxsize;
		private int usedsize;
		private bool hasUsedsize;
		private bool refalsh;
		private bool hasRefalsh;
		public double moneyNew;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem,int len)
		{
			int start = (int)mem.Position;
			while(mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wireType = (int)(tag & 7u);
				uint fieldNumber = tag >> 3;
				switch ((int)fieldNumber)
				{
				case 1:
					// A repeated field: each occurrence appends, so a whole item list arrives as
					// several field-1 entries.
					this.goods.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BagItem()));
					break;
				case 3:
					this.money = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 4:
					this.maxsize = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 5:
					this.usedsize = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 6:
					this.refalsh = ReadUtils.read_TYPE_BOOL(mem);
					break;
				case 7:
					this.moneyNew = ReadUtils.read_TYPE_DOUBLE(mem);
					break;
				default:
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + BagText.GetString(1563650767, 1361211987, 1080912434));
					break;
				}
			}
			GameState state = SessionState.GetState(this.qq);
			// The stored bag is replaced only when none exists yet or this message carried items,
			// so an item-less update keeps a populated bag.
			if(state.BagInfo == null || this.goods.Count > 0)
			{
				state.BagInfo = this;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MseBagInfo()
		{
			NoInlineProbe.Checkpoint();
			this.goods = new ArrayList();
		}
	}
}
