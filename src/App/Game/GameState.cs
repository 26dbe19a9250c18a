/*
 * Holds one player's game session as a serializable set of fields: server message objects, lookup
 * tables and lists, and plain counters and profile strings. The methods read and change
 * BagInfo.goods, a list of BagItem entries matched by typeid, and read MapInfo. ResetMapState
 * clears the map-related messages together. Equals treats two states as equal when their Key
 * strings match.
 */
using System;
using System.Collections;
using net.zaltaro.game.logic.msg;
using GameDataCache;
using df;

namespace App.Game
{
    [Serializable]
    class GameState
    {
        public string Key;
        public int Level;
        public string Name;
        public int Money;
        public long Timestamp;
        public int Flags;

        public MseAddGuests AddGuests;
        public MseMapInfo MapInfo;
        public MseBagInfo BagInfo;
        public MsePlayerInfo PlayerInfo;
        public MsePathFind PathFind;
        public MseShelfLevelUpList ShelfLevelUps;
        public MseFriendList Friends;
        public MseActivetyGuest ActiveGuests;
        public MseSpecialGuest SpecialGuests;
        public MseGiftPacketList GiftPackets;
        public MseWeiBoInfo WeiboInfo;
        public MseAddEmployeeOnMap AddEmployeesOnMap;
        public MseBusInfo BusInfo;
        public MseFriendBusInfo FriendBusInfo;
        public MseVisit Visit;
        public MsePriceList PriceList;
        public string LastMessage;
        public MseDallyActionList DailyActions;
        public MseRecallInfo RecallInfo;
        public MseWheelInfoLogin WheelLoginInfo;
        public MseTree TreeInfo;
        public MseIdleBossOnMapInfo IdleBossOnMap;
        public MseChristmasInfo ChristmasInfo;
        public MseTalentShowBuy TalentShowBuy;
        public MseTalentShowInfo TalentShowInfo;
        public MseCupOnMapInfo CupOnMap;
        public MseFreeGiftRecords FreeGiftRecords;
        public MseTourGroupInfo TourGroupInfo;
        public MseDuanWuInfo DuanWuInfo;
        public MseFortunePoint FortunePoints;
        public MseFortuneExchangeInfo FortuneExchangeInfo;

        /// <summary>
        /// BuildSummary reads the Count of these six collections, and no method here creates them,
        /// so they must be set before it is called.
        /// </summary>
        public Hashtable GuestTable;
        public Hashtable VisitTable;
        public ArrayList PendingList;
        public Hashtable FriendTable;
        public Hashtable BossTable;
        public Hashtable CupTable;

        public int Coins;
        public bool IsReady;
        public bool IsOnline;
        public int Energy;
        public int Exp;
        public int Diamonds;
        public int Reputation;
        public int Prestige;
        public int Rank;
        public int Score;
        public string PlayerName;
        public string GuildName;
        public string ServerName;
        public string AvatarUrl;
        public string Title;
        public string Signature;
        public string Region;
        public int LevelCap;
        public ArrayList History;

        /// <summary>
        /// Drops the four messages tied to the current map. Every other message, BagInfo included,
        /// stays as it is.
        /// </summary>
        public void ResetMapState()
        {
            this.AddGuests = null;
            this.MapInfo = null;
            this.PathFind = null;
            this.CupOnMap = null;
        }

        /// <summary>
        /// Builds one line from the Count of each table and list and ends it with \r\n. If any of
        /// those collection fields is null, this throws.
        /// </summary>
        public string BuildSummary()
        {
            return "用户抢下楼请求数量:" + GuestTable.Count + " 抢楼请求数量:" + VisitTable.Count
                + " 下楼请求数量:" + PendingList.Count + " 建筑物下楼请求数量:" + FriendTable.Count
                + " 建筑物抢下楼请求数量:" + FriendTable.Count + " 顾客抢下楼请求数量:"
                + BossTable.Count + " 收银员抢下楼请求数量:" + CupTable.Count + "\r\n";
        }

        /// <summary>
        /// Looks up the count of the first bag entry whose typeid equals typeId, with three
        /// outcomes. A match gives that entry's count. A bag with entries but no match gives 0. A
        /// null BagInfo or an empty goods list gives 9999999. For a bag holding only type 7 with
        /// count 3, GetItemCount(7) gives 3 and GetItemCount(8) gives 0.
        /// </summary>
        public int GetItemCount(int typeId)
        {
            if (BagInfo != null)
            {
                for (int i = 0; i < BagInfo.goods.Count; i++)
                {
                    BagItem bag = (BagItem)BagInfo.goods[i];
                    if (bag.typeid == typeId)
                    {
                        return bag.count;
                    }
                }
                if (BagInfo.goods.Count > 0) return 0;
            }
            return 9999999;
        }

        /// <summary>
        /// Returns the first bag entry whose record in DataCache.GoodsById has the given Level and
        /// whose count is at least minCount, or null when none qualifies. Entries whose lookup
        /// gives null are skipped. BagInfo must be set before this is called.
        /// </summary>
        public BagItem FindBagItem(int level, int minCount)
        {
            for (int i = 0; i < BagInfo.goods.Count; i++)
            {
                BagItem bag = (BagItem)BagInfo.goods[i];
                StatsRecord item = (StatsRecord)DataCache.GoodsById[bag.typeid];
                if (item != null)
                {
                    if (item.Level == level)
                    {
                        if (bag.count >= minCount)
                        {
                            return bag;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the map index after the current one, or -1 when MapInfo is null. With mapindex 4
        /// it returns 5.
        /// </summary>
        public int GetNextMapIndex()
        {
            if (MapInfo != null)
            {
                return MapInfo.mapindex + 1;
            }
            return -1;
        }

        /// <summary>
        /// Subtracts amount from the first entry matching typeId and stops, and a type that is not
        /// found changes nothing. The count is not clamped, so 3 minus 5 leaves -2. Any exception,
        /// such as one from a null BagInfo, is swallowed.
        /// </summary>
        public void ConsumeItem(int typeId, int amount)
        {
            try
            {
                if (BagInfo.goods.Count == 0) return;
                for (int i = 0; i < BagInfo.goods.Count; i++)
                {
                    BagItem bag = (BagItem)BagInfo.goods[i];
                    if (bag.typeid == typeId)
                    {
                        bag.count -= amount;
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds amount to the first entry with typeId, or appends a new entry with that count when
        /// none matches. An empty goods list returns early with nothing added, and any exception is
        /// swallowed.
        /// </summary>
        public void AddItem(int typeId, int amount)
        {
            try
            {
                if (BagInfo.goods.Count == 0) return;
                for (int i = 0; i < BagInfo.goods.Count; i++)
                {
                    BagItem bag = (BagItem)BagInfo.goods[i];
                    if (bag.typeid == typeId)
                    {
                        bag.count += amount;
                        return;
                    }
                }
                BagItem ba = new BagItem();
                ba.typeid = typeId;
                ba.count = amount;
                BagInfo.goods.Add(ba);
            }
            catch { }
        }

        /// <summary>
        /// Equality rests only on Key, and Level, Name and every other field are ignored. An
        /// argument that is not a GameState gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is GameState)
            {
                GameState other = (GameState)obj;
                if (other.Key == Key) return true;
            }
            return false;
        }
    }
}
