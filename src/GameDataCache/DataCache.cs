using System;
using System.Collections;
using System.IO;
using Game.Players;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using net.zaltaro.game.logic.msg;
using df;

namespace GameDataCache
{
    /// <summary>
    /// The static game data, read once from GameData.json beside the program: goods, prop types,
    /// guest definitions, special guests and the geometry of the maps.
    /// </summary>
    internal static class DataCache
    {
        /// <summary>Goods id -> df.StatsRecord.</summary>
        public static Hashtable GoodsById = new Hashtable();

        /// <summary>Guest definition id (the ids MseActivetyGuest.randGuest carries) -> PlayerInfo.</summary>
        public static Hashtable GuestsById = new Hashtable();

        private static bool loaded;
        private static Hashtable goodsValues = new Hashtable();
        private static Hashtable levelOffsets = new Hashtable();
        private static Hashtable propLabels = new Hashtable();
        private static Hashtable propCodes = new Hashtable();
        private static ArrayList specialGuests = new ArrayList();
        private static Hashtable maps = new Hashtable();

        /// <summary>Reads the data file; a second call does nothing.</summary>
        public static void Load()
        {
            if (loaded)
            {
                return;
            }
            loaded = true;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameData.json");
            JsonObject data = (JsonObject)JsonConvert.Import(File.ReadAllText(path));

            JsonArray list = (JsonArray)data["propTypes"];
            for (int i = 0; i < list.Count; i++)
            {
                JsonObject o = (JsonObject)list[i];
                int type = Int(o["type"]);
                propLabels[type] = o["label"].ToString();
                propCodes[type] = Int(o["code"]);
            }

            list = (JsonArray)data["goods"];
            for (int i = 0; i < list.Count; i++)
            {
                JsonObject o = (JsonObject)list[i];
                StatsRecord goods = new StatsRecord();
                goods.Id = Int(o["Id"]);
                goods.Kind = Int(o["Kind"]);
                goods.Title = o["Title"].ToString();
                goods.Tier = Int(o["Tier"]);
                goods.Score = Int(o["Score"]);
                goods.Level = Int(o["Level"]);
                goods.Wins = Int(o["Wins"]);
                goods.Losses = Int(o["Losses"]);
                goods.Draws = Int(o["Draws"]);
                goods.Streak = Int(o["Streak"]);
                goods.Points = Int(o["Points"]);
                GoodsById[goods.Id] = goods;
                goodsValues[goods.Id] = Int(o["Value"]);
                levelOffsets[goods.Id] = Int(o["LevelOffset"]);
            }

            list = (JsonArray)data["guests"];
            for (int i = 0; i < list.Count; i++)
            {
                JsonObject o = (JsonObject)list[i];
                PlayerInfo guest = new PlayerInfo();
                guest.Name = o["Name"].ToString();
                guest.Level = Int(o["Level"]);
                guest.Slot = Int(o["Slot"]);
                guest.HeadItemId = Int(o["HeadItemId"]);
                guest.WeaponItemId = Int(o["WeaponItemId"]);
                guest.ArmorItemId = Int(o["ArmorItemId"]);
                guest.FlightPower = Int(o["FlightPower"]);
                guest.Coins = Int(o["Coins"]);
                guest.Tokens = Int(o["Tokens"]);
                guest.Note = o["Note"].ToString();
                GuestsById[Int(o["Id"])] = guest;
            }

            list = (JsonArray)data["specialGuests"];
            for (int i = 0; i < list.Count; i++)
            {
                specialGuests.Add(list[i]);
            }

            list = (JsonArray)data["maps"];
            for (int i = 0; i < list.Count; i++)
            {
                JsonObject o = (JsonObject)list[i];
                maps[Int(o["id"])] = o;
            }
        }

        /// <summary>
        /// The special guest shown for a map, star level (1..5) and style: of the data file's
        /// entries for that map and style, the one with the highest "level" not above the
        /// player's level gives guests[star-1]. Null when none matches.
        /// </summary>
        public static PlayerInfo FindSpecialGuest(int level, int mapId, int star, int style)
        {
            JsonObject found = null;
            for (int i = 0; i < specialGuests.Count; i++)
            {
                JsonObject o = (JsonObject)specialGuests[i];
                if (Int(o["map"]) == mapId && Int(o["style"]) == style && Int(o["level"]) <= level)
                {
                    if (found == null || Int(o["level"]) > Int(found["level"]))
                    {
                        found = o;
                    }
                }
            }
            if (found == null)
            {
                return null;
            }
            JsonArray guests = (JsonArray)found["guests"];
            if (star < 1 || star > guests.Count)
            {
                return null;
            }
            return (PlayerInfo)GuestsById[Int(guests[star - 1])];
        }

        /// <summary>The price of a shop prop (Kind 7 goods, "Value"); 0 for other ids.</summary>
        public static int GetGoodsValue(int id)
        {
            return goodsValues.Contains(id) ? (int)goodsValues[id] : 0;
        }

        /// <summary>The level offset of a Kind 4 goods ("LevelOffset"); 0 for other ids.</summary>
        public static int GetLevelOffset(int id)
        {
            return levelOffsets.Contains(id) ? (int)levelOffsets[id] : 0;
        }

        /// <summary>
        /// The label of a prop type, drawn on a map cell and shown in lists and messages (a goods'
        /// Level is its prop type). Empty for an unknown type.
        /// </summary>
        public static string GetPropTypeLabel(int propType)
        {
            return propLabels.Contains(propType) ? (string)propLabels[propType] : "";
        }

