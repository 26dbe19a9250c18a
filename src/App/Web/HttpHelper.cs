/*
 * Wraps three ways of making an HTTP call and returns each response as an HTTPResult holding the
 * raw bytes, the UTF-8 text for the two request methods, and a table of cookie names to values.
 * DownloadPage fetches a URL with WebClient.DownloadData. PostForm sends form values with a fixed
 * set of headers. SendRequest builds an HttpWebRequest by hand, choosing the method, protocol
 * version, referer and cookies. Header names, separators and skipped cookie prefixes all come from
 * EmbeddedTitleDecoder.DecodeResourceTitle, and the returned cookie table has the same Hashtable
 * shape that PostForm and SendRequest take as input.
 */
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
        /// Downloads url in full, then reads cookies from one response header. The result carries
        /// bytes and cookies but leaves result unset.
        /// </summary>
        public static HTTPResult DownloadPage(string url)
        {
            System.Net.WebClient client = new System.Net.WebClient();
            byte[] array = client.DownloadData(url);
            HTTPResult rs = new HTTPResult();
            // Each line of this header holds a name=value pair before its first ';'. For example
            // "a=1; x=y" stores a -> 1. A line with no '=' is skipped, and a repeated name keeps
            // its last value.
            string header = client.ResponseHeaders.Get(EmbeddedTitleDecoder.DecodeResourceTitle(356203218, 1628912590, 2082854850));
            if (header != null && header.Trim().Length > 0)
            {
                string[] lines = header.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    // Only the part before the first ';' of a line is used, and a value that holds
                    // '=' is cut at it: "a=b=c; x" stores a -> b.
                    string[] sp = lines[i].Split(';');
                    string[] pair = sp[0].Split('=');
                    if (pair.Length >= 2)
                        rs.allCookies[pair[0]] = pair[1];
                }
            }
            rs.bytes = array;
            return rs;
        }

        /// <summary>
        /// Posts formValues to url and returns the body text, the bytes and the cookies. A
        /// non-empty cookies Hashtable becomes one request header made of a decoded prefix followed
        /// by key, separator, value and separator for each pair.
        /// </summary>
        public static HTTPResult PostForm(string url, System.Collections.Hashtable cookies, NameValueCollection formValues)
        {
            System.Net.WebClient client = new System.Net.WebClient();

            if (cookies != null && cookies.Count > 0)
            {
                string cookieHeader = EmbeddedTitleDecoder.DecodeResourceTitle(1949671835, 1628912144, 2082854870);

                IEnumerator enumerator = cookies.Keys.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string key = (string)enumerator.Current;
                    string value = (string)cookies[key];
                    cookieHeader = cookieHeader + key + EmbeddedTitleDecoder.DecodeResourceTitle(1385586801, 1628912146, 2082854868) + value + EmbeddedTitleDecoder.DecodeResourceTitle(541799618, 1628912150, 2082854866);
                }
                // Cuts exactly one character off the end, taken from the separator after the last
                // pair.
                cookieHeader = cookieHeader.Substring(0, cookieHeader.Length - 1);

                client.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(522273894, 1628912134, 2082854854) + cookieHeader);
            }

            // Fixed request headers, each one a full decoded string. The fourth header appends
            // AppConfig.TitleText after its decoded part.
            client.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(73374125, 1628912250, 2082854850));
            client.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(656343806, 1628912196, 2082854908));
            client.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(1410239005, 1628912480, 2082854666));
            client.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(843651957, 1628912464, 2082854854) + AppConfig.TitleText);
            client.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(886350656, 1628912548, 2082854882));
            client.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(830766770, 1628912514, 2082854856));

            // A null form is replaced by an empty collection, so UploadValues still receives a
            // collection to post.
            if (formValues == null)
            {
                formValues = new System.Collections.Specialized.NameValueCollection();
            }

            byte[] array = client.UploadValues(url, formValues);

            HTTPResult rs = new HTTPResult();
            string body = Encoding.UTF8.GetString(array);
            // Without this header the result holds the body and its bytes, with no cookies.
            string responseCookie = client.ResponseHeaders.Get(EmbeddedTitleDecoder.DecodeResourceTitle(2085033263, 1628912630, 2082854850));
            if (responseCookie == null)
            {
                rs.bytes = array;
                rs.result = body;
                return rs;
            }
            // The cookie header is split on ';' and then on '='. Each name is trimmed, and names
            // that are empty or start with any of three decoded prefixes are dropped. A name with
            // a fourth prefix loses its first character, and a piece without '=' is skipped.
            // "a=b=c" stores a -> b.
            string[] pieces = responseCookie.Split(';');
            for (int i = 0; i < pieces.Length; i++)
            {
                string[] pair = pieces[i].Split('=');
                pair[0] = pair[0].Trim();
                if (pair[0].Trim().Length > 0 && !pair[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1003275754, 1628912612, 2082854872)) && !pair[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(732408812, 1628912620, 2082854878)) && !pair[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1702316978, 1628912600, 2082854874)))
                {
                    if (pair[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1858550413, 1628912602, 2082854868)))
                    {
                        pair[0] = pair[0].Substring(1);
                    }
                    if (pair.Length >= 2)
                        rs.allCookies[pair[0]] = pair[1];
                }
            }
            rs.bytes = array;
            rs.result = body;
            return rs;
        }


        /// <summary>
        /// Sends one request and waits for the full response. isPost chooses between two decoded
        /// method names, and only when it is true sets a content type and writes parameters as
        /// UTF-8. useHttp10 picks HTTP 1.0 over 1.1, and referer is set only when it is not null.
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
            // Redirects are not followed, so a redirect response and its cookies come back to the
            // caller as they are.
            httpWReq.AllowAutoRedirect = false;

            httpWReq.UserAgent = EmbeddedTitleDecoder.DecodeResourceTitle(994443558, 1628912034, 2082854672);
            // 30000 ms gives the request a 30-second limit.
            httpWReq.Timeout = 30000;
            // Turning off Expect100Continue makes a POST send its body at once instead of waiting
            // for a 100 Continue reply.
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
                // Removes the two-character separator left after the last pair, and only when the
                // header ends with it.
                if (cookieHeader.EndsWith(EmbeddedTitleDecoder.DecodeResourceTitle(75260278, 1628912010, 2082854866)))
                {
                    cookieHeader = cookieHeader.Substring(0, cookieHeader.Length - 2);
                }
                httpWReq.Headers.Add(EmbeddedTitleDecoder.DecodeResourceTitle(1700196122, 1628912124, 2082854852) + cookieHeader);
            }
            if (isPost)
            {
                // The body is written and its stream closed before GetResponse, which then
                // completes the request.
                Stream requestStream = httpWReq.GetRequestStream();
                byte[] body = Encoding.UTF8.GetBytes(parameters);
                requestStream.Write(body, 0, body.Length);
                requestStream.Close();
            }
            System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)httpWReq.GetResponse();
            Stream stream = response.GetResponseStream();
            MemoryStream received = new MemoryStream();
            // Chunks are read into this buffer and copied into received until Read returns 0, so
            // the whole body is held in memory before it is decoded.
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
                    received.Write(buff, 0, count);
                }
            }
            stream.Close();
            response.Close();
            byte[] bytes = received.ToArray();
            HTTPResult rs = new HTTPResult();
            rs.result = System.Text.Encoding.UTF8.GetString(bytes);
            rs.bytes = bytes;
            // Cookies parsed by the framework go in first, and the raw-header parse below
            // overwrites any entry with the same name.
            for (int i = 0; i < response.Cookies.Count; i++)
            {
                System.Net.Cookie cookieItem = response.Cookies[i];
                rs.allCookies[cookieItem.Name] = cookieItem.Value;
            }
            // Any failure while parsing the raw header is swallowed. Cookies added before the
            // failure stay in the result. A piece without '=' is skipped, and a repeated name
            // keeps its last value.
            try
            {
                string header = response.Headers[EmbeddedTitleDecoder.DecodeResourceTitle(1053359702, 1628912080, 2082854850)];
                if (header != null)
                {
                    string[] separator = { EmbeddedTitleDecoder.DecodeResourceTitle(375515636, 1628912084, 2082854866) };
                    // RemoveEmptyEntries drops the empty pieces left between repeated separators.
                    string[] parts = header.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        string[] pair = parts[i].Split('=');
                        pair[0] = pair[0].Trim();
                        // These prefix checks run on the upper-cased name, while the prefix checks
                        // in PostForm compare the name as it is.
                        if (pair.Length >= 2 && pair[0].Trim().Length > 0 && !pair[0].ToUpper().StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1119693936, 1628912066, 2082854872)) && !pair[0].ToUpper().StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1970558016, 1628912074, 2082854878)) && !pair[0].ToUpper().StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(1576513774, 1628912182, 2082854874)))
                        {
                            if (pair[0].StartsWith(EmbeddedTitleDecoder.DecodeResourceTitle(539888627, 1628912184, 2082854868)))
                            {
                                pair[0] = pair[0].Substring(1);
                            }
                            // A value is cut at the first occurrence of a decoded separator, and
                            // everything after it is dropped.
                            int separatorIndex = pair[1].IndexOf(EmbeddedTitleDecoder.DecodeResourceTitle(1819264721, 1628912186, 2082854868));
                            if (separatorIndex >= 0)
                            {
                                pair[1] = pair[1].Substring(0, separatorIndex);
                            }

                            string name = pair[0];
                            string value = EmbeddedTitleDecoder.DecodeResourceTitle(1057785293, 1628912186, 2082854870);
                            // One exact name gets a decoded suffix appended to its value, and
                            // every other name keeps the value as cut.
                            if (name == EmbeddedTitleDecoder.DecodeResourceTitle(1475044934, 1628912172, 2082854852))
                            {
                                value = pair[1] + EmbeddedTitleDecoder.DecodeResourceTitle(795282181, 1628912144, 2082854866);
                            }
                            else
                            {
                                value = pair[1];
                            }
                            rs.allCookies[name] = value;
                        }
                    }
                }
            }
            catch { }

            return rs;
        }
    }
}
