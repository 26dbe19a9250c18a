// TEMPORARY SKELETON: replaced by the map-tool work.
using System;
namespace net.zaltaro.common
{
    internal static class JJMUtil
    {
        public static string DesEncrypt(string text) { throw new NotImplementedException(); }
        public static string DesDecrypt(string text) { throw new NotImplementedException(); }
    }
}
