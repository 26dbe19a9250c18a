/*
 * Decodes protobuf-style wire data for a set of game response messages: each class reads fields
 * from a MemoryStream by tag number until len bytes past the start are consumed. All classes share
 * one calling order: WriteText stores the qq key, then WriteStream parses. The key matters because
 * the player info, price list and recall info messages look up the GameState for qq through
 * SessionState after parsing and attach themselves to it. The player info message also copies
 * level, money and name onto that state, sets a first timestamp, saves it with SetState and
 * updates CupTable. Tags a class does not keep go to skipField, so the stream stays aligned for
 * the next key.
 */
using System;
using System.IO;
using System.Collections;
using App.Game;
using App.Net.Model;
using App.Session2;
using Diagnostics2;

/**http协议中消息类型*/
namespace net.zaltaro.game.logic.msg
{
    /**玩家详细信息*/
    class MsePlayerInfo : IMsg
    {
        /// <summary>
        /// Key set by WriteText and read at the end of WriteStream to fetch and store the GameState
        /// through SessionState, so WriteText has to run before WriteStream.
        /// </summary>
        public string qq;

        /// <summary>
        /// The value fields below are filled only for tags present in the stream; a tag the stream
        /// lacks leaves its field at the default, such as 0, false or null.
        /// </summary>
        public String name;
        public int level;
        public bool hasLevel;
        public int exp;
        public bool hasExp;
        public int money;
        public bool hasMoney;
        public int publicPraise;
        public bool hasPublicPraise;
        public String headUrl;
        public int friendCnt;
        public bool hasFriendCnt;
        public String time;
        public bool freeForHire;
        public bool hasFreeForHire;
        /// <summary>
        /// Starts as the empty Int64Parts made in the constructor and is replaced by whatever
        /// read_TYPE_INT64 returns when field 9 arrives.
        /// </summary>
        public Int64Parts bossUid;
        public string bossHeadUrl;
        public string boosName;
        public int totalMoney;
        public bool hasTotalMoney;
        /// <summary>
        /// Filled from field 14, which may come packed in one length-delimited block or as one
        /// value per key.
        /// </summary>
        public ArrayList levelStars;
        public int mapCnt;
        public bool hasMapCnt;
        public int publicPraiseMax;
        public bool hasPublicPraiseMax;
        public bool levelUp;
        public bool hasLevelUp;
        public int awardMoney;
        public bool hasAwardMoney;
        public AwardItem awardMaterial;
        public AwardItem awardProp;
        public int awardGuestCnt;
        public bool hasAwardGuestCnt;
        public int expMax;
        public bool hasExpMax;
        public bool firstLoginToday;
        public bool hasFirstLoginToday;
        public ArrayList unlockGoods;
        public int unlockPromationList;
        public bool hasUnlockPromationList;
        public bool canChangeMap;
        public bool hasCanChangeMap;

        public int publicPraiseLvl;
        public bool hasPublicPraiseLvl;
        public bool isyellowDiamond;
        public bool hasIsyellowDiamond;
        public bool isyellowDiamondYear;
        public bool hasIsyellowDiamondYear;
        public int yellowDiamondLevel;
        public bool hasYellowDiamondLevel;
        public int diamonedAwardMoney;
        public bool hasDiamonedAwardMoney;
        public AwardItem diamondAwardProp;
        public bool GiftPacketBuyLimit;
        public bool hasGiftPacketBuyLimit;

        public int comfort;
        public bool hasComfort;
        public int comfortLvl;
        public bool hasComfortLvl;
        public int comfortAddexp;
        public bool hasComfortAddexp;
        public int comfortMax;
        public bool hasComfortMax;
        public int comfortLvlMax;
        public bool hasComfortLvlMax;
        public ArrayList comfortLvlInfo;
        public bool canComfortLvlUp;
        public bool hasCanComfortLvlUp;
        public ArrayList comfortExpInfo;
        public int comfortNextLvl;
        public bool hasComfortNextLvl;

        public int platType;
        public bool hasPlatType;
        public double moneyNew;


