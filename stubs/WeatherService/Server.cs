// Stand-in for the weather web service that the program reads, reached through the standard http_proxy setting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WeatherService
{
    // Answers plain GET requests (proxy form "GET http://host/path?query" or origin form
    // "GET /path?query") from the rows of a data table that is read anew for every request.
    public class Server
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        readonly string tablePath;
        TcpListener listener;
        volatile bool running;

        // port 0 picks a free port; Port holds the real one after Start().
        public Server(string tablePath, int port)
        {
            this.tablePath = tablePath;
            Port = port;
        }

        public int Port { get; private set; }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            running = false;
            if (listener != null) listener.Stop();
        }

        void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { if (running) continue; return; }
                ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
            }
        }

        void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    stream.ReadTimeout = 5000;
                    string head = ReadHead(stream);
                    string[] parts = head.Split(new[] { "\r\n" }, StringSplitOptions.None)[0].Split(' ');
                    Reply reply;
                    if (parts.Length < 3) reply = new Reply(400, "text/html; charset=utf-8", "<html><body>bad request</body></html>");
                    else if (parts[0] != "GET") reply = new Reply(405, "text/html; charset=utf-8", "<html><body>only GET</body></html>");
                    else
                    {
                        try { reply = Answer(parts[1]); }
                        catch (Exception e) { reply = new Reply(500, "text/html; charset=utf-8", "<html><body>" + Esc(e.Message) + "</body></html>"); }
                    }
                    string status = reply.Status == 200 ? "200 OK" : reply.Status == 404 ? "404 Not Found"
                        : reply.Status == 400 ? "400 Bad Request" : reply.Status == 405 ? "405 Method Not Allowed" : "500 Internal Server Error";
                    string header = "HTTP/1.1 " + status + "\r\nContent-Type: " + reply.Type + "\r\nContent-Length: "
                        + reply.Body.Length.ToString(Invariant) + "\r\nConnection: close\r\n\r\n";
                    byte[] headerBytes = Encoding.ASCII.GetBytes(header);
                    stream.Write(headerBytes, 0, headerBytes.Length);
                    stream.Write(reply.Body, 0, reply.Body.Length);
                    stream.Flush();
                }
            }
            catch (Exception) { }
        }

        // Reads the request line and headers, up to the blank line.
        static string ReadHead(NetworkStream stream)
        {
            StringBuilder sb = new StringBuilder();
            byte[] buf = new byte[1];
            while (sb.Length < 16384 && stream.Read(buf, 0, 1) == 1)
            {
                sb.Append((char)buf[0]);
                if (sb.Length >= 4 && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n") break;
                if (sb.Length >= 2 && sb.ToString(sb.Length - 2, 2) == "\n\n") break;
            }
            return sb.ToString();
        }

        class Reply
        {
            public int Status; public string Type; public byte[] Body;
            public Reply(int status, string type, byte[] body) { Status = status; Type = type; Body = body; }
            public Reply(int status, string type, string body) : this(status, type, Encoding.UTF8.GetBytes(body)) { }
        }

        static Reply NotFound(string path)
        {
            return new Reply(404, "text/html; charset=utf-8", "<html><body>not found: " + Esc(path) + "</body></html>");
        }

        Reply Answer(string target)
        {
            // Drop "http://host" of a proxy-style target; the host is not looked at.
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                int slash = target.IndexOf('/', 7);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            string path = target, query = "";
            int q = target.IndexOf('?');
            if (q >= 0) { path = target.Substring(0, q); query = target.Substring(q + 1); }

            Table table = Table.Load(tablePath);
            const string html = "text/html; charset=utf-8";

            if (path == "/forecastrss")
            {
                string[] row = table.Find(QueryValue(query, "p"));
                return row == null ? NotFound(target) : new Reply(200, "text/xml; charset=utf-8", Feed(row, table.Setting("tz") ?? "CST"));
            }
            if (path == "/version.txt")
            {
                string v = table.Setting("version");
                return v == null ? NotFound(path) : new Reply(200, "text/plain; charset=utf-8", v + "\r\n");
            }
            if (path == "/update.cab")
            {
                string cab = table.Setting("cab");
                return cab == null ? NotFound(path) : new Reply(200, "application/octet-stream", cab);
            }
            if (path == "/")
            {
                StringBuilder sb = new StringBuilder("<html><body><div id=\"yw-browse\"><h3>Browse for U.S. and International Forecasts</h3>");
                foreach (string continent in table.Distinct(4, null, null))
                    Link(sb, "/regional/" + Slug(continent) + ".html", continent);
                return new Reply(200, html, EndPage(sb));
            }
            if (path.StartsWith("/regional/") && path.EndsWith("/regional.html") && path.Length > 24)
            {
                string slug = path.Substring(10, path.Length - 10 - 14);
                string letter = null;
                int underscore = slug.LastIndexOf('_');
                if (underscore > 0 && underscore == slug.Length - 2) { letter = slug.Substring(underscore + 1); slug = slug.Substring(0, underscore); }
                string country = null;
                foreach (string c in table.Distinct(3, null, null)) if (Slug(c) == slug) country = c;
                if (country == null) return NotFound(path);
                List<string[]> cities = table.Listable(3, country);
                // Too many cities: the country page holds only the "A" cities, letter pages the rest.
                if (letter == null && cities.Count > table.PageSize) letter = "A";
                if (letter != null)
                    cities = cities.FindAll(r => r[1].StartsWith(letter, StringComparison.OrdinalIgnoreCase));
                // A page without any link would make the program's parser fail, so it is a 404.
                if (cities.Count == 0) return NotFound(path);
                StringBuilder sb = new StringBuilder("<html><body><div id=\"yw-regionalloc\">");
                foreach (string[] r in cities) Link(sb, "/forecast/" + r[0] + ".html", r[1]);
                return new Reply(200, html, EndPage(sb));
            }
            if (path.StartsWith("/regional/") && path.EndsWith(".html") && path.IndexOf('/', 10) < 0)
            {
                string slug = path.Substring(10, path.Length - 10 - 5);
                foreach (string continent in table.Distinct(4, null, null))
                {
                    if (Slug(continent) != slug) continue;
                    StringBuilder sb = new StringBuilder("<html><body><div id=\"yw-regionalloc\">");
                    foreach (string country in table.Distinct(3, 4, continent))
                        Link(sb, "/regional/" + Slug(country) + "/regional.html", country);
                    return new Reply(200, html, EndPage(sb));
                }
            }
            return NotFound(path);
        }

        static void Link(StringBuilder sb, string href, string name)
        {
            sb.Append("<a href=\"").Append(href).Append("\">").Append(Esc(name)).Append("</a>\n");
        }

        // The program's link parsers need another href= after the closing </div>.
        static string EndPage(StringBuilder sb)
        {
            return sb.Append("</div><p><a href=\"/\">Home</a></p></body></html>\n").ToString();
        }

        static string QueryValue(string query, string key)
        {
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq) == key) return Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            return null;
        }

        static string Slug(string name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name.ToLowerInvariant())
                sb.Append(char.IsLetterOrDigit(c) ? c : '-');
            return sb.ToString();
        }

        static string Esc(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        // The feed, in the element and attribute order the program's parsers depend on.
        static string Feed(string[] r, string tz)
        {
            DateTime now = DateTime.Now;
            int h12 = now.Hour % 12 == 0 ? 12 : now.Hour % 12;
            string when = now.ToString("ddd, d MMM yyyy ", Invariant) + h12.ToString(Invariant) + now.ToString(":mm", Invariant)
                + (now.Hour < 12 ? " am " : " pm ") + tz;
            StringBuilder sb = new StringBuilder();
            sb.Append("<rss>\n");
            sb.AppendFormat("<yweather:location city=\"{0}\" region=\"{1}\" country=\"{2}\"/>\n", Esc(r[1]), Esc(r[2]), Esc(r[3]));
            sb.Append("<yweather:units temperature=\"F\" distance=\"mi\" pressure=\"in\" speed=\"mph\"/>\n");
            sb.AppendFormat("<yweather:wind chill=\"{0}\" direction=\"{1}\" speed=\"{2}\"/>\n", r[10], r[11], r[12]);
            sb.AppendFormat("<yweather:atmosphere humidity=\"{0}\" visibility=\"{1}\" pressure=\"{2}\" rising=\"{3}\"/>\n", r[13], r[14], r[15], r[16]);
            sb.AppendFormat("<yweather:astronomy sunrise=\"{0}\" sunset=\"{1}\"/>\n", r[17], r[18]);
            sb.AppendFormat("<geo:lat>{0}</geo:lat><geo:long>{1}</geo:long>\n", r[5], r[6]);
            sb.AppendFormat("<yweather:condition text=\"{0}\" code=\"{1}\" temp=\"{2}\" date=\"{3}\"/>\n", Esc(r[9]), r[8], r[7], when);
            for (int i = 0; i < 5; i++)
            {
                string[] forecast = r[19 + i].Split(',');
                DateTime day = now.Date.AddDays(i);
                sb.AppendFormat("<yweather:forecast day=\"{0}\" date=\"{1}\" low=\"{2}\" high=\"{3}\" text=\"{4}\" code=\"{5}\"/>\n",
                    day.ToString("ddd", Invariant), day.ToString("d MMM yyyy", Invariant), forecast[0], forecast[1], Esc(forecast[3]), forecast[2]);
            }
            sb.Append("</rss>\n");
            return sb.ToString();
        }

        // The data table: "#" comment lines, "@name|value" settings, and one "|"-separated row per location.
        class Table
        {
            readonly List<string[]> rows = new List<string[]>();
            readonly Dictionary<string, string> settings = new Dictionary<string, string>();

            public static Table Load(string file)
            {
                Table table = new Table();
                foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line[0] == '#') continue;
                    int bar = line.IndexOf('|');
                    if (line[0] == '@' && bar > 0) { table.settings[line.Substring(1, bar - 1)] = line.Substring(bar + 1); continue; }
                    string[] fields = line.Split('|');
                    if (fields.Length < 24) throw new InvalidDataException("row needs 24 fields: " + line);
                    for (int i = 0; i < fields.Length; i++) fields[i] = fields[i].Trim();
                    table.rows.Add(fields);
                }
                return table;
            }

            public string Setting(string name)
            {
                string v;
                return settings.TryGetValue(name, out v) ? v : null;
            }

            public int PageSize
            {
                get { int n; return int.TryParse(Setting("pagesize"), NumberStyles.Integer, Invariant, out n) ? n : 4; }
            }

            public string[] Find(string code)
            {
                if (code == null) return null;
                return rows.Find(r => string.Equals(r[0], code, StringComparison.OrdinalIgnoreCase));
            }

            // Only rows with 8-character codes can be listed: the program takes 8 characters as the code.
            public List<string[]> Listable(int field, string value)
            {
                return rows.FindAll(r => r[0].Length == 8 && (value == null || r[field] == value));
            }

            // Distinct values of one field among listable rows, in table order, optionally filtered.
            public List<string> Distinct(int field, int? whereField, string whereValue)
            {
                List<string> list = new List<string>();
                foreach (string[] r in Listable(whereField ?? 0, whereField == null ? null : whereValue))
                    if (!list.Contains(r[field])) list.Add(r[field]);
                return list;
            }
        }
    }
}
