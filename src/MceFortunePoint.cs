/*
 * Has no encoded content of its own: WriteMemory writes zero bytes and WriteStream walks an
 * incoming body of len bytes, discarding each field. Only qq, set by WriteText, is retained.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceFortunePoint : IMsg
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
                // Each iteration reads one varint tag and then passes over that tag's value with
                // skipField.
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
                        // Fields outside 1 to 3 get the same skip plus a log message carrying the
                        // runtime type name.
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + FortunePointStrings.GetString(925155568, 1848087878, 1542083747));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
        }

        public string qq;
    }
}
