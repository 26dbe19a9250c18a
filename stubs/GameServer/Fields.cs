using System.IO;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// The fields of one reply, written the way GameClient2's decoders read them: a varint tag
    /// (field number &lt;&lt; 3 | wire type), then a varint value or a length-prefixed block.
    /// </summary>
    internal class Fields
    {
        private readonly MemoryStream stream = new MemoryStream();

        /// <summary>A varint field. A negative value takes ten bytes, as the client writes it.</summary>
        public Fields Number(int field, long value)
        {
            Varint((ulong)(field << 3));
            Varint((ulong)value);
            return this;
        }

        public Fields Text(int field, string value)
        {
            return Block(field, Encoding.UTF8.GetBytes(value));
        }

        public Fields Message(int field, Fields value)
        {
            return Block(field, value.ToArray());
        }

        /// <summary>
        /// One reply of a response: the reply class name as a string, then the length of its
        /// fields and the fields.
        /// </summary>
        public Fields Reply(string name, Fields reply)
        {
            Bytes(Encoding.UTF8.GetBytes(name));
            Bytes(reply.ToArray());
            return this;
        }

        public byte[] ToArray()
        {
            return stream.ToArray();
        }

        private Fields Block(int field, byte[] bytes)
        {
            Varint((ulong)(field << 3 | 2));
            Bytes(bytes);
            return this;
        }

        private void Bytes(byte[] bytes)
        {
            Varint((ulong)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        private void Varint(ulong value)
        {
            while (value >= 0x80)
            {
                stream.WriteByte((byte)(value & 0x7F | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte)value);
        }

        /// <summary>
        /// Reads the varint fields of a request body into field number -> last value; length
        /// -delimited fields are skipped.
        /// </summary>
        public static System.Collections.Hashtable Read(byte[] body)
        {
            System.Collections.Hashtable values = new System.Collections.Hashtable();
            MemoryStream input = new MemoryStream(body);
            while (input.Position < input.Length)
            {
                ulong tag = ReadVarint(input);
                ulong value = ReadVarint(input);
                if ((tag & 7) == 2)
                {
                    input.Position += (long)value;
                }
                else
                {
                    values[(int)(tag >> 3)] = (long)value;
                }
            }
            return values;
        }

        private static ulong ReadVarint(Stream input)
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                int b = input.ReadByte();
                value |= (ulong)(b & 0x7F) << shift;
                if (b < 0x80)
                {
                    return value;
                }
            }
        }
    }
}
