/*
 * Message classes that decode server data from a MemoryStream and, for some of them, encode
 * themselves into a MyMemoryStream. Each WriteStream reads a varint tag, takes its low three bits
 * as the wire type and the rest as the field number, and then stores the value in the matching
 * field. Unknown field numbers are passed to ReadUtils.skipField and logged through
 * Logger.ForwardIfEnabled. Repeated fields add one entry per occurrence to an ArrayList, and
 * nested messages are decoded into a new instance each time. WriteText only stores a string in qq,
 * and several WriteMemory bodies are empty.
 */
using System.Collections;
using System.IO;

using AppCore;
using Diagnostics2;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
	// 魅力红人活动，活动客人出现
	internal class MceActivetyGuest : IMsg
	{
		/// <summary>
		/// Filled from field 1 when decoding. WriteMemory writes it every time, whatever
		/// hasGuestIndex holds.
		/// </summary>
		public int guestIndex;
		public bool hasGuestIndex;
		public int pos;
		/// <summary>
		/// The constructor sets this to true, so WriteMemory emits pos unless a caller clears it
		/// first.
		/// </summary>
		public bool hasPos;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MceActivetyGuest(){
			NoInlineProbe.Checkpoint();
			// Both flags start true. WriteStream never changes them, so they stay true after
			// decoding.
			hasGuestIndex = true;
			hasPos = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			// Only keeps the string. No bytes are read or written here.
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			// Fields are read until len bytes have been used since entry. The check runs only
			// between fields, so a field that crosses the limit is still read whole and the loop
			// stops after it. For example, with Position 10 and len 6 the loop ends once Position
			// reaches 16 or more.
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				// Example: tag 0x10 (16) gives wire 16 & 7 = 0 and fieldId 16 >> 3 = 2, which is
				// handled below as pos.
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						guestIndex = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 2:
						pos = ReadUtils.read_TYPE_INT32(mem);
						break;
					default:
						// The wire type from the tag is what skipField gets to pass over an
						// unknown field, so the next tag is read from the correct position. The
						// log line shows only the values decoded so far, which can still be
						// defaults if the unknown field came first.
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(guestIndex:"+guestIndex+";pos:"+pos+")");
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
				// Tags are written in field order 1 then 2, matching the numbers WriteStream
				// expects. Each value is tagged as VARINT and written as int32.
				WriteUtils.writeTag(mem, WireType.VARINT, 1);
			WriteUtils.write_TYPE_INT32(mem,guestIndex);
			
			if (hasPos){
				WriteUtils.writeTag(mem, WireType.VARINT, 2);
				WriteUtils.write_TYPE_INT32(mem,pos);
			}
					}
	}


	// 魅力红人活动，获取道具计数变更
	internal class MceBoxLotteryChange : IMsg
	{
		/// <summary>
		/// Field 1 sets boxId and field 2 sets changeNum. Both start at 0 if the field never
		/// arrives.
		/// </summary>
		public int boxId;
		public int changeNum;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MceBoxLotteryChange(){
			NoInlineProbe.Checkpoint();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						boxId = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 2:
						changeNum = ReadUtils.read_TYPE_INT32(mem);
						break;
					// Field 3 is recognised but thrown away. Unlike the default branch, it is
					// skipped without a log line.
					case 3:
						ReadUtils.skipField(mem, wire);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(boxId:"+boxId+";changeNum:"+changeNum+")");
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
				// Both fields are always written, even when they are zero, because there are no
				// presence flags.
				WriteUtils.writeTag(mem, WireType.VARINT, 1);
			WriteUtils.write_TYPE_INT32(mem,boxId);
			
			WriteUtils.writeTag(mem, WireType.VARINT, 2);
			WriteUtils.write_TYPE_INT32(mem,changeNum);
					}
	}


	// 魅力红人活动，关闭抽奖窗口
	internal class MceBoxLotteryClose : IMsg
	{
		/// <summary>
		/// Only field 1 is kept when decoding. Fields 2 and 3 are consumed and dropped.
		/// </summary>
		public int boxId;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MceBoxLotteryClose(){
			NoInlineProbe.Checkpoint();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						boxId = ReadUtils.read_TYPE_INT32(mem);
						break;
					// Fields 2 and 3 are passed over quietly, and only other unknown numbers reach
					// the logging default.
					case 2:
						ReadUtils.skipField(mem, wire);
						break;
					case 3:
						ReadUtils.skipField(mem, wire);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(boxId:)");
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
				// Output holds a single tagged value: field 1 with boxId.
				WriteUtils.writeTag(mem, WireType.VARINT, 1);
			WriteUtils.write_TYPE_INT32(mem,boxId);
					}
	}


	// 魅力红人活动，开包
	internal class MceBoxLotterySelect : IMsg
	{
		/// <summary>
		/// Decoded from fields 1, 2 and 3 in that numbering. WriteMemory writes them back under the
		/// same numbers.
		/// </summary>
		public int boxId;
		public int selectNum;
		public int itemIdx;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MceBoxLotterySelect(){
			NoInlineProbe.Checkpoint();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						boxId = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 2:
						selectNum = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 3:
						itemIdx = ReadUtils.read_TYPE_INT32(mem);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(boxId:"+boxId+";selectNum:"+selectNum+";itemIdx:"+itemIdx+")");
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
				// All three fields are written in order 1, 2, 3 with no presence check, so zero
				// values are sent as well.
				WriteUtils.writeTag(mem, WireType.VARINT, 1);
			WriteUtils.write_TYPE_INT32(mem,boxId);
			
			WriteUtils.writeTag(mem, WireType.VARINT, 2);
			WriteUtils.write_TYPE_INT32(mem,selectNum);
			
			WriteUtils.writeTag(mem, WireType.VARINT, 3);
			WriteUtils.write_TYPE_INT32(mem,itemIdx);
					}
	}


	/// <summary>
	/// Decode-only friend summary: WriteMemory writes nothing. WriteStream sets none of the has
	/// flags, so they keep their default false unless code elsewhere sets them.
	/// </summary>
	internal class FriendInfoLite : IMsg
	{
		public string uid;
		public string nickName;
		public uint level;
		public bool canpick;
		public bool hasCanpick;
		public string openid;
		public string headurl;
		public int friendtype;
		public bool hasFriendtype;
		public bool isYellowDmd;
		public bool hasIsYellowDmd;
		public bool isYellowDmdYear;
		public bool hasIsYellowDmdYear;
		public int YellowDmdLvl;
		public bool hasYellowDmdLvl;
		public bool canHire;
		public bool hasCanHire;
		public int guestNum;
		public bool hasGuestNum;
		/// <summary>
		/// Holds whatever read_TYPE_INT64 returns for field 16, kept in its Int64Parts form.
		/// </summary>
		public Int64Parts lastUpdate;
		public int billboardCount;
		public bool hasBillboardCount;
		public int randomEvent;
		public bool hasRandomEvent;
		public bool isNewFriend;
		public bool hasIsNewFriend;
		public int exp;
		public bool hasExp;
		public bool canFortuneSteal;
		/// <summary>
		/// Despite the has prefix, this holds the bool decoded from field 22. It is separate from
		/// canFortuneSteal, which comes from field 21.
		/// </summary>
		public bool hasSteal;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				// Field numbers 4, 5 and 10 have no case, so they go to the default branch and
				// produce a log line.
				switch (fieldId) {
									case 1:
						uid = ReadUtils.read_TYPE_STRING(mem);
						break;
					case 2:
						nickName = ReadUtils.read_TYPE_STRING(mem);
						break;
					case 3:
						level = ReadUtils.read_TYPE_UINT32(mem);
						break;
					case 6:
						canpick = ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 7:
						openid = ReadUtils.read_TYPE_STRING(mem);
						break;
					case 8:
						headurl = ReadUtils.read_TYPE_STRING(mem);
						break;
					case 9:
						friendtype = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 11:
						isYellowDmd = ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 12:
						isYellowDmdYear = ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 13:
						YellowDmdLvl = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 14:
						canHire = ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 15:
						guestNum = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 16:
						lastUpdate = ReadUtils.read_TYPE_INT64(mem);
						break;
					case 17:
						billboardCount = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 18:
						randomEvent = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 19:
						isNewFriend = ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 20:
						exp = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 21:
						canFortuneSteal = ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 22:
						// Field 22 is stored in hasSteal, not in canFortuneSteal.
						hasSteal = ReadUtils.read_TYPE_BOOL(mem);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(uid:"+uid+";nickName:"+nickName+";level:"+level+";canpick:"+canpick+";openid:"+openid+";headurl:"+headurl+";friendtype:"+friendtype+";isYellowDmd:"+isYellowDmd+";isYellowDmdYear:"+isYellowDmdYear+";YellowDmdLvl:"+YellowDmdLvl+";canHire:"+canHire+";guestNum:"+guestNum+";lastUpdate:"+lastUpdate+";billboardCount:"+billboardCount+";randomEvent:"+randomEvent+";isNewFriend:"+isNewFriend+";exp:"+exp+";canFortuneSteal:"+canFortuneSteal+";hasSteal:"+hasSteal+")");
						break;
				}
			}
		}

		/// <summary>
		/// Serialising this type adds no bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
		}

		/// <summary>
		/// Equality depends on uid alone. Two instances with the same uid are equal even if every
		/// other field differs, and two instances whose uid is null also compare equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// The as cast turns a null argument or a different type into null, so those cases
			// return false.
			FriendInfoLite rhs = obj as FriendInfoLite;
			if (rhs != null && rhs.uid == this.uid) {
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Decode-only guest description: WriteMemory is empty. Field numbers 3, 6, 8 and 9 have no
	/// case and are skipped with a log line.
	/// </summary>
	internal class GuestInfo : IMsg
	{
		public int id;
		public bool hasId;
		public int starlevel;
		public int speed;
		/// <summary>
		/// Created at declaration so Add works on the first field 5. It is never cleared, so
		/// decoding twice into the same instance appends to the old entries.
		/// </summary>
		public ArrayList needitem = new ArrayList();
		public int style;
		public bool hasStyle;
		public int suittype;
		public bool hasSuittype;
		public int typeid;
		public bool hasTypeid;
		public int pathId;
		public bool hasPathId;
		public int specialType;
		public bool hasSpecialType;
		public int successBuy;
		public bool hasSuccessBuy;
		public int successExp;
		public bool hasSuccessExp;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						id = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 2:
						starlevel = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 4:
						speed = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 5:
						// Each field 5 occurrence decodes into a fresh NeedItem. The entries keep
						// the order in which they arrived in the stream.
						needitem.Add(ReadUtils.read_TYPE_MESSAGE(mem, new NeedItem()));
						break;
					case 7:
						style = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 10:
						suittype = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 11:
						typeid = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 12:
						pathId = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 13:
						specialType = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 14:
						successBuy = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 15:
						successExp = ReadUtils.read_TYPE_INT32(mem);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(id:"+id+";starlevel:"+starlevel+";speed:"+speed+";style:"+style+";suittype:"+suittype+";typeid:"+typeid+";pathId:"+pathId+";specialType:"+specialType+";successBuy:"+successBuy+";successExp:"+successExp+")");
						break;
				}
			}
		}

		/// <summary>
		/// Writes nothing, so this type cannot be sent back out through this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
		}
	}

	//客人解锁
	internal class GuestUnlockList : IMsg
	{
		/// <summary>
		/// WriteStream does not assign guestStyle, so it holds whatever was set elsewhere or 0.
		/// </summary>
		public int guestStyle;
		public ArrayList guestInfo;
		public int mapId;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GuestUnlockList(){
			NoInlineProbe.Checkpoint();
			// The list must exist before WriteStream runs, because field 1 adds to it.
			guestInfo = new ArrayList();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						// One GuestUnLockInfo is decoded and appended per field 1 occurrence. Its
						// own WriteStream is handed the stream by read_TYPE_MESSAGE.
						guestInfo.Add(ReadUtils.read_TYPE_MESSAGE(mem, new GuestUnLockInfo()));
						break;
					case 2:
						mapId = ReadUtils.read_TYPE_INT32(mem);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						// The guestInfo value in this log line is the ArrayList itself, not its
						// entries.
						Logger.ForwardIfEnabled(GetType().Name + "(glock_guestStyle:"+guestStyle+";guestInfo:"+guestInfo+";mapId:"+mapId+")");
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
		}
	}
	internal class GuestUnLockInfo : IMsg
	{
		public string guestName;
		/// <summary>
		/// Repeated field 3 appends one int per occurrence. For example, three field 3 values of 4,
		/// 7 and 9 give a list of 4, 7, 9.
		/// </summary>
		public ArrayList needType = new ArrayList();
		public int unlockType;
		public int guestStyle;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						// Field 1 here is guestStyle, while field 2 carries the name. The
						// numbering differs from the declaration order of the fields.
						guestStyle = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 2:
						guestName = ReadUtils.read_TYPE_STRING(mem);
						break;
					case 3:
						needType.Add ((int)  ReadUtils.read_TYPE_INT32(mem));
						break;
					case 4:
						unlockType = ReadUtils.read_TYPE_INT32(mem);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(glock_guestStyle:"+guestStyle+";guestName:"+guestName+";unlockType:"+unlockType+")");
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
		}
	}

	/// <summary>
	/// Decode-only state for a map object, with a repeated AwardItem list in field 3 and plain
	/// int32 values in fields 4 to 9.
	/// </summary>
	internal class IdleBossOnMap : IMsg
	{
		public string id;
		public int guestIndex;
		public ArrayList awardCur = new ArrayList();
		public int nextTime;
		public int lastTime;
		public int intervalTime;
		public int cnt;
		public int maxCnt;
		public int allTime;
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						id = ReadUtils.read_TYPE_STRING(mem);
						break;
					case 2:
						guestIndex = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 3:
						// Each field 3 occurrence adds a newly decoded AwardItem. Earlier entries
						// are kept, so a reused instance keeps growing.
						awardCur.Add(ReadUtils.read_TYPE_MESSAGE(mem, new AwardItem()));
						break;
					case 4:
						nextTime = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 5:
						lastTime = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 6:
						intervalTime = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 7:
						cnt = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 8:
						maxCnt = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 9:
						allTime = ReadUtils.read_TYPE_INT32(mem);
						break;
					default:
						ReadUtils.skipField(mem, wire);
						Logger.ForwardIfEnabled(GetType().Name + "(id:"+id+";guestIndex:"+guestIndex+";nextTime:"+nextTime+";lastTime:"+lastTime+";intervalTime:"+intervalTime+";cnt:"+cnt+";maxCnt:"+maxCnt+";allTime:"+allTime+")");
						break;
				}
			}
		}

		/// <summary>
		/// Empty, so serialising this type adds nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
		}
	}

	//地图道具
	internal class ItemOnMap : IMsg
	{
		/// <summary>
		/// Decode-only map item. The has flags are declared but WriteStream never sets them.
		/// </summary>
		public string id;
		public int propid;
		public bool hasPropid;
		public int posX;
		public bool hasPosX;
		public int posY;
		public bool hasPosY;
		public int direction;
		public bool hasDirectio;
		public int goodsid;
		public bool hasGoodsid;
		public int goodscount;
		public bool hasGoodscount;
		public int goodsmoney;
		public bool hasGoodsmoney;
		public int levelingUpTo;
		public bool hasLevelingUpTo;
		public int leftSecond;
		public bool hasLeftSecond;
		public bool timeLimited;
		public bool hasTimeLimited;
		public ArrayList materials = new ArrayList();
		public string qq;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)

		{
			this.qq = qq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem , int len)
		{
			int start=(int)mem.Position;
			while(mem.Position-start < len ){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wire = (int) tag & 0x07;
				int fieldId = (int) tag >> 3;

				switch (fieldId) {
									case 1:
						id = ReadUtils.read_TYPE_STRING(mem);
						break;
					case 2:
						propid = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 3:
						posX = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 4:
						posY = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 5:
						direction = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 6:
						goodsid = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 7:
						goodscount = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 8:
						goodsmoney = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 9:
						levelingUpTo = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 10:
						leftSecond = ReadUtils.read_TYPE_INT32(mem);
						break;
					case 11:
						timeLimited = ReadUtils.read_TYPE_BOOL(mem);
						break;
					case 12:
						// Field 12 is repeated: each occurrence appends one int, kept in arrival
						// order.
						materials.Add ((int)  ReadUtils.read_TYPE_INT32(mem));
						break;
					default:
						ReadUtils.skipField(mem, wire);
						// The materials list is not part of this log line. Only the scalar fields
						// are printed.
						Logger.ForwardIfEnabled(GetType().Name + "(id:"+id+";propid:"+propid+";posX:"+posX+";posY:"+posY+";direction:"+direction+";goodsid:"+goodsid+";goodscount:"+goodscount+";goodsmoney:"+goodsmoney+";levelingUpTo:"+levelingUpTo+";leftSecond:"+leftSecond+";timeLimited:"+timeLimited+")");
						break;
				}
			}
		}

		/// <summary>
		/// Writes nothing for this type, so any outgoing map item data must be built some other
		/// way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem){
		}
	}

}
