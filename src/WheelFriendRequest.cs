/*
 * Holds a wheel-friend message decoded from protobuf-style bytes. WriteStream fills index, Level,
 * needNum and num from the stream, while qq is set only through WriteText.
 */
namespace net.zaltaro.game.logic.msg {
    internal class WheelFriendRequest : IMsg {
        public int index;

        public int Level;

        public int needNum;

        public int num;

        public string qq;

        public void WriteText(string qq) {
            this.qq = qq;
        }

        public void WriteStream(System.IO.MemoryStream mem, int len) {
            int start = (int)mem.Position;
            // Reads until len bytes past the entry position are consumed, so the stream must sit
            // at the message body on entry.
            while (mem.Position - start < len) {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                // A tag packs fieldNumber<<3 | wireType; for example, tag 16 gives field 2 with
                // wire type 0.
                int wireType = (int)tag & 7;
                int fieldNumber = (int)tag >> 3;
                switch (fieldNumber) {
                    case 1:
                        index = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 2:
                        Level = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 3:
                        needNum = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 4:
                        num = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    default:
                        // An unknown field is skipped by its wire type, so decoding goes on; it is
                        // also logged.
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(GetType().Name + MessageText.Get(1971966830, 1174206015, 1326564898));
                        break;
                }
            }
        }

        public void WriteMemory(MyMemoryStream mem) { }
    }
}
