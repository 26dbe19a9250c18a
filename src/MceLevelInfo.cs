/*
 * Message with no payload fields. Encoding writes nothing, and decoding skips each field within
 * len bytes, logging field numbers outside 1 to 3. WriteText stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceLevelInfo : IMsg
    {

        public string qq;
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The absolute end offset keeps decoding inside this message's len bytes.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                // The low three bits are the wire type; skipField uses them to step over the
                // field's bytes.
                int fieldWireType = (int)(tag & 7);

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
                        Logger.ForwardIfEnabled(base.GetType().Name + LevelInfoStrings.GetString(1294962555, 57674591, 1871724516));
                        break;

                }
            }
        }
        
        /// <summary>
        /// With an empty body, this message encodes to zero bytes.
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
