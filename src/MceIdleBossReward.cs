/*
 * Message whose encoded form is id as length-delimited field 1, written on every call. Decoding
 * walks len bytes and skips every field without setting id, logging those numbered outside 1 to 3.
 * WriteText stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceIdleBossReward : IMsg
    {

        public string id;

        public string qq;

        public MceIdleBossReward() : base()
        {
        }
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // Bounding by an absolute end offset keeps the decoder inside this message's len
            // bytes.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                int fieldWireType = (int)(tag & 7);

                // A field number comes from the tag's higher bits; tag 10 gives 10 >> 3 = 1.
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
                        // An unknown field is skipped, keeping the stream aligned, and then
                        // logged.
                        Logger.ForwardIfEnabled(base.GetType().Name + IdleBossRewardStrings.GetString(1810368954, 308899928, 715673013));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            // The field 1 tag with wire type 2 is (1 << 3) | 2 = 10.
            WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1);
            WriteUtils.write_TYPE_STRING(mem, this.id);
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
