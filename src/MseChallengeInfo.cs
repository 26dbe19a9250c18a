/*
 * Decodes a challenge status message whose 23 field numbers cover state, timing, the owner's and
 * challenger's identity, counts, points, three ActionRecord lists, award values and a result. The
 * decoded values stay on the object: WriteStream publishes them to no session state or log, and
 * WriteMemory writes nothing. WriteText only stores qq.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using xhcommon;
using Diagnostics2;


namespace net.zaltaro.game.logic.msg
{
	class MseChallengeInfo:IMsg
	{
		private int challengerYellowDamondLvl;
		/// <summary>
		/// The three lists start empty and only grow, one ActionRecord per occurrence of fields 19,
		/// 6 and 7 respectively.
		/// </summary>
		public ArrayList challengerHelpList = new ArrayList();
		private string ownerUrl;
		private int challengeResult;
		public ArrayList ownerChallengerList = new ArrayList();
		private int challengerCnts;
		private string ownerName;
		public ArrayList ownerHelpList = new ArrayList();
		private string challengerUid;
		private bool challengerIsYellowDamond;
		private string challengerUrl;
		private bool ownerIsYellowDamond;
		private int state;
		private int ownerYellowDamondLvl;
		private int ownerPoints;
		private string challengerName;
		private int nextTime;
		private int guestNeedPoints;
		private int awardGuestIndex;
		private int awardPoints;
		private int ownerTimes;
		private string ownerUid;
		private int ownerCnts;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem,int len)
		{
			int start = (int)mem.Position;
			// Reads tag and value pairs until len bytes from the starting position are consumed;
			// the stream must sit at the start of the message body.
			while(mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				// The low three bits of the tag are the wire type, kept only for skipping unknown
				// fields; for example, tag 154 gives field 19 and wire type 2.
				int wireType = (int)(tag & 7u);
				uint fieldNumber = tag >> 3;
				switch ((int)fieldNumber)
				{
				case 1:
					// Fields 1 to 5 are scalars for the state, the next time and the owner
					// counters; a repeated occurrence overwrites the earlier value.
					this.state = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 2:
					this.nextTime = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 3:
					this.ownerTimes = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 4:
					this.ownerCnts = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 5:
					this.ownerPoints = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 6:
					// Field 6 feeds ownerChallengerList and field 7 ownerHelpList, both with the
					// same ActionRecord type.
					this.ownerChallengerList.Add(ReadUtils.read_TYPE_MESSAGE(mem, new ActionRecord()));
					break;
				case 7:
					this.ownerHelpList.Add(ReadUtils.read_TYPE_MESSAGE(mem, new ActionRecord()));
					break;
				case 8:
					// Fields 8 to 12 describe the owner and fields 13 to 17 the challenger, in the
					// same order: uid, name, url, flag and level.
					this.ownerUid = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 9:
					this.ownerName = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 10:
					this.ownerUrl = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 11:
					this.ownerIsYellowDamond = ReadUtils.read_TYPE_BOOL(mem);
					break;
				case 12:
					this.ownerYellowDamondLvl = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 13:
					this.challengerUid = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 14:
					this.challengerName = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 15:
					this.challengerUrl = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 16:
					this.challengerIsYellowDamond = ReadUtils.read_TYPE_BOOL(mem);
					break;
				case 17:
					this.challengerYellowDamondLvl = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 18:
					this.challengerCnts = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 19:
					// Field 19 is the challenger's help list and follows the challenger counter in
					// field 18.
					this.challengerHelpList.Add(ReadUtils.read_TYPE_MESSAGE(mem, new ActionRecord()));
					break;
				case 20:
					// Fields 20 to 23 carry award and result values as plain ints.
					this.awardGuestIndex = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 21:
					this.guestNeedPoints = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 22:
					this.awardPoints = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 23:
					this.challengeResult = ReadUtils.read_TYPE_INT32(mem);
					break;
				default:
					// Field 0 and numbers above 23 land here and are skipped by wire type.
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + ChallengeText.GetString(106423977, 1965046657, 1590236347));
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
		public string qq;
	}
}
