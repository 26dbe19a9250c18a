// TEMPORARY SKELETON: replaced by the message-library work.
using System;
using System.Collections;
using System.IO;
namespace net.zaltaro.game.logic.msg
{
    class SkelMsg : IMsg { public void WriteText(string qq) { throw new NotImplementedException(); } public void WriteStream(MemoryStream mem, int len) { throw new NotImplementedException(); } public void WriteMemory(MyMemoryStream mem) { throw new NotImplementedException(); } }
    internal class ReadUtils
    {
        public static uint read_TYPE_UINT32(MemoryStream mem) { throw new NotImplementedException(); }
        public static int read_TYPE_INT32(MemoryStream mem) { throw new NotImplementedException(); }
        public static bool read_TYPE_BOOL(MemoryStream mem) { throw new NotImplementedException(); }
        public static string read_TYPE_STRING(MemoryStream mem) { throw new NotImplementedException(); }
        public static double read_TYPE_DOUBLE(MemoryStream mem) { throw new NotImplementedException(); }
        public static Int64Parts read_TYPE_INT64(MemoryStream mem) { throw new NotImplementedException(); }
        public static IMsg read_TYPE_MESSAGE(MemoryStream mem, IMsg msg) { throw new NotImplementedException(); }
        public static void readPackedRepeatedINT32(MemoryStream mem, ArrayList list) { throw new NotImplementedException(); }
    }
    class BagItem : SkelMsg { public int typeid, count; }
    class AwardItem : SkelMsg { public int itemId, itemNum; }
    class SpecialGuestInfo : SkelMsg { public int starLvl, style, mapId, state; }
    class SetItem : SkelMsg { public int fromtype, direction, typeId, x, y; public string id; public bool hasId; }
    class MseActivetyGuest : SkelMsg { public ArrayList randGuest = new ArrayList(), randGuestState = new ArrayList(); }
    class ShelfPowerUp : SkelMsg { }
    class RouteInfo : SkelMsg { } class BuyGood : SkelMsg { } class SetGood : SkelMsg { } class ShelfLevelUpDetail : SkelMsg { }
    class TourGroupInfo : SkelMsg { } class WheelButton : SkelMsg { } class BossCup : SkelMsg { } class FriendBusInfo : SkelMsg { } class BoxHelper : SkelMsg { }
    class MseFreeGiftRecords{} class MseFortunePoint{} class MseFortuneExchangeInfo{} class MseDuanWuInfo{} class MseDallyActionList{} class MseCupOnMapInfo{} class MseAddGuests{} class MseAddEmployeeOnMap{}
}
