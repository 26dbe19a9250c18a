/*
 * Message that carries two identifier strings. WriteMemory encodes friendsUid as field 1 and
 * senderUid as field 2, both length-delimited, and leaves out any string that is null; with both
 * null it writes nothing. Decoding skips every field in the given range and fills neither string.
 * qq is set only through WriteText.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceGive : IMsg
    {

        public string friendsUid;

        public string senderUid;

        public string qq;

        public MceGive() : base()
        {
        }
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The end offset is absolute, so the loop ends after len bytes no matter how many
            // fields they hold.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                // A tag of 10 splits into wire type 10 & 7 = 2 (length-delimited) and field 10 >>
                // 3 = 1.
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
                        // Unknown field numbers are skipped before logging, so the loop can go on
                        // to the next tag.
                        Logger.ForwardIfEnabled(base.GetType().Name + ChatStrings.GetString(1101609591, 1376016631, 1153744860));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            // A null string is omitted, not written empty; if only senderUid is set, the output
            // holds field 2 alone.
            if(this.friendsUid != null)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1);
                WriteUtils.write_TYPE_STRING(mem, this.friendsUid);
            }
            if(this.senderUid != null)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 2);
                WriteUtils.write_TYPE_STRING(mem, this.senderUid);
            }
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
