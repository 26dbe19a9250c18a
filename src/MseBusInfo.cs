/*
 * Decodes bus status (id, state, timer, friend route and deal lists, refresh state and travel id).
 * It stamps refreshTime with DateUtil.getCurTime and stores itself as BusInfo in the session state
 * for qq. Each new message replaces the previous one rather than merging, so qq must be set
 * through WriteText first.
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
	class MseBusInfo:IMsg
	{
		public int busId;
		public bool hasBusId;
		public int busState;
		public bool hasBusState;
		public int busTime;
		public bool hasBusTime;
		/// <summary>
		/// Both lists hold BoxHelper messages and start empty, so a message without fields 4 or 5
		/// leaves them empty rather than null.
		/// </summary>
		public ArrayList friendRouteList = new ArrayList();
		public ArrayList friendDealList = new ArrayList();
		public int freshState;
		public bool hasFreshState;
		public int travelId;
		public bool hasTravelId;
		public int refreshTime;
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
					this.busId = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 2:
					this.busState = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 3:
					this.busTime = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 4:
					this.friendRouteList.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BoxHelper()));
					break;
				case 5:
					this.friendDealList.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BoxHelper()));
					break;
				case 6:
					this.freshState = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 7:
					this.travelId = ReadUtils.read_TYPE_INT32(mem);
					break;
				default:
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + StatusStrings.GetString(47578184, 1378665572, 405424558));
					break;
				}
			}
			// Set after decoding, so it records when this snapshot was parsed rather than any
			// value from the stream.
			this.refreshTime = net.zaltaro.common.DateUtil.getCurTime();
			GameState state = SessionState.GetState(this.qq);
			try
			{
				// Any exception from clearing the old value is swallowed, and the new value is
				// assigned below regardless.
				state.BusInfo = null;
			}
			catch
			{
			}
			state.BusInfo = this;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
	}
}
