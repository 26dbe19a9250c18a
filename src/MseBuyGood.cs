/*
 * Decodes a purchase result (success flag, bag space, error code, money, changed BagItem entries
 * and a double money value). It then logs one of two messages for qq, chosen by whether the error
 * code is zero. Both messages include the next map index from the session state for qq, so
 * WriteText must set qq before WriteStream.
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
	class MseBuyGood:IMsg
	{
		public bool succ;
		public int bagspace;
		public int money;
		private int error;
		private bool hasError;
		/// <summary>
		/// Created in the constructor; each field-5 occurrence appends one BagItem.
		/// </summary>
		public ArrayList changeditems;
		public double moneyNew;
		public string qq;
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
					this.succ = ReadUtils.read_TYPE_BOOL(mem);
					break;
				case 2:
					this.bagspace = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 3:
					this.error = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 4:
					this.money = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 5:
					this.changeditems.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BagItem()));
					break;
				case 6:
					this.moneyNew = ReadUtils.read_TYPE_DOUBLE(mem);
					break;
				default:
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + BuyText.GetString(1177382570, 457675503, 1179002996));
					break;
				}
			}
			GameState state = SessionState.GetState(this.qq);
			// error keeps its default of 0 when field 3 is absent, so such a reply takes this
			// branch; the success flag from field 1 is not consulted.
			if(this.error == 0)
			{
				Logger.WriteLog(this.qq, BuyText.GetString(1396898724, 457675493, 1179002980) + state.GetNextMapIndex() + BuyText.GetString(925329115, 457675467, 1179002996));
				return;
			}
			// Reached for any nonzero error code.
			Logger.WriteLog(this.qq, BuyText.GetString(1480752793, 457675457, 1179002980) + state.GetNextMapIndex() + BuyText.GetString(32193557, 457675479, 1179002996));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MseBuyGood()
		{
			NoInlineProbe.Checkpoint();
			this.changeditems = new ArrayList();
		}
	}
}
