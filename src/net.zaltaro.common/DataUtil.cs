using System;

namespace net.zaltaro.common
{
    internal static class DataUtil
    {
        /// <summary>The four bytes of value, low byte first.</summary>
        public static byte[] int2Byte(int value)
        {
            return BitConverter.GetBytes(value);
        }

        public static int byte2Int(byte[] bytes)
        {
            return BitConverter.ToInt32(bytes, 0);
        }
    }
}
