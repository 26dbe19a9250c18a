using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace net.zaltaro.common
{
    /// <summary>
    /// The cipher of the map-layout files (.sla): DES over the UTF-8 text, with the file
    /// format's own key and IV, written out as base64 text.
    /// </summary>
    internal static class JJMUtil
    {
        private static readonly byte[] key = { 0x5A, 0x61, 0x4C, 0x74, 0x61, 0x52, 0x6F, 0x31 };
        private static readonly byte[] iv = { 0x4D, 0x61, 0x70, 0x54, 0x6F, 0x6F, 0x6C, 0x32 };

        public static string DesEncrypt(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform enc = des.CreateEncryptor(key, iv))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>Throws when text is not such a cipher (plain JSON is not base64).</summary>
        public static string DesDecrypt(string text)
        {
            byte[] cipher = Convert.FromBase64String(text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform dec = des.CreateDecryptor(key, iv))
            {
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