        /// <summary>
        /// Creating the lists up front lets the parser append without null checks, and a message
        /// without those fields still exposes empty lists rather than null.
        /// </summary>
        public MsePlayerInfo()
        {
            bossUid = new Int64Parts();
            levelStars = new ArrayList();
            unlockGoods = new ArrayList();
            comfortLvlInfo = new ArrayList();
            comfortExpInfo = new ArrayList();
        }

        /// <summary>
        /// Only stores the session key; WriteStream depends on it after parsing.
        /// </summary>
        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Reads fields until len bytes past the starting position are consumed, then pushes the
        /// parsed values into the session state for qq and updates its CupTable.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            // b marks where this message body starts, and the loop compares bytes consumed against
            // len, so data after the body is left for the caller. Example: Position 40 with len 12
            // stops the loop once Position reaches 52.
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                // Each field begins with a varint key whose low three bits hold the wire type and
                // whose remaining bits hold the field number; key 114 (0x72) splits into wire type
                // 2 and field 14.
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                // Fields may arrive in any order and may repeat; a repeated scalar tag overwrites
                // the earlier value, while list tags append.
                switch (tagn)
                {
                    case 1:
                        this.name = ReadUtils.read_TYPE_STRING(mem);//昵称
                        break;
                    case 2:
                        // Casting a UINT32 to int wraps values above int.MaxValue, so 4294967295
                        // arrives as -1; the same holds for every such cast in this switch.
                        this.level = (int)ReadUtils.read_TYPE_UINT32(mem);//等级
                        break;
                    case 3:
                        this.exp = (int)ReadUtils.read_TYPE_UINT32(mem);//经验值
                        break;
                    case 4:
                        this.money = (int)ReadUtils.read_TYPE_UINT32(mem);//游戏币数量
                        break;
                    case 5:
                        this.publicPraise = (int)ReadUtils.read_TYPE_UINT32(mem);//声望
                        break;
                    case 6:
                        this.headUrl = ReadUtils.read_TYPE_STRING(mem);//头像地址
                        break;
                    case 7:
                        this.friendCnt = (int)ReadUtils.read_TYPE_UINT32(mem);//好友数
                        break;
                    case 8:
                        this.time = ReadUtils.read_TYPE_STRING(mem);//当前服务器时间
                        break;
                    // Case order in the switch has no effect on parsing, since each key is matched
                    // by its number.
                    case 12:
                        // Any nonzero varint counts as true; only 0 gives false. The other flag
                        // fields below follow the same rule.
                        this.freeForHire = (ReadUtils.read_TYPE_UINT32(mem) != 0);//雇用,空闲中
                        break;
                    case 9:
                        this.bossUid = ReadUtils.read_TYPE_INT64(mem);//雇主qq
                        break;
                    case 10:
                        this.bossHeadUrl = ReadUtils.read_TYPE_STRING(mem);//雇主头像
                        break;
                    case 11:
                        this.boosName = ReadUtils.read_TYPE_STRING(mem);//雇主名称
                        break;
                    case 13:
                        this.totalMoney = (int)ReadUtils.read_TYPE_UINT32(mem);//累积获得游戏币
                        break;
                    case 14:
                        // A length-delimited wire type means a packed block of several ints read
                        // in one call; any other wire type means the key carries one varint,
                        // appended alone. Both forms add to the same list, so they can be mixed in
                        // one message.
                        if (wt == (int)WireType.LENGTH_DELIMITED)
                        {
                            ReadUtils.readPackedRepeatedINT32(mem, this.levelStars);
                        }
                        else
                        {
                            this.levelStars.Add((int)ReadUtils.read_TYPE_UINT32(mem));
                        }
                        break;
                    case 15:
                        this.mapCnt = (int)ReadUtils.read_TYPE_UINT32(mem);
                        break;
                    case 16:
                        this.publicPraiseMax = (int)ReadUtils.read_TYPE_UINT32(mem);
                        break;
                    case 17:
                        this.levelUp = (ReadUtils.read_TYPE_UINT32(mem) != 0);//是否升级,满足升级
                        break;
                    case 18:
                        this.awardMoney = (int)ReadUtils.read_TYPE_UINT32(mem);
                        break;
                    case 19:
                        // A fresh AwardItem is made per occurrence, so a repeated field 19
                        // replaces the earlier object instead of merging into it; fields 20 and 32
                        // behave the same way.
                        this.awardMaterial = new AwardItem();
                        ReadUtils.read_TYPE_MESSAGE(mem, this.awardMaterial);
                        break;
                    case 20:
                        this.awardProp = new AwardItem();
                        ReadUtils.read_TYPE_MESSAGE(mem, this.awardProp);
                        break;
                    case 21:
                        this.awardGuestCnt = (int)ReadUtils.read_TYPE_UINT32(mem);
                        break;
                    case 22:
                        this.expMax = (int)ReadUtils.read_TYPE_UINT32(mem);
                        break;
                    case 23:
                        this.firstLoginToday = (ReadUtils.read_TYPE_UINT32(mem) != 0);//是否首次登录
                        break;
                    case 24:
                        // Each occurrence of field 24 appends one value, so the list keeps the
                        // order of arrival.
                        this.unlockGoods.Add((int)ReadUtils.read_TYPE_UINT32(mem));
                        break;
                    case 25:
                        this.unlockPromationList = (int)ReadUtils.read_TYPE_UINT32(mem);/*解锁促销品货单*/
                        break;
                    case 26:
                        this.canChangeMap = (ReadUtils.read_TYPE_UINT32(mem) != 0);//是否满员可以换地图
                        break;
                    case 27:
                        this.publicPraiseLvl = (int)ReadUtils.read_TYPE_UINT32(mem);
                        break;
                    case 28:
                        this.isyellowDiamond = (ReadUtils.read_TYPE_UINT32(mem) != 0);//是否黄钻用户
                        break;
                    case 29:
                        this.isyellowDiamondYear = (ReadUtils.read_TYPE_UINT32(mem) != 0);//是否年费黄钻用户
                        break;
                    case 30:
                        this.yellowDiamondLevel = (int)ReadUtils.read_TYPE_UINT32(mem);//黄钻等级
                        break;
                    case 31:
                        this.diamonedAwardMoney = (int)ReadUtils.read_TYPE_UINT32(mem);//黄钻额外金币
                        break;
                    case 32:
                        this.diamondAwardProp = new AwardItem();
                        ReadUtils.read_TYPE_MESSAGE(mem, this.diamondAwardProp);//黄钻额外铲子
                        break;
                    case 33:
                        this.GiftPacketBuyLimit = (ReadUtils.read_TYPE_UINT32(mem) != 0);/*格子工坊折扣激活状态*/
                        break;
                    case 34:
                        this.comfort = (int)ReadUtils.read_TYPE_UINT32(mem);/*顾客舒适度*/
                        break;
                    case 35:
                        this.comfortLvl = (int)ReadUtils.read_TYPE_UINT32(mem);/*顾客舒适度等级*/
                        break;
                    case 36:
                        this.comfortAddexp = (int)ReadUtils.read_TYPE_UINT32(mem);/*升级获得的经验值*/
                        break;
                    case 37:
                        this.comfortMax = (int)ReadUtils.read_TYPE_UINT32(mem);/*舒适度等级经验上限*/
                        break;
                    case 38:
                        this.comfortLvlMax = (int)ReadUtils.read_TYPE_UINT32(mem);/*舒适度等级上限*/
                        break;
                    case 39:
                        // Fields 39 and 41 are repeated like 24: each key appends one value to its
                        // own list.
                        this.comfortLvlInfo.Add((int)ReadUtils.read_TYPE_UINT32(mem));
                        break;
                    case 40:
                        this.canComfortLvlUp = (ReadUtils.read_TYPE_UINT32(mem) != 0);//是否可以升级
                        break;
                    case 41:
                        this.comfortExpInfo.Add((int)ReadUtils.read_TYPE_UINT32(mem));
                        break;
                    case 42:
                        this.comfortNextLvl = (int)ReadUtils.read_TYPE_UINT32(mem);/*下次升级获得舒适度*/
                        break;
                    case 43:
                        this.platType = (int)ReadUtils.read_TYPE_UINT32(mem);/*1登陆 2注册*/
                        break;
                    case 44:
                        // Read as a double, unlike the integer money field at tag 4; the two are
                        // stored side by side.
                        this.moneyNew = ReadUtils.read_TYPE_DOUBLE(mem);/*金币*/
                        break;
                    default:
                        // An unknown tag is consumed according to its wire type, so the next key
                        // read starts at the right byte; the log line names only the class, not
                        // the tag number.
                        ReadUtils.skipField(mem, wt);
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;

                }//switch
            }//while(mem.Position-b<len)
            //通知用户收到玩家自己信息
            GameState t = SessionState.GetState(qq);
            // Values are copied whether or not their tags arrived, so a message without field 2
            // sets the state's Level to 0 and one without field 1 sets Name to null.
            t.Level = this.level;
            t.Money = this.money;
            t.Name = this.name;
            // Timestamp is set only while it is zero or negative, so the first player info fixes
            // it and later messages keep it.
            if (t.Timestamp <= 0)
            {
                t.Timestamp = net.zaltaro.common.DateUtil.getCurTimeEx();
            }
            // Any exception from clearing PlayerInfo is ignored, so the assignment of this
            // instance below still runs.
            try
            {
                t.PlayerInfo = null; //清空包保持单例
            }
            catch { }
            // The state keeps this parsed object itself, so later reads of t.PlayerInfo see this
            // instance and its lists.
            t.PlayerInfo = this;
            // The state is written back for qq before CupTable changes; those changes happen on
            // the same object t afterwards.
            SessionState.SetState(qq, t);

