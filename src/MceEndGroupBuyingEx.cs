/*
 * Decodes and encodes a group buying record split into packets: groupbuyid, repeated startTime
 * values, endTime, repeated ActionSet messages, packetIndex, packetMax, packetSize and quickFlag
 * as fields 1 to 8. WriteStream fills the fields, appending to the two ArrayLists, and WriteMemory
 * writes them back in field order. The scalar fields are written only when their has-flags are
 * set. Decoding never sets those flags, so a decoded record re-encodes only its lists unless a
 * caller sets the flags. Both lists must be created before either method runs.
 */
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceEndGroupBuyingEx : IMsg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteStream(MemoryStream mem, int len)
        {
            int startPos = (int)mem.Position;
            while (mem.Position - startPos < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = (int)(tag & 7U);
                switch ((int)(tag >> 3))
                {
                    case 1:
                        this.groupbuyid = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 2:
                        // Each field 2 occurrence appends one boxed int, so three occurrences give
                        // startTime three entries in arrival order.
                        this.startTime.Add(ReadUtils.read_TYPE_INT32(mem));
                        break;
                    case 3:
                        this.endTime = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 4:
                        // A fresh ActionSet is supplied for each occurrence, and whatever
                        // read_TYPE_MESSAGE returns is appended to actionSet.
                        this.actionSet.Add(ReadUtils.read_TYPE_MESSAGE(mem, new ActionSet()));
                        break;
                    case 5:
                        this.packetIndex = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 6:
                        this.packetMax = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 7:
                        this.packetSize = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 8:
                        // The bool is stored as 1 for true and 0 for false.
                        this.quickFlag = (ReadUtils.read_TYPE_BOOL(mem) ? 1 : 0);
                        break;
                    default:
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + EndGroupBuyingExStrings.GetString(234458575, 1748828163, 819757899));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
            if (this.hasGroupbuyid)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 1U);
                WriteUtils.write_TYPE_INT32(mem, this.groupbuyid);
            }
            for (int i = 0; i < this.startTime.Count; i++)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 2U);
                // Each element is unboxed as int, so startTime may hold only boxed ints. Every
                // value gets its own field 2 tag rather than sharing one packed block.
                WriteUtils.write_TYPE_INT32(mem, (int)this.startTime[i]);
            }
            if (this.hasEndTime)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 3U);
                WriteUtils.write_TYPE_INT32(mem, this.endTime);
            }
            for (int i = 0; i < this.actionSet.Count; i++)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 4U);
                // Elements are cast to IMsg, so actionSet may hold only message objects.
                WriteUtils.write_TYPE_MESSAGE(mem, (IMsg)this.actionSet[i]);
            }
            if (this.hasPacketIndex)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 5U);
                WriteUtils.write_TYPE_INT32(mem, this.packetIndex);
            }
            if (this.hasPacketMax)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 6U);
                WriteUtils.write_TYPE_INT32(mem, this.packetMax);
            }
            if (this.hasPacketSize)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 7U);
                WriteUtils.write_TYPE_INT32(mem, this.packetSize);
            }
            if (this.hasQuickFlag)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 8U);
                // Any nonzero quickFlag is sent as true; for example, 5 encodes as true and
                // decodes back as 1.
                WriteUtils.write_TYPE_BOOL(mem, this.quickFlag != 0);
            }
        }

        public int groupbuyid;

        public bool hasGroupbuyid;

        public ArrayList startTime;

        public int endTime;

        public bool hasEndTime;

        public ArrayList actionSet;

        public int packetIndex;

        public bool hasPacketIndex;

        public int packetMax;

        public bool hasPacketMax;

        public int packetSize;

        public bool hasPacketSize;

        public int quickFlag;

        public bool hasQuickFlag;

        public string qq;
    }
}
