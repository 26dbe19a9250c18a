using System.Collections;

namespace App.Web
{
    /// <summary>What HttpHelper brings back: the cookies by name, the raw bytes and the text.</summary>
    class HTTPResult
    {
        public Hashtable allCookies = new Hashtable();
        public byte[] bytes;
        public string result;
    }
}
