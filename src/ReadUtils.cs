using System;
using System.Collections;
using System.IO;
using System.Text;

namespace net.zaltaro.game.logic.msg
{
    /// <summary>
    /// The reverse of WriteUtils: reads Protocol Buffers wire values. A varint takes up to ten
    /// bytes, seven bits each, low group first; running out of bytes throws EndOfStreamException.
    /// </summary>
    internal class ReadUtils
    {
        private static ulong readVarint(MemoryStream mem)
        {
            ulong value = 0ul;
            for (int shift = 0; shift < 64; shift += 7)
            {
                int b = mem.ReadByte();
                if (b < 0)
                {
                    throw new EndOfStreamException();
                }
                value |= (ulong)(b & 127) << shift;
                if ((b & 128) == 0)
                {
                    break;
                }
            }
            return value;
        }

        /// <summary>Keeps the low 32 bits, so 0xAC 0x02 gives 300.</summary>
        public static uint read_TYPE_UINT32(MemoryStream mem)
        {
            return (uint)readVarint(mem);
        }

        /// <summary>A negative value arrives sign-extended to ten bytes; its low 32 bits are it.</summary>
        public static int read_TYPE_INT32(MemoryStream mem)
        {
            return (int)readVarint(mem);
        }

        public static bool read_TYPE_BOOL(MemoryStream mem)
        {
            return readVarint(mem) != 0ul;
        }

        public static string read_TYPE_STRING(MemoryStream mem)
        {
            int length = (int)read_TYPE_UINT32(mem);
            byte[] bytes = new byte[length];
            mem.Read(bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>Eight bytes, little-endian.</summary>
        public static double read_TYPE_DOUBLE(MemoryStream mem)
        {
            long bits = 0L;
            for (int i = 0; i < 8; i++)
            {
                bits |= (long)mem.ReadByte() << (8 * i);
            }
            return BitConverter.Int64BitsToDouble(bits);
        }

        public static Int64Parts read_TYPE_INT64(MemoryStream mem)
        {
            ulong value = readVarint(mem);
            Int64Parts parts = new Int64Parts();
            parts.LowWord = (uint)value;
            parts.high = (int)(value >> 32);
            return parts;
        }

        /// <summary>
        /// Decodes a length-prefixed message into msg and returns it. WriteText is not called, so a
        /// nested message keeps whatever qq it had.
        /// </summary>
        public static IMsg read_TYPE_MESSAGE(MemoryStream mem, IMsg msg)
        {
            int length = (int)read_TYPE_UINT32(mem);
            msg.WriteStream(mem, length);
            return msg;
        }

        /// <summary>
        /// Moves past the value of a field that the reader does not take, by its wire type: a
        /// varint, eight bytes, a byte length and that many bytes, or four bytes.
        /// </summary>
        public static void skipField(MemoryStream mem, int wireType)
        {
            if (wireType == (int)WireType.VARINT)
            {
                readVarint(mem);
            }
            else if (wireType == (int)WireType.FIXED_64_BIT)
            {
                mem.Seek(8, SeekOrigin.Current);
            }
            else if (wireType == (int)WireType.LENGTH_DELIMITED)
            {
                mem.Seek(read_TYPE_UINT32(mem), SeekOrigin.Current);
            }
            else if (wireType == (int)WireType.FIXED_32_BIT)
            {
                mem.Seek(4, SeekOrigin.Current);
            }
        }

        /// <summary>A byte length, then int32 varints up to it, each appended to list.</summary>
        public static void readPackedRepeatedINT32(MemoryStream mem, ArrayList list)
        {
            int length = (int)read_TYPE_UINT32(mem);
            long end = mem.Position + length;
            while (mem.Position < end)
            {
                list.Add(read_TYPE_INT32(mem));
            }
        }
    }
}
