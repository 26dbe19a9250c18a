/*
 * Decodes and encodes mapId (field 1) and expandRegion (field 2) as varint int32 values. Unlike
 * sibling messages, WriteStream sets hasMapId and hasExpandRegion alongside each value, so
 * decoding a body and then calling WriteMemory reproduces whichever of the two fields were
 * present.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceExpandRegion : IMsg
    {
        /// <summary>
        /// Construction only calls AppCore.NoInlineProbe.Checkpoint. With both flags false,
        /// WriteMemory then writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MceExpandRegion() { AppCore.NoInlineProbe.Checkpoint(); }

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
                        this.mapId = ReadUtils.read_TYPE_INT32(mem);
                        this.hasMapId = true;
                        break;
                    case 2:
                        this.expandRegion = ReadUtils.read_TYPE_INT32(mem);
                        this.hasExpandRegion = true;
                        break;
                    case 3:
                        // Field 3 is consumed without being stored, and without the logging that
                        // unknown fields get.
                        ReadUtils.skipField(mem, wireType);
                        break;
                    default:
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + LabelStrings2.GetString(1176476477, 188008025, 550520124));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
            // Output order is fixed as mapId then expandRegion, regardless of the order in which
            // they were read.
            if (this.hasMapId)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 1U);
                WriteUtils.write_TYPE_INT32(mem, this.mapId);
            }
            // An expandRegion of 0 is still written when its flag is set.
            if (this.hasExpandRegion)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 2U);
                WriteUtils.write_TYPE_INT32(mem, this.expandRegion);
            }
        }

        public bool hasExpandRegion;

        public int expandRegion;

        public int mapId;

        public bool hasMapId;

        public string qq;
    }
}
