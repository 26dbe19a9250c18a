using System.Collections;
using System.Text;
using net.zaltaro.common;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using App.Config;
using App.Strings.Titles;

namespace App.Web
{
    class HttpHelper
    {
        /// <summary>
        /// Fetches url and returns the raw bytes with any cookies. The result text is not filled
        /// here.
        /// </summary>
        public static HTTPResult DownloadPage(string url)
        {
            System.Net.WebClient wz = new System.Net.WebClient();
            byte[] array = wz.DownloadData(url);
            HTTPResult rs = new HTTPResult();
            // Each line of this header holds a name=value pair before its first ';'. For example
            // "a=1; x=y" stores a -> 1. A line with no '=' is skipped, and a repeated name keeps
            // its last value.
            string allCookies = wz.ResponseHeaders.Get(EmbeddedTitleDecoder.DecodeResourceTitle(356203218, 1628912590, 2082854850));
            if (allCookies != null && allCookies.Trim().Length > 0)
            {
                char[] spiltchars = { '\n' };
                string[] cookkes = allCookies.Split(spiltchars);
                for (int i = 0; i < cookkes.Length; i++)
                {
                    char[] splitssss = { ';' };
                    string[] sp = cookkes[i].Split(splitssss);
                    string[] pair = sp[0].Split('=');
                    if (pair.Length >= 2)
                        rs.allCookies[pair[0]] = pair[1];
                }
            }
            rs.b = array;
            return rs;
        }

        /// <summary>
        /// Posts formValues to url and sends the cookies in one header. The hashtable must map
        /// string names to string values, or the casts throw.
        /// </summary>
        public static HTTPResult PostForm(string url, System.Collections.Hashtable cookies, NameValueCollection formValues)
        {
            System.Net.WebClient wz = new System.Net.WebClient();

            if (cookies != null && cookies.Count > 0)
            {
                string cookiee = EmbeddedTitleDecoder.DecodeResourceTitle(1949671835, 1628912144, 2082854870);

                IEnumerator iee = cookies.Keys.GetEnumerator();
                while (iee.MoveNext())
                {
                    string key = (string)iee.Current;
                    string value = (string)cookies[key];
                    cookiee = cookiee + key + EmbeddedTitleDecoder.DecodeResourceTitle(1385586801, 1628912146, 2082854868) + value + EmbeddedTitleDecoder.DecodeResourceTitle(541799618, 1628912150, 2082854866);
                }
                // Every pair ends with a one-character terminator. The last one is cut so the
                // header does not end with it.
                cookiee = cookiee.Substring(0, cookiee.Length - 1);

                wz.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(522273894, 1628912134, 2082854854) + cookiee);
            }

