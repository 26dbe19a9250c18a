/*
 * Encodes values in protobuf wire format. Every writer ends in write_TYPE_UINT32, which emits
 * base-128 varints with the low seven bits first.
 */
namespace net.zaltaro.game.logic.msg {
    internal class WriteUtils {
        public static void writeTag(System.IO.MemoryStream stream, uint wireType, uint fieldNumber) {
            write_TYPE_UINT32(stream, fieldNumber << 3 | wireType);
        }

        public static void write_TYPE_UINT32(System.IO.MemoryStream stream, uint value) {
            while (true) {
                // The mask covers every bit above the low seven, and a byte without the
                // continuation bit ends the value; for example, 300 becomes 0xAC then 0x02.
                if ((value & 18446744073709551488ul) == 0ul) {
                    stream.WriteByte((byte)value);
                    return;
                }

                stream.WriteByte((byte)(value & 127u | 128u));
                value >>= 7;
            }
        }

        public static void write_TYPE_BOOL(System.IO.MemoryStream stream, bool value) {
            stream.WriteByte(value ? (byte)1 : (byte)0);
        }

        public static void write_TYPE_INT32(System.IO.MemoryStream stream, int value) {
            if (value < 0) {
                // A negative int32 is sign-extended with an all-ones high word, which gives a
                // 10-byte varint.
                writeVarint64(stream, (uint)value, uint.MaxValue);
                return;
            }

            write_TYPE_UINT32(stream, (uint)value);
        }

        private static void writeVarint64(System.IO.MemoryStream stream, uint low, uint high) {
            if (high == 0u) {
                write_TYPE_UINT32(stream, low);
                return;
            }

            // Four bytes carry 28 bits of low, and its last 4 bits share the fifth byte with
            // high's lowest 3 bits.
            for (uint i = 0u; i < 4u; i++) {
                stream.WriteByte((byte)(low & 127u | 128u));
                low >>= 7;
            }

            if ((high & 2147483640u) == 0u) {
                stream.WriteByte((byte)(high << 4 | low));
                return;
            }

            stream.WriteByte((byte)((high << 4 | low) & 127u | 128u));
            write_TYPE_UINT32(stream, high >> 3);
        }

        public static void write_TYPE_MESSAGE(MyMemoryStream stream, IMsg message) {
            // The message is first written to a scratch buffer only to learn its length for the
            // prefix.
            MyMemoryStream buffer = new MyMemoryStream();
            message.WriteMemory(buffer);
            write_TYPE_UINT32(stream, (uint)buffer.Length);
            message.WriteMemory(stream);
        }

        public static void write_TYPE_STRING(MyMemoryStream stream, string value) {
            // The prefix counts UTF-8 bytes, not characters.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            write_TYPE_UINT32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
