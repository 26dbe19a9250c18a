/*
 * Message that encodes friendUid as length-delimited field 1 on every call. Decoding skips each
 * field within len bytes and logs the field numbers outside 1 to 3, so friendUid is never set from
 * input. WriteText stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceHireFriend : IMsg
    {

        public string friendUid;

        public string qq;
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The absolute end offset limits decoding to len bytes; with len 0 the loop body never
            // runs.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                // The wire type in the low three bits tells skipField how many bytes the field
                // takes up.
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
                        // Unknown fields are skipped and then logged, prefixed with this type's
                        // name.
                        Logger.ForwardIfEnabled(base.GetType().Name + HireFriendStrings.GetString(43367571, 1756383279, 391966860));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            // The tag written here is (1 << 3) | 2 = 10, so friendUid is sent as field 1 on every
            // call, with no null check.
            WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1);
            WriteUtils.write_TYPE_STRING(mem, this.friendUid);
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
