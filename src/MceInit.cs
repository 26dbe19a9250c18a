/*
 * Message with an empty encoded form. Decoding consumes a byte range by skipping each field and
 * logs those numbered outside 1 to 3. WriteText stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceInit : IMsg
    {

        public int version;

        public bool hasVersion;

        public string qq;
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The loop ends once the position reaches the start plus len.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                int fieldWireType = (int)(tag & 7);

                // Because the cast comes before the shift, a tag above int.MaxValue gives a
                // negative field number, which goes to the default branch.
                int field = (int)tag >> 3;
                switch(field)
                { 
                    case 1:
                        ReadUtils.skipField(mem, fieldWireType);
                        break;
                    case 2:
                        ReadUtils.skipField(mem, fieldWireType);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, fieldWireType);
                        break;
                    default:
                        ReadUtils.skipField(mem, fieldWireType);
                        Logger.ForwardIfEnabled(base.GetType().Name + InitStrings.GetString(1776375545, 2075467596, 1377029670));
                        break;

                }
            }
        }
        
        /// <summary>
        /// An empty body means this message encodes to zero bytes.
        /// </summary>
        public void WriteMemory(MyMemoryStream mem)
        {
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
