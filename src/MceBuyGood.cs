/*
 * Encodes a buy or sell request. Every element of actions goes out as an embedded message under
 * field 1, then isSell goes out as a bool under field 2 when hasIsSell is set. WriteStream only
 * consumes an incoming body of len bytes, skipping every field.
 */
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceBuyGood : IMsg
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
                        ReadUtils.skipField(mem, wireType);
                        break;
                    case 2:
                        ReadUtils.skipField(mem, wireType);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, wireType);
                        break;
                    default:
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + BuyGoodStrings.GetString(754244920, 1081897152, 1332897548));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
            // actions must be non-null before WriteMemory runs. An empty list writes no field 1 at
            // all, and each element gets its own tag.
            for (int i = 0; i < this.actions.Count; i++)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1U);
                // Every element must be a BuyGood, or the cast throws InvalidCastException.
                WriteUtils.write_TYPE_MESSAGE(mem, (BuyGood)this.actions[i]);
            }
            if (this.hasIsSell)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 2U);
                WriteUtils.write_TYPE_BOOL(mem, this.isSell);
            }
        }

        public ArrayList actions;

        public bool isSell;

        public bool hasIsSell;

        public string qq;
    }
}
