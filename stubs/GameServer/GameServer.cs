// A stand-in for the game's server, which is not rebuilt: a small HttpListener program on
// 127.0.0.1 that keeps each account in memory (a new one starts with the shop of seed.txt
// beside the program) and answers GameClient2's requests in the framing described in
// ConnectionManager.
// Run: mono GameServer.exe PORT
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace GameServer
{
    /// <summary>
    /// A request is GET /&lt;request class&gt;?qq=&lt;account&gt;&amp;body=&lt;base64 of its fields&gt;;
    /// the reply body is zero or more replies (see Fields.Reply). POST /upload (form fields qq,
    /// name, content) keeps a map layout and answers "kept N bytes" as plain text.
    /// </summary>
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Hashtable accounts = new Hashtable();
        private readonly string seedFile;
        private Thread thread;

        public Server(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            seedFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.txt");
        }

        public static void Main(string[] args)
        {
            Server server = new Server(int.Parse(args[0]));
            server.Start();
            Console.WriteLine("Stand-in game server on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
            thread.Join();
        }

        /// <summary>The heartbeats this account has sent so far.</summary>
        public int Heartbeats(string qq)
        {
            lock (accounts)
            {
                Account account = (Account)accounts[qq];
                return account == null ? 0 : account.Heartbeats;
            }
        }

        /// <summary>The layout this account uploaded under this name, or null.</summary>
        public string Upload(string qq, string name)
        {
            lock (accounts)
            {
                Account account = (Account)accounts[qq];
                return account == null ? null : (string)account.Uploads[name];
            }
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    byte[] reply;
                    lock (accounts)
                    {
                        reply = Answer(context.Request);
                    }
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(context.Request.Url + ": " + ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private byte[] Answer(HttpListenerRequest request)
        {
            string name = request.Url.AbsolutePath.Trim('/');
            if (name == "upload")
            {
                NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd(), Encoding.UTF8);
                Find(form["qq"]).Uploads[form["name"]] = form["content"];
                Console.WriteLine(form["qq"] + " upload " + form["name"]);
                return Encoding.UTF8.GetBytes("kept " + Encoding.UTF8.GetByteCount(form["content"]) + " bytes");
            }
            Account account = Find(request.QueryString["qq"]);
            Hashtable body = Fields.Read(Convert.FromBase64String(request.QueryString["body"] ?? ""));
            Fields replies = new Fields();
            switch (name)
            {
                case "MceInit":
                    replies.Reply("MsePlayerInfo", account.PlayerInfo());
                    replies.Reply("MseBagInfo", account.BagInfo());
                    replies.Reply("MseSpecialGuest", account.SpecialGuests());
                    replies.Reply("MseActivetyGuest", account.ActiveGuests());
                    break;
                case "MceMapDetail":
                    // The current map comes last, so it is the one the client keeps as its map.
                    for (int i = 1; i <= account.Maps.Count; i++)
                    {
                        replies.Reply("MseMapInfo", account.MapInfo((account.Current + i) % account.Maps.Count));
                    }
                    break;
                case "MceSelectMap":
                    // Field 2 is the map's index plus one.
                    int index = body.Contains(2) ? (int)(long)body[2] - 1 : -1;
                    if (index >= 0 && index < account.Maps.Count)
                    {
                        account.Current = index;
                    }
                    replies.Reply("MseMapInfo", account.MapInfo(account.Current));
                    break;
                case "MceHeartbeat":
                    account.Heartbeats++;
                    replies.Reply("MsePlayerInfo", account.PlayerInfo());
                    break;
            }
            Console.WriteLine(account.Qq + " " + name + (name == "MceHeartbeat" ? " #" + account.Heartbeats : ""));
            return replies.ToArray();
        }

        private Account Find(string qq)
        {
            Account account = (Account)accounts[qq];
            if (account == null)
            {
                account = new Account(qq, File.ReadAllLines(seedFile));
                accounts[qq] = account;
            }
            return account;
        }
    }

    /// <summary>One account's shop, as seed.txt describes a new one.</summary>
    internal class Account
    {
        public string Qq;
        public int Level;
        public int Money;
        public int Current;
        public int Heartbeats;
        /// <summary>Each map's items: ArrayLists of int[] { propid, x, y, direction }.</summary>
        public ArrayList Maps = new ArrayList();
        /// <summary>int[] { goods id, count }.</summary>
        public ArrayList Bag = new ArrayList();
        /// <summary>int[] { map, star, style, state }.</summary>
        public ArrayList Special = new ArrayList();
        /// <summary>int[] { guest id, state }.</summary>
        public ArrayList Guests = new ArrayList();
        /// <summary>Uploaded layouts: name -> content.</summary>
        public Hashtable Uploads = new Hashtable();

        public Account(string qq, string[] seed)
        {
            Qq = qq;
            foreach (string line in seed)
            {
                string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                int[] values = new int[words.Length - 1];
                for (int i = 1; i < words.Length; i++)
                {
                    values[i - 1] = int.Parse(words[i]);
                }
                switch (words[0])
                {
                    case "level": Level = values[0]; break;
                    case "money": Money = values[0]; break;
                    case "map": Maps.Add(new ArrayList()); break;
                    case "item": ((ArrayList)Maps[Maps.Count - 1]).Add(values); break;
                    case "bag": Bag.Add(values); break;
                    case "special": Special.Add(values); break;
                    case "guest": Guests.Add(values); break;
                }
            }
        }

        /// <summary>MsePlayerInfo: 1 name, 2 level, 4 money, 15 map count.</summary>
        public Fields PlayerInfo()
        {
            return new Fields().Text(1, Qq).Number(2, Level).Number(4, Money).Number(15, Maps.Count);
        }

        /// <summary>MseMapInfo: 1 map id, 4 items (ItemOnMap), 7 map index; the id is the index.</summary>
        public Fields MapInfo(int index)
        {
            Fields map = new Fields().Number(1, index).Number(7, index);
            ArrayList items = (ArrayList)Maps[index];
            for (int i = 0; i < items.Count; i++)
            {
                int[] item = (int[])items[i];
                // ItemOnMap: 1 id, 2 propid, 3 x, 4 y, 5 direction.
                map.Message(4, new Fields().Text(1, index + "-" + i).Number(2, item[0]).Number(3, item[1]).Number(4, item[2]).Number(5, item[3]));
            }
            return map;
        }

        /// <summary>MseBagInfo: 1 goods (BagItem: 1 type id, 2 count).</summary>
        public Fields BagInfo()
        {
            Fields bag = new Fields();
            foreach (int[] goods in Bag)
            {
                bag.Message(1, new Fields().Number(1, goods[0]).Number(2, goods[1]));
            }
            return bag;
        }

        /// <summary>MseSpecialGuest: 5 guests (SpecialGuestInfo: 1 star, 2 style, 3 map, 4 state).</summary>
        public Fields SpecialGuests()
        {
            Fields guests = new Fields();
            foreach (int[] guest in Special)
            {
                guests.Message(5, new Fields().Number(1, guest[1]).Number(2, guest[2]).Number(3, guest[0]).Number(4, guest[3]));
            }
            return guests;
        }

        /// <summary>MseActivetyGuest: 1 guest id and 2 its state, once per guest.</summary>
        public Fields ActiveGuests()
        {
            Fields guests = new Fields();
            foreach (int[] guest in Guests)
            {
                guests.Number(1, guest[0]).Number(2, guest[1]);
            }
            return guests;
        }
    }
}
