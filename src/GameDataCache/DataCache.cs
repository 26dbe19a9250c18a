// TEMPORARY SKELETON: replaced by the game-data work.
using System;
using System.Collections;
using Game.Players;
using net.zaltaro.game.logic.msg;
namespace GameDataCache
{
    internal static class DataCache
    {
        public static Hashtable GoodsById = new Hashtable();
        public static Hashtable MapEntriesById = new Hashtable();
        public static void Load() { }
        public static PlayerInfo FindMapEntry(int level, int mapId, int star, int style) { throw new NotImplementedException(); }
        public static int GetGoodsValue(int id) { throw new NotImplementedException(); }
        public static int GetLevelOffset(int id) { throw new NotImplementedException(); }
        public static string GetPlayerLabel(int level) { throw new NotImplementedException(); }
        public static string GetStageLabel(int propType) { throw new NotImplementedException(); }
        public static int GetCodeForIndex(int index) { throw new NotImplementedException(); }
        public static ArrayList GetPresetCells(int mapId) { throw new NotImplementedException(); }
        public static ArrayList LoadZoneCells(int mapId, int sw) { throw new NotImplementedException(); }
        public static PointXY GetStartPosition(int mapId) { throw new NotImplementedException(); }
        public static PointXY GetEndPosition(int mapId) { throw new NotImplementedException(); }
        public static int GetPriceTier(int mapId, int sw) { throw new NotImplementedException(); }
        public static int GetRateTier(int mapId, int sw) { throw new NotImplementedException(); }
        public static ArrayList GetAdjacentCellsForDirection(int direction, int propType, int pfat, int posX, int posY) { throw new NotImplementedException(); }
        public static bool HasAutoCollectPowerUp(MseMapInfo map, string itemId) { throw new NotImplementedException(); }
        public static bool HasExtraSlotPowerUp(MseMapInfo map, string itemId) { throw new NotImplementedException(); }
    }
}
