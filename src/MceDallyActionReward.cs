/*
 * Encodes index as varint field 1 on every call, and adds a true bool under field 2 only when
 * yelldmd equals 1. WriteStream consumes an incoming body of len bytes without storing any field.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceDallyActionReward : IMsg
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
                // The wire type is kept only so skipField can pass over each value.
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
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + DallyActionRewardStrings.GetString(592592360, 2019532121, 2051060719));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
            // index is written even when it is 0, since it has no has-flag.
            WriteUtils.writeTag(mem, WireType.VARINT, 1U);
            WriteUtils.write_TYPE_INT32(mem, this.index);
            // yelldmd acts as a switch: a value of 1 adds field 2 with value true, while 0, 2 or
            // -1 leave field 2 out entirely, so false is never sent explicitly.
            if (this.yelldmd == 1)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 2U);
                WriteUtils.write_TYPE_BOOL(mem, true);
            }
        }

        public int index;

        public int yelldmd;

        public string qq;
    }
}
