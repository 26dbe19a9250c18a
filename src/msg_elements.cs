/*
 * Parses the small protobuf-style records that replies carry, and writes one of them back for a
 * request. Each WriteStream reads tags from the stream's current position until len bytes have
 * gone: tag >> 3 picks the field, tag & 7 the wire type, and ReadUtils reads the value, while an
 * absent field keeps its default. SetItem alone writes its fields through WriteMemory.
 * MseActivetyGuest needs WriteText with the account first, because after parsing it stores itself
 * as that account's ActiveGuests in SessionState. The SkippedElement types move past their bytes
 * without reading them.
 */
using System.Collections;
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    // The elements carried inside replies and requests, and the active-guest reply. A field an
    // element does not know is skipped by its wire type, so the fields after it are still read.

    /// <summary>One bag entry: field 1 typeid, field 2 count.</summary>
    internal class BagItem : IMsg
    {
        public int typeid;
        public int count;

        public void WriteText(string qq)
        {
        }

        /// <summary>
        /// Reads until the stream has advanced len bytes from where it started, so the caller must
        /// place mem at this element's first tag and pass its exact length. A field sent twice
        /// overwrites the earlier value, so the last one wins.
        /// </summary>
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            while (mem.Position - start < len)
            {
                // Example: tag byte 0x10 is field 2 with wire type 0, so the varint after it
                // becomes count; 0x08 would go to typeid.
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                switch ((int)(tag >> 3))
                {
                    case 1:
                        typeid = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 2:
                        count = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        // The wire type tells skipField how many bytes follow, which keeps the
                        // loop aligned on the next tag; the log line records that a field was
                        // dropped.
                        ReadUtils.skipField(mem, (int)(tag & 7));
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;
                }
            }
        }

        /// <summary>
        /// Writes nothing, so a BagItem placed in a request adds no bytes.
        /// </summary>
        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }

    /// <summary>One award: field 1 itemId (a goods id), field 2 itemNum.</summary>
    internal class AwardItem : IMsg
    {
        public int itemId;
        public int itemNum;

        public void WriteText(string qq)
        {
        }

        /// <summary>
        /// Uses the same loop as BagItem; an award that has no field 2 keeps itemNum at 0.
        /// </summary>
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            while (mem.Position - start < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                switch ((int)(tag >> 3))
                {
                    case 1:
                        itemId = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 2:
                        itemNum = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        ReadUtils.skipField(mem, (int)(tag & 7));
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;
                }
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }

    /// <summary>
    /// One special guest of MseSpecialGuest: field 1 starLvl, 2 style, 3 mapId, 4 state (0 sold).
    /// </summary>
    internal class SpecialGuestInfo : IMsg
    {
        public int starLvl;
        public int style;
        public int mapId;
        public int state;

        public void WriteText(string qq)
        {
        }

        /// <summary>
        /// Fields may arrive in any order. A guest whose state is never sent keeps 0, which is the
        /// same value as a sold one.
        /// </summary>
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            while (mem.Position - start < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                switch ((int)(tag >> 3))
                {
                    case 1:
                        starLvl = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 2:
                        style = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 3:
                        mapId = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 4:
                        state = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        ReadUtils.skipField(mem, (int)(tag & 7));
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;
                }
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }

    /// <summary>
    /// One placement inside MceSetItem: field 1 fromtype (0 an owned item, 1 a new one of typeId),
    /// 2 direction, 3 id (the ItemOnMap id, written only when hasId), 4 typeId, 5 x, 6 y.
    /// </summary>
    internal class SetItem : IMsg
    {
        public int fromtype;
        public int direction;
        public string id;
        /// <summary>
        /// Set when field 3 is read, so a parsed SetItem that had an id writes it back, and one
        /// without an id never gains an empty id field.
        /// </summary>
        public bool hasId;
        public int typeId;
        public int x;
        public int y;

        public void WriteText(string qq)
        {
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            while (mem.Position - start < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                switch ((int)(tag >> 3))
                {
                    case 1:
                        fromtype = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 2:
                        direction = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 3:
                        id = ReadUtils.read_TYPE_STRING(mem);
                        hasId = true;
                        break;
                    case 4:
                        typeId = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 5:
                        x = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 6:
                        y = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        ReadUtils.skipField(mem, (int)(tag & 7));
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;
                }
            }
        }

        /// <summary>
        /// Writes fields 1, 2, 4, 5 and 6 every time, even when they are zero, each as a varint tag
        /// followed by its value; field 3 goes between them as a length-delimited string. Example:
        /// fromtype 1, direction 3, typeId 702, x 5, y 2 and no id give five tag-value pairs and no
        /// field 3.
        /// </summary>
        public void WriteMemory(MyMemoryStream mem)
        {
            WriteUtils.writeTag(mem, WireType.VARINT, 1U);
            WriteUtils.write_TYPE_INT32(mem, fromtype);
            WriteUtils.writeTag(mem, WireType.VARINT, 2U);
            WriteUtils.write_TYPE_INT32(mem, direction);
            // Without hasId the id is left out even when the string is set, so callers must raise
            // hasId for an owned item.
            if (hasId)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 3U);
                WriteUtils.write_TYPE_STRING(mem, id);
            }
            WriteUtils.writeTag(mem, WireType.VARINT, 4U);
            WriteUtils.write_TYPE_INT32(mem, typeId);
            WriteUtils.writeTag(mem, WireType.VARINT, 5U);
            WriteUtils.write_TYPE_INT32(mem, x);
            WriteUtils.writeTag(mem, WireType.VARINT, 6U);
            WriteUtils.write_TYPE_INT32(mem, y);
        }
    }

    /// <summary>
    /// A power-up on a shelf item (MseMapInfo.powerup, MseShelfLevelUp's item info).
    /// Field 1 itemId: the id of the item on the map it applies to (ItemOnMap.id).
    /// Field 2 kind: which power-up it is, 1 auto-collect, 2 extra slot.
    /// </summary>
    internal class ShelfPowerUp : IMsg
    {
        public string itemId;
        public int kind;

        public void WriteText(string qq)
        {
        }

        /// <summary>
        /// A map can list several power-ups for one itemId, one entry per kind, so a lookup must
        /// match both itemId and kind rather than stop at the first matching itemId.
        /// </summary>
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            while (mem.Position - start < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                switch ((int)(tag >> 3))
                {
                    case 1:
                        itemId = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 2:
                        kind = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        ReadUtils.skipField(mem, (int)(tag & 7));
                        Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                        break;
                }
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }

    /// <summary>
    /// The active guests of the charm event: field 1 randGuest (guest definition ids) and field 2
    /// randGuestState, parallel lists, each packed or one value a tag. It becomes the account's
    /// ActiveGuests.
    /// </summary>
    internal class MseActivetyGuest : IMsg
    {
        /// <summary>
        /// WriteStream never clears these lists, so parsing twice into one object appends the
        /// second lists after the first.
        /// </summary>
        public ArrayList randGuest = new ArrayList();
        public ArrayList randGuestState = new ArrayList();
        /// <summary>
        /// The account key that WriteText sets; it picks the GameState that receives this object.
        /// </summary>
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            while (mem.Position - start < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wire = (int)(tag & 7);
                int field = (int)(tag >> 3);
                // Any field other than 1 or 2 leaves list null, so it is skipped.
                ArrayList list = field == 1 ? randGuest : field == 2 ? randGuestState : null;
                if (list == null)
                {
                    ReadUtils.skipField(mem, wire);
                    Logger.ForwardIfEnabled(GetType().Name + " parseFrom tag skiped");
                }
                else if (wire == (int)WireType.LENGTH_DELIMITED)
                {
                    // A length-delimited tag carries the packed form, several varints after one
                    // length. Any other wire type is read as a single value, so the two forms may
                    // mix and values append in arrival order.
                    ReadUtils.readPackedRepeatedINT32(mem, list);
                }
                else
                {
                    // Example: field 1 packed as 3 and 6, then field 2 sent as two single tags 1
                    // and 0, gives randGuest {3, 6} and randGuestState {1, 0}. Nothing checks that
                    // the two lists have equal length.
                    list.Add(ReadUtils.read_TYPE_INT32(mem));
                }
            }
            // Runs after the whole element is read. It replaces any earlier ActiveGuests for this
            // account with this object itself, not with a copy of its lists.
            GameState state = SessionState.GetState(qq);
            state.ActiveGuests = this;
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }

    // Elements that nothing reads: each skips its own bytes.
    internal abstract class SkippedElement : IMsg
    {
        public void WriteText(string qq)
        {
        }

        /// <summary>
        /// Seeks len bytes past the current position without reading any tags, so the stream lands
        /// on whatever follows this element and none of its content is kept.
        /// </summary>
        public void WriteStream(MemoryStream mem, int len)
        {
            mem.Seek(len, SeekOrigin.Current);
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }

    /// <summary>
    /// Each of these inherits the skip unchanged and adds no members.
    /// </summary>
    internal class RouteInfo : SkippedElement { }
    internal class BuyGood : SkippedElement { }
    internal class SetGood : SkippedElement { }
    internal class ShelfLevelUpDetail : SkippedElement { }
    internal class TourGroupInfo : SkippedElement { }
    internal class WheelButton : SkippedElement { }
    internal class BossCup : SkippedElement { }
    internal class FriendBusInfo : SkippedElement { }
    internal class BoxHelper : SkippedElement { }

    // GameState field types that no reply fills yet.
    internal class MseAddGuests { }
    /// <summary>
    /// These classes are empty: an instance carries no data and has no parse method.
    /// </summary>
    internal class MseAddEmployeeOnMap { }
    internal class MseDallyActionList { }
    internal class MseCupOnMapInfo { }
    internal class MseFreeGiftRecords { }
    internal class MseDuanWuInfo { }
    internal class MseFortunePoint { }
    internal class MseFortuneExchangeInfo { }
}
