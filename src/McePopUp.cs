/*
 * Message that encodes popType as varint field 1 on every call. Decoding skips every field within
 * len bytes, so popType is never filled from input, and it logs field numbers outside 1 to 3.
 * WriteText stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class McePopUp : IMsg
    {

        public int popType;

        public string qq;

        public McePopUp() : base()
        {
        }
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The loop stops at the start position plus len, so bytes after this message are left
            // unread.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                int fieldWireType = (int)(tag & 7);

                // Tag 8 decodes to field 8 >> 3 = 1 with wire type 8 & 7 = 0.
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
                        // An unknown field is skipped before logging, so decoding carries on with
                        // the next tag.
                        Logger.ForwardIfEnabled(base.GetType().Name + PopUpStrings.GetString(68459259, 875963085, 1763829731));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            // popType is written even when it is 0, after the tag (1 << 3) | 0 = 8.
            WriteUtils.writeTag(mem, WireType.VARINT, 1);
            WriteUtils.write_TYPE_INT32(mem, this.popType);
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
