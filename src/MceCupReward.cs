/*
 * Holds one string, itemId, as field 1. WriteStream fills it from an incoming body and skips
 * fields 2, 3 and unknown ones, and WriteMemory writes it back.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceCupReward : IMsg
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
                        // If field 1 appears more than once, the last value wins.
                        this.itemId = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 2:
                        ReadUtils.skipField(mem, wireType);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, wireType);
                        break;
                    default:
                        ReadUtils.skipField(mem, wireType);
                        // Unknown fields are skipped and reported to the logger with the runtime
                        // type name.
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + CupRewardStrings.GetString(1936576624, 1684123098, 557223613));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
            // Unlike the null-checked strings in sibling messages, itemId is written
            // unconditionally, so the output always starts with the field 1 tag even when itemId
            // was never assigned.
            WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1U);
            WriteUtils.write_TYPE_STRING(mem, this.itemId);
        }

        public string itemId;

        public string qq;
    }
}
