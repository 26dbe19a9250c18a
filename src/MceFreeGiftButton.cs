/*
 * Message type whose encoder writes id as field 1 (length-delimited) and then act as field 2
 * (varint), in protocol-buffer wire format. Its decoder walks a byte range and skips every field,
 * so decoding leaves id and act unchanged. WriteText only stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceFreeGiftButton : IMsg
    {

        public int act;

        public string id;

        public string qq;

        public MceFreeGiftButton() : base()
        {
        }
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The loop is bounded by an absolute end offset, so decoding stops once the stream
            // passes len bytes beyond where it started; a len of zero reads nothing.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                // The low three bits of a tag hold the wire type and the higher bits hold the
                // field number; for tag 18, 18 & 7 = 2 and 18 >> 3 = 2.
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
                        // Any field number outside 1 to 3 is skipped first, so the stream stays
                        // aligned, and then logged with this type's name in front.
                        Logger.ForwardIfEnabled(base.GetType().Name + FreeGiftButtonStrings.GetString(781478675, 644131724, 1150426275));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            // This tag is (1 << 3) | 2 = 10; the tag for act below is (2 << 3) | 0 = 16.
            WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1);
            WriteUtils.write_TYPE_STRING(mem, this.id);
            WriteUtils.writeTag(mem, WireType.VARINT, 2);
            WriteUtils.write_TYPE_INT32(mem, this.act);
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
