/*
 * Message that encodes uid as length-delimited field 1 and then helpType as varint field 2,
 * writing both on every call in that order. Decoding walks len bytes and skips every field, so
 * neither value is filled from input, and unknown field numbers are logged. WriteText stores its
 * argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceHelpFriendFake : IMsg
    {

        public string uid;

        public int helpType;

        public string qq;

        public MceHelpFriendFake() : base()
        {
        }
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The loop ends at the start position plus len, so it reads only this message's bytes
            // from a shared stream.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                // With tag 16, wire type is 16 & 7 = 0 (varint) and field is 16 >> 3 = 2.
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
                        // Skipping happens before logging, so an unknown field never blocks the
                        // reading of later tags.
                        Logger.ForwardIfEnabled(base.GetType().Name + HelpFriendFakeStrings.GetString(777736712, 822674102, 1775383254));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            // Field order is fixed: the uid tag (1 << 3) | 2 = 10 comes first, then the helpType
            // tag 16.
            WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1);
            WriteUtils.write_TYPE_STRING(mem, this.uid);
            WriteUtils.writeTag(mem, WireType.VARINT, 2);
            WriteUtils.write_TYPE_INT32(mem, this.helpType);
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
