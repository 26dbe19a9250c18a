using System;
using net.zaltaro.common;
using Xunit;

namespace GameClient2.Tests
{
    public class MapToolTests
    {
        [Fact]
        public void DesPairRoundTripsAndRejectsPlainJson()
        {
            string json = "{\"title\":\"关卡\",\"mapId\":0}";
            string cipher = JJMUtil.DesEncrypt(json);
            Assert.NotEqual(json, cipher);
            Assert.Equal(cipher, Convert.ToBase64String(Convert.FromBase64String(cipher)));
            Assert.Equal(0, Convert.FromBase64String(cipher).Length % 8);
            Assert.Equal(json, JJMUtil.DesDecrypt(cipher));
            Assert.ThrowsAny<Exception>(() => JJMUtil.DesDecrypt(json));
            Assert.ThrowsAny<Exception>(() => JJMUtil.DesDecrypt(Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 })));
        }
    }
}
