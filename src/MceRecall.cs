/*
 * Message with one int32 shopIndex that round-trips: WriteMemory encodes it as varint field 1, and
 * WriteStream reads field 1 back into it. Any other field number is skipped and logged. WriteText
 * stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceRecall : IMsg
    {

        public int shopIndex;

        public string qq;
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The absolute end offset bounds decoding to len bytes from the current position.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                int fieldWireType = (int)(tag & 7);

                int field = (int)tag >> 3;
                switch(field)
                { 
                    case 1:
                        // This is the only field that is read; it is decoded as int32 and
                        // overwrites shopIndex each time field 1 appears, so the last one wins.
                        this.shopIndex = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        ReadUtils.skipField(mem, fieldWireType);
                        // Every field other than 1 is skipped first, so the stream stays aligned,
                        // and then logged.
                        Logger.ForwardIfEnabled(base.GetType().Name + DialogStrings.GetString(635739042, 1598471108, 156197773));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            WriteUtils.writeTag(mem, WireType.VARINT, 1);
            WriteUtils.write_TYPE_INT32(mem, this.shopIndex);
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
