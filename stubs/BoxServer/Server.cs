/*
 * Stand-in for the maker's box server and web sites, which cannot be had here. It speaks the box
 * protocol through SelveRel.BoxClient's own BMessage on 127.0.0.1, answers the requests of
 * ../../../shared/DESIGN.md from data.json beside it (users, games, versions, configs, game URLs,
 * prices, platforms), keeps what clients save while it runs, and serves its files/ folder over HTTP.
 * Sign-in is a plain stand-in: the users of data.json are accepted, everyone else is refused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using SelveRel.BoxClient;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace BoxServer
{
    public class Server
    {
        private readonly JObject data;
        private readonly string baseDir;
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private readonly List<Session> sessions = new List<Session>();
        /// <summary>Saved config JSON and cookie strings, keyed by game and config index.</summary>
        private readonly Dictionary<string, string> configs = new Dictionary<string, string>();
        private readonly Dictionary<string, string> cookies = new Dictionary<string, string>();

        public string HttpBase { get; private set; }

        public Server(string dataFile, string httpBase)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
            baseDir = Path.GetDirectoryName(Path.GetFullPath(dataFile));
            HttpBase = (httpBase ?? (string)data["HttpBase"]).TrimEnd('/');
        }

        public void Start(IEnumerable<int> ports, int httpPort)
        {
            foreach (int port in ports)
            {
                Listen(port, Serve);
            }
            Listen(httpPort, ServeHttp);
        }

        public void Stop()
        {
            lock (listeners)
            {
                listeners.ForEach(l => l.Stop());
            }
            lock (sessions)
            {
                sessions.ForEach(s => s.Tcp.Close());
            }
        }

        private void Listen(int port, Action<TcpClient> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            lock (listeners)
            {
                listeners.Add(listener);
            }
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient tcp = listener.AcceptTcpClient();
                        new Thread(() => serve(tcp)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        #region box protocol
        private class Session
        {
            public TcpClient Tcp;
            public NetworkStream Stream;
            public string ClientName = "server";
            public string User;
            public string Game;
        }

        private void Serve(TcpClient tcp)
        {
            Session s = new Session() { Tcp = tcp, Stream = tcp.GetStream() };
            lock (sessions)
            {
                sessions.Add(s);
            }
            try
            {
                MessagePackage p;
                while ((p = BMessage.ReadPackage(s.Stream)) != null)
                {
                    string json = BMessage.GetString(p.Data, p.Is7z);
                    Console.WriteLine("<- {0} {1} {2}", p.Code, p.ClientName, json);
                    try
                    {
                        Handle(s, p.Code, string.IsNullOrEmpty(json) ? null : JToken.Parse(json), p.Is7z);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("!! {0}: {1}", p.Code, ex.Message);
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (sessions)
            {
                sessions.Remove(s);
            }
            tcp.Close();
        }

        private void Handle(Session s, int code, JToken v, bool zip)
        {
            switch (code)
            {
                case 10000: // WelcomInfo
                    s.User = (string)v["UserName"];
                    break;
                case 10037:
                    s.ClientName = "C" + Guid.NewGuid().ToString("N").Substring(0, 12);
                    Reply(s, 20037, new ServiceRetData() { Message = HttpBase + "/qr.png", OtherData = s.ClientName }, zip);
                    break;
                case 90000:
                    lock (sessions)
                    {
                        Reply(s, 20000, new ServiceRetData() { OtherData = sessions.Count }, zip);
                    }
                    break;
                case 16002:
                    JObject user = FindUser((string)v["Name"]);
                    if (user == null || EncryptString.DESEncrypt((string)user["Password"], "<DES_KEY>") != (string)v["Password"])
                    {
                        Reply(s, 26002, new ServiceRetData() { Code = -1, Message = "用户名或密码错误！", DebugMessage = "login refused: " + v["Name"] }, zip);
                        break;
                    }
                    s.User = (string)user["UserName"];
                    Reply(s, 26002, Tables("UserInfo", UserRow(user)), zip);
                    break;
                case 16003:
                    JObject me = FindUser(s.User);
                    var games = Rows("Games").Where(g => me != null && me["Games"].Any(n => (string)n == (string)g["GameAssistName"]));
                    Reply(s, 26003, Tables("AssisInfo", games.Select(g => Row(g, "GameAssistName", "Path", "DownloadUrl")).ToArray()), zip);
                    break;
                case 10024:
                    JObject game = Rows("Games").FirstOrDefault(g => (string)g["GameAssistName"] == Pair(v, "GameAssistName"));
                    if (game != null)
                    {
                        Reply(s, 20024, Tables("VerInfo", new JObject { ["ID"] = game["VerID"], ["GameAssistName"] = game["GameAssistName"], ["Ver"] = game["Ver"] }), zip);
                    }
                    break;
                case 11006:
                    string gameName = (string)v["GameAssistName"];
                    var rows = Rows("Configs").Where(c => (string)c["User"] == (string)v["UserName"] && (string)c["Game"] == gameName)
                        .Select(c => JObject.Parse(ConfigFile(gameName, (string)c["Index"])))
                        .Select(c => Row(c, "Index", "Name", "Account", "Server", "UrlName", "FunctionVer"));
                    Reply(s, 21006, Tables("Config", rows.ToArray()), zip);
                    break;
                case 16004:
                    var platforms = Rows("Platforms").Where(g => (string)g["Game"] == Pair(v, "GameAssistName"));
                    Reply(s, 26004, Tables("GameUrl", platforms.Select(Url).ToArray()), zip);
                    break;
                case 19001:
                    s.User = (string)v["UserName"];
                    s.Game = (string)v["GameAssistName"];
                    ServiceRetData common = new ServiceRetData() { Data = new DataSet() };
                    common.Data.Tables.Add(Table("GameUrl", Rows("GameUrls").Where(g => (string)g["Game"] == s.Game).Select(Url).ToArray()));
                    common.Data.Tables.Add(Table("AssistPrice", Rows("Prices").Where(g => (string)g["Game"] == s.Game).Select(g => Row(g, "ID", "Name", "Price")).ToArray()));
                    Reply(s, 29001, common, zip);
                    string key = s.Game + "|" + v["ConfigID"];
                    string cs;
                    lock (configs)
                    {
                        cookies.TryGetValue(key, out cs);
                    }
                    Reply(s, 22017, Tables("ConfigInfo", new JObject { ["ConfigFile"] = ConfigFile(s.Game, (string)v["ConfigID"]), ["CS"] = cs ?? string.Empty }), zip);
                    Reply(s, 20016, new ServiceRetData(), zip);
                    break;
                case 10015:
                    JObject named = FindUser(Pair(v, "UserName"));
                    if (named != null)
                    {
                        Reply(s, 20015, Tables("UserInfo", UserRow(named)), zip);
                    }
                    break;
                case 10018:
                    lock (configs)
                    {
                        configs[(string)v["GameAssistName"] + "|" + v["ConfigID"]] = (string)v["ConfigFile"];
                    }
                    Reply(s, 20018, new ServiceRetData() { Message = "保存成功" }, zip);
                    break;
                case 10036:
                    lock (configs)
                    {
                        cookies[s.Game + "|" + v[0]] = (string)v[1];
                    }
                    break;
            }
        }

        private void Reply(Session s, int code, ServiceRetData ret, bool zip)
        {
            byte[] frame = BMessage.GetBytes(s.ClientName, code, ret, zip);
            lock (s)
            {
                s.Stream.Write(frame, 0, frame.Length);
            }
            Console.WriteLine("-> {0} Code={1}", code, ret.Code);
        }

        /// <summary>The stored config JSON of a game's config; the data file's entry until a client saves one.</summary>
        private string ConfigFile(string game, string index)
        {
            string key = game + "|" + index;
            lock (configs)
            {
                if (!configs.ContainsKey(key))
                {
                    JObject c = Rows("Configs").FirstOrDefault(n => (string)n["Game"] == game && (string)n["Index"] == index);
                    if (c == null)
                    {
                        return string.Empty;
                    }
                    c = (JObject)c.DeepClone();
                    c.Remove("User");
                    c.Remove("Game");
                    configs[key] = c.ToString(Newtonsoft.Json.Formatting.None);
                }
                return configs[key];
            }
        }

        private IEnumerable<JObject> Rows(string name)
        {
            return ((JArray)data[name] ?? new JArray()).Cast<JObject>();
        }

        private JObject FindUser(string name)
        {
            return Rows("Users").FirstOrDefault(u => (string)u["UserName"] == name);
        }

        private JObject UserRow(JObject user)
        {
            return Row(user, "UserName", "balance", "UserAgent", "WXOpenID");
        }

        private JObject Url(JObject entry)
        {
            JObject row = (JObject)entry.DeepClone();
            row.Remove("Game");
            return row;
        }

        private static JObject Row(JObject from, params string[] names)
        {
            JObject row = new JObject();
            foreach (string name in names)
            {
                row[name] = from[name];
            }
            return row;
        }

        private static string Pair(JToken pairs, string key)
        {
            JToken pair = pairs.FirstOrDefault(n => (string)n["Key"] == key);
            return pair == null ? null : (string)pair["Value"];
        }

        /// <summary>Replaces {http} in every string with the HTTP address of this stand-in.</summary>
        private JToken Expand(JToken token)
        {
            return JToken.Parse(token.ToString().Replace("{http}", HttpBase));
        }

        private DataTable Table(string name, params JObject[] rows)
        {
            DataTable table = Expand(new JArray(rows)).ToObject<DataTable>();
            table.TableName = name;
            return table;
        }

        private ServiceRetData Tables(string name, params JObject[] rows)
        {
            ServiceRetData ret = new ServiceRetData() { Data = new DataSet() };
            ret.Data.Tables.Add(Table(name, rows));
            return ret;
        }
        #endregion

        #region HTTP
        /// <summary>GET of a file under files/, or of a zip made on request from a folder that data.json's Zips names.</summary>
        private void ServeHttp(TcpClient tcp)
        {
            using (tcp)
            using (NetworkStream stream = tcp.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string request = reader.ReadLine() ?? string.Empty;
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                string[] parts = request.Split(' ');
                string path = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Split('?')[0]).TrimStart('/') : string.Empty;
                byte[] body = null;
                string file = Path.GetFullPath(Path.Combine(baseDir, "files", path));
                JToken zipFrom = data["Zips"] == null ? null : data["Zips"][path];
                if (zipFrom != null)
                {
                    body = Zip(Path.Combine(baseDir, (string)zipFrom));
                }
                else if (file.StartsWith(Path.Combine(baseDir, "files")) && File.Exists(file))
                {
                    body = File.ReadAllBytes(file);
                }
                Console.WriteLine("HTTP {0} {1}", request, body == null ? 404 : 200);
                string head = body == null
                    ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
                    : "HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                if (body != null)
                {
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        private static byte[] Zip(string folder)
        {
            string file = Path.GetTempFileName();
            File.Delete(file);
            ZipFile.CreateFromDirectory(folder, file);
            byte[] bytes = File.ReadAllBytes(file);
            File.Delete(file);
            return bytes;
        }
        #endregion
    }
}