            // Any exception while updating CupTable is swallowed, so WriteStream still returns
            // normally with the state already saved.
            try
            {
                // Coins chooses the key: exactly 100 keys the entry by mapCnt - 1, any other value
                // from 0 up keys it by Coins itself, and a negative value writes nothing. Example:
                // Coins 100 with mapCnt 3 gives key 2, and Coins 7 gives key 7; without field 15
                // mapCnt stays 0, so Coins 100 gives key -1.
                if (t.Coins == 100)
                {
                    // Removing an existing key before Add means each key holds only the latest
                    // PositionData built from comfortLvl and comfortLvlMax.
                    if (t.CupTable.Contains(mapCnt - 1))
                        t.CupTable.Remove(mapCnt - 1);

                    t.CupTable.Add(mapCnt - 1,
                        new PositionData(this.comfortLvl, this.comfortLvlMax));
                }
                else if (t.Coins >= 0)
                {
                    if (t.CupTable.Contains(t.Coins))
                        t.CupTable.Remove(t.Coins);

                    t.CupTable.Add(t.Coins,
                        new PositionData(this.comfortLvl, this.comfortLvlMax));
                }
            }
            catch { }
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**弹出信息*/
    class MsePopUp : IMsg
    {
        /// <summary>
        /// Kind of popup from field 1; the inline comments below tie the gold and item fields to
        /// one of these kinds.
        /// </summary>
        public int popTpye;
        public bool hasPopTpye;
        public int gold;
        public bool hasGold;
        /// <summary>
        /// itemId and itemNum each gain one entry per field 3 and field 4 key, so their entries
        /// line up by position in the order they arrive.
        /// </summary>
        public ArrayList itemId = new ArrayList();
        public ArrayList itemNum = new ArrayList();
        public int guest;
        public bool hasGuest;
        public int spaceguest;
        public bool hasSpaceguest;
        public int nextTimes;
        public bool hasNextTimes;
        public int friendCnt;
        public bool hasFriendCnt;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Only parses the fields; unlike player info this message touches no session state, so qq
        /// is stored but not read here.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        // Values in this message are read as signed INT32 rather than as UINT32
                        // cast to int.
                        this.popTpye = ReadUtils.read_TYPE_INT32(mem);//1. sendMessages –发送/End Turn –回合结束 2. levelUp -升级 3. changeEquip -装备更换 4. exBenifit -额外收益
                        break;
                    case 2:
                        this.gold = ReadUtils.read_TYPE_INT32(mem);//当类型为exBenifit时,额外奖励金币
                        break;
                    case 3:
                        this.itemId.Add(ReadUtils.read_TYPE_INT32(mem));//当类型为exBenifit时,额外奖励物品编号
                        break;
                    case 4:
                        this.itemNum.Add(ReadUtils.read_TYPE_INT32(mem));//当类型为exBenifit时,额外奖励物品数量
                        break;
                    case 5:
                        this.guest = ReadUtils.read_TYPE_INT32(mem);//剩余顾客人数
                        break;
                    case 6:
                        this.spaceguest = ReadUtils.read_TYPE_INT32(mem);//空位容纳人数
                        break;
                    case 7:
                        this.nextTimes = ReadUtils.read_TYPE_INT32(mem);//剩余几回合
                        break;
                    case 8:
                        this.friendCnt = ReadUtils.read_TYPE_INT32(mem);//好友数
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;

                }//switch
            }//while(mem.Position-b<len)

        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**货物价格列表*/
    class MsePriceList : IMsg
    {
        /// <summary>
        /// One entry per field 1 key, in stream order; created in the constructor so a message
        /// without prices yields an empty list.
        /// </summary>
        public ArrayList prices;
        public string qq;

        public MsePriceList()
        {
            prices = new ArrayList();
        }

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// After parsing, attaches itself as PriceList on the GameState that SessionState returns
        /// for qq; unlike player info, SetState is not called here.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        // Each field 1 is a nested message decoded into a new PriceItem, and the
                        // value read_TYPE_MESSAGE returns is what gets appended.
                        this.prices.Add(ReadUtils.read_TYPE_MESSAGE(mem, new PriceItem()));
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;

                }//switch
            }//while(mem.Position-b<len)
            //通知用户收到玩家自己信息
            GameState t = SessionState.GetState(qq);
            try
            {
                t.PriceList = null; //清空包保持单例
            }
            catch { }
            t.PriceList = this;
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**回忆上限*/
    class MseReadADMax : IMsg
    {
        /// <summary>
        /// num holds field 1; fields 2, 3 and any others are skipped without the log line the other
        /// classes write.
        /// </summary>
        int num;
        bool hasNum;

        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Parses the message body and keeps only field 1; no session state is touched.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        this.num = ReadUtils.read_TYPE_INT32(mem);//剩余次数
                        break;
                    case 2:
                        ReadUtils.skipField(mem, wt);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, wt);
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        break;

                }//switch
            }//while(mem.Position-b<len)
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**回忆最大次数上限*/
    class MseReadMax : IMsg
    {
       private int _num;
       private bool _hasNum;
       //自定义
       private bool _unread;
       private bool _hasUnread;
       private int _friendActionNum;
       private bool _hasFriendActionNum;
       private int _consumeNum;
       private bool _hasConsumeNum;
       private int _messageNum;
       private bool _hasMessageNum;
       private int _broadcastNum;
       private bool _hasBroadcastNum;

       public string qq;
       
       public void WriteText(string qq)
       {
           this.qq = qq;
       }

       /// <summary>
       /// Passes every field number, listed or not, to skipField, so the call moves the stream past
       /// the body and keeps no field value.
       /// </summary>
       public void WriteStream(System.IO.MemoryStream mem, int len)
       {
           int b = (int)mem.Position;
           while (mem.Position - b < len)
           {
               uint tag = ReadUtils.read_TYPE_UINT32(mem);
               int wt = (int)(tag & 7);//获得wireType类型，权限设定
               int tagn = (int)(tag >> 3);//获得tag号
               switch (tagn)
               {
                   case 1:
                       ReadUtils.skipField(mem, wt);
                       break;
                   case 2:
                       ReadUtils.skipField(mem, wt);
                       break;
                   case 3:
                       ReadUtils.skipField(mem, wt);
                       break;
                   default:
                       ReadUtils.skipField(mem, wt);
                       break;

               }//switch
           }//while(mem.Position-b<len)
       }

       public void WriteMemory(MyMemoryStream mem)
       {

       }
    }

    /**商店回忆信息*/
    class MseRecallInfo : IMsg
    {
        /// <summary>
        /// One OneShopRecallInfo entry per field 1 key, in stream order; created in the constructor
        /// so it is never null.
        /// </summary>
        public ArrayList shopRecallInfo;
        public string qq;

        public MseRecallInfo()
        {
            shopRecallInfo = new ArrayList();
        }

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Parses the recall entries, then attaches itself as RecallInfo on the GameState for qq,
        /// following the same pattern as the price list and also without calling SetState.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        // Each field 1 is a nested message decoded into a fresh OneShopRecallInfo,
                        // and the value read_TYPE_MESSAGE returns is appended.
                        this.shopRecallInfo.Add(ReadUtils.read_TYPE_MESSAGE(mem, new OneShopRecallInfo()));
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;

                }//switch
            }//while(mem.Position-b<len)
            //通知用户收到玩家自己信息
            GameState t = SessionState.GetState(qq);
            try
            {
                t.RecallInfo = null; //清空包保持单例
            }
            catch { }
            t.RecallInfo = this;
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**最近消息动态列表，用于在上线的时候接收针对自己的消息*/
    class MseRecentlyConsumeActions : IMsg
    {
        /// <summary>
        /// Created in the constructor, so it is an empty list rather than null after WriteStream.
        /// </summary>
        public ArrayList records;
        public string qq;

        public MseRecentlyConsumeActions()
        {
            records = new ArrayList();
        }

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Every field goes to skipField, so the call only advances the stream past len bytes and
        /// records stays empty.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        ReadUtils.skipField(mem, wt);
                        break;
                    case 2:
                        ReadUtils.skipField(mem, wt);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, wt);
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        break;

                }//switch
            }//while(mem.Position-b<len)
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**最近好友动态列表，用于在上线的时候接收针对自己的消息*/
    class MseRecentlyFriendActions : IMsg
    {
        /// <summary>
        /// No constructor in this class creates actions, so it starts null.
        /// </summary>
        public ArrayList actions;
        /**true 添加（action）to actions first pos, false 设置*/
        bool _add;
        bool _hasAdd;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Every field goes to skipField, so the call only advances the stream past the body and
        /// keeps no value.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        ReadUtils.skipField(mem, wt);
                        break;
                    case 2:
                        ReadUtils.skipField(mem, wt);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, wt);
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        break;

                }//switch
            }//while(mem.Position-b<len)
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**最近好友动态列表，用于在上线的时候接收针对自己的消息*/
    class MseRecentlyMessageList : IMsg
    {
        /// <summary>
        /// No constructor in this class creates messages, so it starts null.
        /// </summary>
        public ArrayList messages;
        /**true 添加（action）to actions first pos, false 设置*/
        bool _add;
        bool _hasAdd;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Every field goes to skipField; the stream ends positioned after the body and no value is
        /// kept.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        ReadUtils.skipField(mem, wt);
                        break;
                    case 2:
                        ReadUtils.skipField(mem, wt);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, wt);
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        break;

                }//switch
            }//while(mem.Position-b<len)
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }

    /**选择地图*/
    class MseSelectMap : IMsg
    {
        /// <summary>
        /// Map id from field 1; it is the only public value field here, since index, succ and err
        /// are private.
        /// </summary>
        public string id;
        int index;
        bool hasIndex;
        bool succ;
        bool hasSucc;
        int err;
        bool hasErr;

        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// Parses up to four fields and makes no session update; unknown tags are skipped and
        /// logged.
        /// </summary>
        public void WriteStream(System.IO.MemoryStream mem, int len)
        {
            int b = (int)mem.Position;
            while (mem.Position - b < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wt = (int)(tag & 7);//获得wireType类型，权限设定
                int tagn = (int)(tag >> 3);//获得tag号
                switch (tagn)
                {
                    case 1:
                        this.id = ReadUtils.read_TYPE_STRING(mem);//地图id
                        break;
                    case 2:
                        this.index = ReadUtils.read_TYPE_INT32(mem);//地图下标
                        break;
                    case 3:
                        // Read with read_TYPE_BOOL, unlike player info, which compares a UINT32
                        // with zero for its flags.
                        this.succ = ReadUtils.read_TYPE_BOOL(mem);//成功or失败
                        break;
                    case 4:
                        this.err = ReadUtils.read_TYPE_INT32(mem);//错误码，0成功，9没有该地图/该地图未解锁，10切换地图次数超过当日限制
                        break;
                    default:
                        ReadUtils.skipField(mem, wt);
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;

                }//switch
            }//while(mem.Position-b<len)
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }
    }
}