            wz.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(73374125, 1628912250, 2082854850));
            wz.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(656343806, 1628912196, 2082854908));
            wz.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(1410239005, 1628912480, 2082854666));
            wz.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(843651957, 1628912464, 2082854854) + AppConfig.TitleText);
            wz.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(886350656, 1628912548, 2082854882));
            wz.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(830766770, 1628912514, 2082854856));

            // UploadValues rejects null, so a missing form becomes an empty one.
            if (formValues == null)
            {
                formValues = new System.Collections.Specialized.NameValueCollection();
            }

            byte[] array;
            array = wz.UploadValues(url, formValues);

            HTTPResult rs = new HTTPResult();
            string body = Encoding.UTF8.GetString(array);
            // Without this header the result holds the body and its bytes, with no cookies.
            string responseCookie = wz.ResponseHeaders.Get(EmbeddedTitleDecoder.DecodeResourceTitle(2085033263, 1628912630, 2082854850));
            if (responseCookie == null)
            {
                rs.b = array;
                rs.result = body;
                return rs;
            }
            char[] splittts = { ';' };
            string[] cookss = responseCookie.Split(splittts);
            for (int i = 0; i < cookss.Length; i++)
            {
                char[] zhengz = { '=' };
                // Only the text between the first and second '=' is kept, so "k=a=b" stores k ->
                // a. Pieces without '=' are skipped.
                string[] f1 = cookss[i].Split(zhengz);
                f1[0] = f1[0].Trim();
                // Names starting with any of the three decoded prefixes are dropped. A name with
                // the fourth prefix loses its first character.
                if (f1[0].Trim().Length > 0 && !f1[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1003275754, 1628912612, 2082854872)) && !f1[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(732408812, 1628912620, 2082854878)) && !f1[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1702316978, 1628912600, 2082854874)))
                {
                    if (f1[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1858550413, 1628912602, 2082854868)))
                    {
                        f1[0] = f1[0].Substring(1);
                    }
                    if (f1.Length >= 2)
                        rs.allCookies[f1[0]] = f1[1];
                }
            }
            rs.b = array;
            rs.result = body;
            return rs;
        }


        /// <summary>
        /// Sends a GET or POST with the given cookies. Returns body text, raw bytes and cookies
        /// taken from both the response cookie collection and the raw header.
        /// </summary>
        public static HTTPResult SendRequest(string apiUrl, string parameters, bool useHttp10, bool isPost, string referer, string origin, Hashtable cookies)
        {
            HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(apiUrl);
            httpWReq.ProtocolVersion = useHttp10 ? HttpVersion.Version10 : HttpVersion.Version11;
            httpWReq.Method = isPost ? EmbeddedTitleDecoder.DecodeResourceTitle(1326195290, 1628913388, 2082854878) : EmbeddedTitleDecoder.DecodeResourceTitle(402299892, 1628913380, 2082854864);
            httpWReq.Accept = EmbeddedTitleDecoder.DecodeResourceTitle(863073880, 1628911696, 2082854482);
            httpWReq.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(1917130728, 1628911802, 2082854908));
            if (referer != null)
            {
                httpWReq.Referer = referer;
            }
            if (isPost)
            {
                httpWReq.ContentType = EmbeddedTitleDecoder.DecodeResourceTitle(108428005, 1628911868, 2082854804);
            }
            // Redirect responses come back as they are, so their headers and cookies reach the
            // parsing below.
            httpWReq.AllowAutoRedirect = false;

            httpWReq.UserAgent = EmbeddedTitleDecoder.DecodeResourceTitle(994443558, 1628912034, 2082854672);
            // 30 seconds. This applies to GetRequestStream and GetResponse.
            httpWReq.Timeout = 30000;
            // The POST body goes out at once instead of waiting for a 100-Continue reply. The
            // setting sits on the shared ServicePoint, so it also holds for later requests to the
            // same host.
            httpWReq.ServicePoint.Expect100Continue = false;
            httpWReq.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(1628650719, 1628912000, 2082854856));
            if (cookies != null && cookies.Count > 0)
            {
                string cookieHeader = EmbeddedTitleDecoder.DecodeResourceTitle(1571103031, 1628912000, 2082854870);

                IEnumerator enumerator = cookies.Keys.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string key = (string)enumerator.Current;
                    string value = (string)cookies[key];
                    cookieHeader = cookieHeader + key + EmbeddedTitleDecoder.DecodeResourceTitle(1865041983, 1628912002, 2082854868) + value + EmbeddedTitleDecoder.DecodeResourceTitle(358543335, 1628912006, 2082854866);
                }
                // This terminator is two characters long. Only a trailing one is trimmed.
                if (cookieHeader.EndsWith(EmbeddedTitleDecoder.DecodeResourceTitle(75260278, 1628912010, 2082854866)))
                {
                    cookieHeader = cookieHeader.Substring(0, cookieHeader.Length - 2);
                }
                httpWReq.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(1700196122, 1628912124, 2082854852) + cookieHeader);
            }
            if (isPost)
            {
                Stream tStream = httpWReq.GetRequestStream();
                // parameters must be non-null when isPost is true. It is sent as UTF-8.
                byte[] bbf = Encoding.UTF8.GetBytes(parameters);
                tStream.Write(bbf, 0, bbf.Length);
                tStream.Close();
            }
            System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)httpWReq.GetResponse();
            Stream stream = response.GetResponseStream();
            MemoryStream mms = new MemoryStream();
            // One buffer of 20725760 bytes, about 19.8 MiB, is allocated per call. Reading stops
            // when Read returns 0.
            byte[] buff = new byte[20725760];
            while (true)
            {
                int count = stream.Read(buff, 0, buff.Length);
                if (count <= 0)
                {
                    break;
                }
                if (count > 0)
                {
                    mms.Write(buff, 0, count);
                }
            }
            stream.Close();
            response.Close();
            byte[] ee = mms.ToArray();
            HTTPResult rdd = new HTTPResult();
            rdd.result = System.Text.Encoding.UTF8.GetString(ee);
            rdd.b = ee;
            for (int i = 0; i < response.Cookies.Count; i++)
            {
                System.Net.Cookie cookieItem = response.Cookies[i];
                rdd.allCookies[cookieItem.Name] = cookieItem.Value;
            }
            // Any failure while parsing the raw header is swallowed. Cookies added before the
            // failure stay in the result. A piece without '=' is skipped, and a repeated name
            // keeps its last value.
            try
            {
                string sel = response.Headers[EmbeddedTitleDecoder.DecodeResourceTitle(1053359702, 1628912080, 2082854850)];
                if (sel != null)
                {
                    string[] selType = { EmbeddedTitleDecoder.DecodeResourceTitle(375515636, 1628912084, 2082854866) };
                    // Empty pieces are dropped. Names are compared in upper case, so the prefix
                    // filter ignores case.
                    string[] parts = sel.Split(selType, System.StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        char[] equalsSplit = { '=' };
                        string[] pair = parts[i].Split(equalsSplit);
                        pair[0] = pair[0].Trim();
                        if (pair.Length >= 2 && pair[0].Trim().Length > 0 && !pair[0].ToUpper().StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1119693936, 1628912066, 2082854872)) && !pair[0].ToUpper().StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1970558016, 1628912074, 2082854878)) && !pair[0].ToUpper().StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1576513774, 1628912182, 2082854874)))
                        {
                            if (pair[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(539888627, 1628912184, 2082854868)))
                            {
                                pair[0] = pair[0].Substring(1);
                            }
                            // The value is cut at the first occurrence of the decoded separator.
                            int separatorIndex = pair[1].IndexOf(EmbeddedTitleDecoder.DecodeResourceTitle(1819264721, 1628912186, 2082854868));
                            if (separatorIndex >= 0)
                            {
                                pair[1] = pair[1].Substring(0, separatorIndex);
                            }

                            string name = pair[0];
                            string value = EmbeddedTitleDecoder.DecodeResourceTitle(1057785293, 1628912186, 2082854870);
                            // One decoded name gets a fixed suffix appended to its value. All
                            // others keep the value as parsed.
                            if (name == EmbeddedTitleDecoder.DecodeResourceTitle(1475044934, 1628912172, 2082854852))
                            {
                                value = pair[1] + EmbeddedTitleDecoder.DecodeResourceTitle(795282181, 1628912144, 2082854866);
                            }
                            else
                            {
                                value = pair[1];
                            }
                            rdd.allCookies[name] = value;
                        }
                    }
                }
            }
            catch { }

            return rdd;
        }
    }
}
