/*
 * Message with no payload: encoding writes no bytes. Decoding consumes a byte range by skipping
 * each field and logs the field numbers outside 1 to 3. WriteText keeps its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceFullWindow : IMsg
    {

        public string qq;
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // Decoding stops once the position reaches the start plus len, so any bytes after that
            // range are left for the caller.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                int fieldWireType = (int)(tag & 7);

                // The tag is cast to int before the shift, so a tag with its top bit set gives a
                // negative field number and falls into the default branch.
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
                        Logger.ForwardIfEnabled(base.GetType().Name + FullWindowStrings.GetString(48329190, 771982920, 86172605));
                        break;

                }
            }
        }
        
        /// <summary>
        /// With an empty body, the encoded form of this message is zero bytes long.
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
