/*
 * Heartbeat message whose encoded form is a single varint field 1 holding _update, written on
 * every call. The decoder skips all fields within len bytes and sets neither flag. WriteText
 * stores its argument in qq.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceHeartbeat : IMsg
    {

        /// <summary>
        /// Encoded as field 1 on every call, whatever its value.
        /// </summary>
        public bool _update;

        public bool _hasUpdate;

        public string qq;
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // The absolute end offset bounds the loop to len bytes from the current position.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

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
                        // Field numbers outside 1 to 3 are skipped and then logged, prefixed with
                        // this type's name.
                        Logger.ForwardIfEnabled(base.GetType().Name + HeartbeatStrings.GetString(1282606163, 1568985205, 1481421868));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            // The tag written here is (1 << 3) | 0 = 8, the varint wire type for field 1.
            WriteUtils.writeTag(mem, WireType.VARINT, 1);
            WriteUtils.write_TYPE_BOOL(mem, this._update);
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
