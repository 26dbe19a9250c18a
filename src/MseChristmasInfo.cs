/*
 * Decodes a holiday box status (owner id and url, needed total, an open flag, BoxHelper helpers
 * and an expiry flag). It stores itself as ChristmasInfo in the session state for qq, replacing
 * any earlier one. qq must be set with WriteText before WriteStream. Field 3 has no case and is
 * skipped like any unknown field.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using xhcommon;
using App.Game;
using App.Session2;
using Diagnostics2;


namespace net.zaltaro.game.logic.msg
{
	class MseChristmasInfo:IMsg
	{
		/// <summary>
		/// Starts empty; each field-6 occurrence appends one BoxHelper.
		/// </summary>
		public ArrayList helpers = new ArrayList();
		public int expiredFlag;
		public int totalNeeds;
		public string ownerUid;
		public bool canopen;
		public string ownerUrl;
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
					this.ownerUid = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 2:
					this.ownerUrl = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 4:
					this.totalNeeds = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 5:
					this.canopen = ReadUtils.read_TYPE_BOOL(mem);
					break;
				case 6:
					this.helpers.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BoxHelper()));
					break;
				case 7:
					this.expiredFlag = ReadUtils.read_TYPE_INT32(mem);
					break;
				default:
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + ChristmasText.GetString(275522100, 1664571690, 1700393785));
					break;
				}
			}
			GameState state = SessionState.GetState(this.qq);
			try
			{
				// Exceptions while clearing the old value are swallowed, and the assignment below
				// runs either way.
				state.ChristmasInfo = null;
			}
			catch
			{
			}
			state.ChristmasInfo = this;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
		public string qq;
	}
}
