/*
 * Decodes a visit message holding the visited id, gold and experience, a nested map and a friend
 * summary, boss details, two flags, and comfort and public-praise figures for the visited side and
 * for the self side. Field numbers 1 to 29 each map onto one public field, and anything else is
 * skipped and logged. After the whole length is read, the instance replaces GameState.Visit for
 * the session named by qq, so WriteText has to run first.
 */
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseVisit: IMsg
	{
		public string visitedUid;
		public int gold;
		public int exp;
		/// <summary>
		/// Null until a field-4 entry arrives. Each occurrence builds a fresh MseMapInfo, so if the
		/// field repeats, only the last one is kept.
		/// </summary>
		public MseMapInfo mapinfo;
		public int guestCount;
		public int int32ID;
		public FriendInfoLite info;
		public int hireGold;
		public string bossUid;
		public string bossHeadUrl;
		public string boosName;
		/// <summary>
		/// Kept as the raw string from the wire; no date parsing happens here.
		/// </summary>
		public string time;
		public bool bShowTipsGuest;
		public bool isFirstVisit;
		public int comfortLvl;
		public int comfortExp;
		public int comfortExpMap;
		public int expMax;
		public int selfConfortLvl;
		public int selfConfortExp;
        public int selfConfortExpMax;
		public int publicPraise;
		public int publicPraiseLvl;
		public int publicPraiseMax;
		public int selfPublicPraise;
		public int  selfPublicPraiseMax;
		public int  selfPublicPraiseLvl;
		public int  selfConfortLvlMax;
		public int  comfortLvlMax;
		public string qq;
		public MseVisit()
		{
			
		}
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
				this.visitedUid=(ReadUtils.read_TYPE_STRING(mem));
				break;
			case 2:
				this.gold=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 3:
				this.exp=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 4:
				// qq is copied into the nested message before it is parsed, so its own parse runs
				// with the same session key. This is another reason WriteText must precede
				// WriteStream.
				this.mapinfo=new MseMapInfo();this.mapinfo.qq=qq;
				ReadUtils.read_TYPE_MESSAGE(mem, this.mapinfo);
				break;
			case 5:
				this.guestCount=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 6:
				this.int32ID=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 7:
				// Same pattern as field 4: a new FriendInfoLite receives the session key, then
				// reads its bytes from the stream.
				this.info=new FriendInfoLite();this.info.qq=qq;
				ReadUtils.read_TYPE_MESSAGE(mem, this.info);
				break;
			case 8:
				this.hireGold=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 9:
				this.bossUid=(ReadUtils.read_TYPE_STRING(mem));
				break;
			case 10:
				this.bossHeadUrl=(ReadUtils.read_TYPE_STRING(mem));
				break;
			case 11:
				this.boosName=(ReadUtils.read_TYPE_STRING(mem));
				break;
			case 12:
				this.time=(ReadUtils.read_TYPE_STRING(mem));
				break;
			case 13:
				// Fields 13 and 14 use the boolean reader. Every other field that is not a string
				// or a nested message uses the 32-bit integer reader.
				this.bShowTipsGuest=(ReadUtils.read_TYPE_BOOL(mem));
				break;
			case 14:
				this.isFirstVisit=(ReadUtils.read_TYPE_BOOL(mem));
				break;
			case 15:
				this.comfortLvl=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 16:
				this.comfortExp=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 17:
				this.comfortExpMap=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 18:
				this.expMax=(ReadUtils.read_TYPE_INT32(mem));
				break;	
			case 19:
				this.selfConfortLvl=(ReadUtils.read_TYPE_INT32(mem));
				break;	
			case 20:
				this.selfConfortExp=(ReadUtils.read_TYPE_INT32(mem));
				break;		
			case 21:
				this.selfConfortExpMax=(ReadUtils.read_TYPE_INT32(mem));
				break;				
			case 22:
				this.publicPraise=(ReadUtils.read_TYPE_INT32(mem));
				break;
			case 23:
				this.publicPraiseLvl=(ReadUtils.read_TYPE_INT32(mem));
				break;	
			case 24:
				this.publicPraiseMax=(ReadUtils.read_TYPE_INT32(mem));
				break;	
			case 25:
				this.selfPublicPraise=(ReadUtils.read_TYPE_INT32(mem));
				break;	
			case 26:
				this.selfPublicPraiseMax=(ReadUtils.read_TYPE_INT32(mem));
				break;		
			case 27:
				this.selfPublicPraiseLvl=(ReadUtils.read_TYPE_INT32(mem));
				break;				
			case 28:
				this.selfConfortLvlMax=(ReadUtils.read_TYPE_INT32(mem));
				break;	
			case 29:
				this.comfortLvlMax=(ReadUtils.read_TYPE_INT32(mem));
				break;								

					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + VisitErrors.GetString(1017274117, 386375520, 1914268652));
						break;
				}
				
			};
			// The instance is stored only after the loop completes, so an exception mid-parse
			// publishes nothing. An empty length, however, still replaces the previous Visit with
			// a default-valued instance.
			GameState state=SessionState.GetState(qq);
			try
			{
				state.Visit=null;
			}
			catch{}
			state.Visit=this;

			return;

		}
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
