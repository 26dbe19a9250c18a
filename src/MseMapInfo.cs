/*
 * Decodes a map description: ids, placed items, wall, floor, background, car, expansion and size
 * values, help and perfect counters, door, shelf power-ups, a time string and an ad flag. If the
 * account's session is not yet ready, the decoded object becomes the current MapInfo and is also
 * recorded in VisitTable under its map index. Decoding errors are caught, so whatever fields were
 * read before the error are still stored. WriteText must set qq first.
 */
namespace net.zaltaro.game.logic.msg
{
    using System;
    using System.Collections;
    using System.IO;
    using App.Game;
    using App.Session2;
    using Diagnostics2;

    internal class MseMapInfo : IMsg
    {
        public int mapId;
        public bool hasMapId;
        public int mapindex;
        public bool hasMapindex;
        public ArrayList items = new ArrayList();
        public int wall;
        public bool hasWall;
        public int floor;
        public bool hasFloor;
        public int back;
        public bool hasBack;
        public int car;
        public bool hasCar;
        public int expandRegion;
        public bool hasExpandRegion;
        public int totalMapSize;
        public bool hasTotalMapSize;
        public int remainHelpTimes;
        public bool hasRemainHelpTimes;
        public int perfactCount;
        public bool hasPerfactCount;
        public int perfactLvl;
        public bool hasPerfactLvl;
        public int perfactCountMax;
        public bool hasPerfactCountMax;
        public int door;
        public bool hasDoor;
        public ArrayList powerup = new ArrayList();
        public string timeVal;
        /// <summary>
        /// These three flags and every has-flag are not set by WriteStream; they stay false unless
        /// other code assigns them.
        /// </summary>
        public bool cus_haveXiaoLongGeTongCup;
        public bool cus_haveXiaoLongGeYinCup;
        public bool cus_haveXiaoLongGeJinCup;
        public bool adMap;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        /// <summary>
        /// len is the byte length of this message's body, counted from the stream position at
        /// entry.
        /// </summary>
        public void WriteStream(MemoryStream mem, int len)
        {
            while (true)
            {
                int lengthBegin = (int) mem.Position;
                // An exception from a truncated or malformed field stops reading partway through
                // the message, and the method still continues to the storing step.
                try
                {
                    while ((mem.Position - lengthBegin) < len)
                    {
                        uint tag = ReadUtils.read_TYPE_UINT32(mem);
                        int wireType = ((int) tag) & 7;
                        int field = ((int) tag) >> 3;
                        // Case labels are not in field order, and some numbers such as 2, 3 and 8
                        // have no case; those fall to the default branch, which skips and logs
                        // them.
                        switch (field)
                        {
                            case 1:
                                // The unsigned value is cast to int, so values above int.MaxValue
                                // wrap around: 4294967295 becomes -1.
                                this.mapId = (int) ReadUtils.read_TYPE_UINT32(mem);
                                break;

                            case 7:
                                this.mapindex = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 4:
                                // Items and power-ups are repeated fields, so each occurrence
                                // appends one nested message in the order it arrived.
                                this.items.Add(ReadUtils.read_TYPE_MESSAGE(mem, new ItemOnMap()));
                                break;

                            case 5:
                                this.wall = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 6:
                                this.floor = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 9:
                                this.back = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 10:
                                this.car = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 11:
                                this.expandRegion = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 12:
                                this.totalMapSize = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 13:
                                this.remainHelpTimes = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 14:
                                this.perfactCount = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 15:
                                this.perfactLvl = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            // The hex labels continue the decimal sequence: 0x10 to 0x13 are
                            // fields 16 to 19, and field 20 follows.
                            case 0x10:
                                this.perfactCountMax = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 0x11:
                                this.door = ReadUtils.read_TYPE_INT32(mem);
                                break;

                            case 0x12:
                                this.powerup.Add(ReadUtils.read_TYPE_MESSAGE(mem, new ShelfPowerUp()));
                                break;

                            case 0x13:
                                this.timeVal = ReadUtils.read_TYPE_STRING(mem);
                                break;

                            case 20:
                                this.adMap = ReadUtils.read_TYPE_BOOL(mem);
                                break;

                            default:
                                ReadUtils.skipField(mem, wireType);
                                Logger.ForwardIfEnabled(this.GetType().Name + MapInfoLogText.Decode(1262261824, 218408257, 1242754019));
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
                GameState state = SessionState.GetState(this.qq);
                // Once IsReady is true, the message is still decoded but neither MapInfo nor
                // VisitTable changes.
                if (!state.IsReady)
                {
                    try
                    {
                        state.MapInfo = null;
                    }
                    catch
                    {
                    }
                    state.MapInfo = this;
                    try
                    {
                        // Adding to a keyed table fails when the key already exists, so any
                        // earlier entry for the same map index is removed first and the newest map
                        // data wins. A failure here is caught and leaves MapInfo set.
                        if (state.VisitTable.Contains(state.MapInfo.mapindex))
                        {
                            state.VisitTable.Remove(state.MapInfo.mapindex);
                        }
                        // VisitTable is keyed by mapindex rather than mapId, so two maps with the
                        // same index share one slot.
                        state.VisitTable.Add(state.MapInfo.mapindex, this);
                    }
                    catch (Exception)
                    {
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Empty body; calling it writes nothing to mem.
        /// </summary>
        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
