/*
 * Decodes and encodes three fields: busId (field 1, varint int32), travelTime (field 2, string)
 * and travelId (field 3, varint int32). WriteStream fills the fields from an incoming body.
 * WriteMemory writes them back, but it writes the integers only when their has-flags are set, and
 * decoding never sets those flags.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceBusTravelInfo : IMsg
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
                        // Decoding assigns busId but leaves hasBusId untouched, so a decoded busId
                        // is re-encoded only after a caller sets the flag; the same holds for
                        // travelId.
                        this.busId = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 2:
                        // A later occurrence of the same field number overwrites the earlier
                        // value.
                        this.travelTime = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 3:
                        this.travelId = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + BusTravelInfoStrings.GetString(237991204, 1339853085, 572993566));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
            // hasBusId decides presence because an int cannot be null; a busId of 0 with the flag
            // set is still written.
            if (this.hasBusId)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 1U);
                WriteUtils.write_TYPE_INT32(mem, this.busId);
            }
            if (this.travelTime != null)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 2U);
                WriteUtils.write_TYPE_STRING(mem, this.travelTime);
            }
            if (this.hasTravelId)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 3U);
                WriteUtils.write_TYPE_INT32(mem, this.travelId);
            }
        }

        public int busId;

        public string travelTime;

        public int travelId;

        public bool hasBusId;

        public bool hasTravelId;

        public string qq;
    }
}
