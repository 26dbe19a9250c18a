using System;
using System.IO;
using System.Threading;
using App.Config;
using App.Web;
using Diagnostics2;
using net.zaltaro.game.logic.msg;

namespace App.Net.Transport
{
    /// <summary>
    /// Sends requests to the game server and stores its replies in the account's state. A request
    /// is a GET of &lt;ServerUrl&gt;&lt;request class&gt;?qq=&lt;account&gt;&amp;body=&lt;base64 of
    /// its WriteMemory bytes&gt;. The reply body holds zero or more replies, each the reply class
    /// name as a string, then a varint length and that many bytes of the reply's fields.
    /// </summary>
    internal static class ConnectionManager
    {
        /// <summary>
        /// With wait the replies are stored when this returns and a failure throws; without it the
        /// exchange runs on a background thread of its own (under Mono a thread-pool thread that
        /// waits on the server starves the pool) and a failure goes to the account's log.
        /// </summary>
        public static void SendMessage(string qq, IMsg msg, bool wait)
        {
            msg.WriteText(qq);
            MyMemoryStream body = new MyMemoryStream();
            msg.WriteMemory(body);
            string url = AppConfig.ServerUrl + msg.GetType().Name + "?qq=" + Uri.EscapeDataString(qq)
                + "&body=" + Uri.EscapeDataString(Convert.ToBase64String(body.ToArray()));
            if (wait)
            {
                Exchange(qq, url);
                return;
            }
            new Thread(delegate()
            {
                try
                {
                    Exchange(qq, url);
                }
                catch (Exception ex)
                {
                    Logger.WriteLog(qq, msg.GetType().Name + " 失败：" + ex.Message);
                }
            }) { IsBackground = true }.Start();
        }

        private static void Exchange(string qq, string url)
        {
            MemoryStream replies = new MemoryStream(HttpHelper.DownloadPage(url).bytes);
            while (replies.Position < replies.Length)
            {
                string name = ReadUtils.read_TYPE_STRING(replies);
                int length = (int)ReadUtils.read_TYPE_UINT32(replies);
                long end = replies.Position + length;
                IMsg reply = (IMsg)Activator.CreateInstance(typeof(IMsg).Assembly.GetType("net.zaltaro.game.logic.msg." + name, true));
                reply.WriteText(qq);
                reply.WriteStream(replies, length);
                replies.Position = end;
            }
        }
    }
}