        /// <summary>
        /// The goods id bought for a prop type when no owned item fits the slot; 0 for an unknown
        /// type.
        /// </summary>
        public static int GetGoodsIdForPropType(int propType)
        {
            return propCodes.Contains(propType) ? (int)propCodes[propType] : 0;
        }

        /// <summary>The blocked cells of a map (PointXY); empty for an unknown map.</summary>
        public static ArrayList GetBlockedCells(int mapId)
        {
            JsonObject map = (JsonObject)maps[mapId];
            if (map == null)
            {
                return new ArrayList();
            }
            return Cells((JsonArray)map["blocked"]);
        }

        /// <summary>
        /// The neutral cells of a map (PointXY) for a layout's "w" (0 for saved layouts); empty
        /// when the data file has none.
        /// </summary>
        public static ArrayList GetNeutralCells(int mapId, int sw)
        {
            JsonObject region = Region(mapId, sw);
            if (region == null)
            {
                return new ArrayList();
            }
            return Cells((JsonArray)region["neutral"]);
        }

        /// <summary>
        /// The entrance of a map: LoadAndRenderMap marks it and the cell below as taken, and the
        /// walk ends on the cell at x+1 of it.
        /// </summary>
        public static PointXY GetStartPosition(int mapId)
        {
            return Cell((JsonArray)((JsonObject)maps[mapId])["start"]);
        }

        /// <summary>The cell where the walk of LoadAndRenderMap starts.</summary>
        public static PointXY GetEndPosition(int mapId)
        {
            return Cell((JsonArray)((JsonObject)maps[mapId])["end"]);
        }

        /// <summary>The grid width (in cells) for a map and a layout's "w"; 0 = take it from the items.</summary>
        public static int GetGridWidth(int mapId, int sw)
        {
            JsonObject region = Region(mapId, sw);
            return region == null ? 0 : Int(region["width"]);
        }

        /// <summary>The grid height (in cells) for a map and a layout's "w"; 0 = take it from the items.</summary>
        public static int GetGridHeight(int mapId, int sw)
        {
            JsonObject region = Region(mapId, sw);
            return region == null ? 0 : Int(region["height"]);
        }

        /// <summary>
        /// The cells from which a passing guest reaches an item, counted by the walk. The item
        /// faces +x for direction 1, -x for 9, +y for 3 and 5, -y for 7. Prop types 2,3,4,5,7,8,9
        /// take two cells (the second at posY-1 for directions 1 and 9, at posX-1 for 3 and 7),
        /// so they are reached from the two cells in front of them; direction 5 is drawn on the one
        /// cell below. Each cell is listed 1, 2 or 4 times for pfat 0, 1, 2 (the item's "type": no
        /// power-up, auto-collect, extra slot). Any other direction reaches no cell.
        /// </summary>
        public static ArrayList GetAdjacentCellsForDirection(int direction, int propType, int pfat, int posX, int posY)
        {
            bool twoCells = propType == 2 || propType == 3 || propType == 4 || propType == 5
                || propType == 7 || propType == 8 || propType == 9;
            ArrayList front = new ArrayList();
            if (direction == 1 || direction == 9)
            {
                int x = direction == 1 ? posX + 1 : posX - 1;
                front.Add(Point(x, posY));
                if (twoCells)
                {
                    front.Add(Point(x, posY - 1));
                }
            }
            else if (direction == 3 || direction == 7)
            {
                int y = direction == 3 ? posY + 1 : posY - 1;
                front.Add(Point(posX, y));
                if (twoCells)
                {
                    front.Add(Point(posX - 1, y));
                }
            }
            else if (direction == 5)
            {
                front.Add(Point(posX, posY + 1));
            }
            ArrayList cells = new ArrayList();
            for (int n = 0; n < (1 << pfat); n++)
            {
                cells.AddRange(front);
            }
            return cells;
        }

        /// <summary>Whether map.powerup holds an auto-collect power-up (kind 1) for this item.</summary>
        public static bool HasAutoCollectPowerUp(MseMapInfo map, string itemId)
        {
            return HasPowerUp(map, itemId, 1);
        }

        /// <summary>Whether map.powerup holds an extra-slot power-up (kind 2) for this item.</summary>
        public static bool HasExtraSlotPowerUp(MseMapInfo map, string itemId)
        {
            return HasPowerUp(map, itemId, 2);
        }

        private static bool HasPowerUp(MseMapInfo map, string itemId, int kind)
        {
            for (int i = 0; i < map.powerup.Count; i++)
            {
                ShelfPowerUp p = (ShelfPowerUp)map.powerup[i];
                if (p.itemId == itemId && p.kind == kind)
                {
                    return true;
                }
            }
            return false;
        }

        private static JsonObject Region(int mapId, int sw)
        {
            JsonObject map = (JsonObject)maps[mapId];
            if (map == null)
            {
                return null;
            }
            JsonArray regions = (JsonArray)map["regions"];
            for (int i = 0; i < regions.Count; i++)
            {
                JsonObject region = (JsonObject)regions[i];
                if (Int(region["w"]) == sw)
                {
                    return region;
                }
            }
            return null;
        }

        private static ArrayList Cells(JsonArray list)
        {
            ArrayList cells = new ArrayList();
            for (int i = 0; i < list.Count; i++)
            {
                cells.Add(Cell((JsonArray)list[i]));
            }
            return cells;
        }

        private static PointXY Cell(JsonArray xy)
        {
            return Point(Int(xy[0]), Int(xy[1]));
        }

        private static PointXY Point(int x, int y)
        {
            PointXY p = new PointXY();
            p.x = x;
            p.y = y;
            return p;
        }

        // A missing key (null) reads as 0.
        private static int Int(object value)
        {
            return value == null ? 0 : Convert.ToInt32(value);
        }
    }
}
