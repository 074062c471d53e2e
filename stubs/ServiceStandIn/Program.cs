// Stand-in for the remote shortening services api.bit.ly, is.gd and tinyurl.com, which can't be
// reached here. It listens on 127.0.0.1 only, at the port given as its argument, and is reached as
// the HTTP proxy (http_proxy=http://127.0.0.1:PORT): the request line holds the whole address, so
// it answers by the request's host. It keeps one map from long address to short code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace ServiceStandIn
{
    static class Program
    {
        /// <summary>
        /// The codes live only in this process's memory, so a restart forgets every mapping and
        /// hands out the same codes again for other addresses, whereas the real services keep their
        /// short links.
        /// </summary>
        private static readonly Dictionary<string, string> _codes = new Dictionary<string, string>();

        static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Service stand-in listening on 127.0.0.1:{0}", args[0]);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads one GET request and writes the answer of the service its host names.
        /// </summary>
        private static void Serve(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
            string host = null;
            string line;
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                    host = line.Substring(5).Trim();
            }

            Uri address;
            int status = 404;
            string contentType = "text/plain";
            string body = "Not found";
            if (requestLine.Length == 3 && Uri.TryCreate(requestLine[1].StartsWith("/") ? "http://" + host + requestLine[1] : requestLine[1], UriKind.Absolute, out address))
            {
                Dictionary<string, string> query = ParseQuery(address.Query);
                string endpoint = address.Host + address.AbsolutePath;
                if (endpoint == "api.bit.ly/shorten")
                {
                    status = 200;
                    contentType = "text/xml";
                    body = Bitly(query);
                }
                else if (endpoint == "is.gd/api.php")
                {
                    string longUrl = Get(query, "longurl");
                    status = 200;
                    body = IsWebAddress(longUrl) ? "http://is.gd/" + CodeFor(longUrl) : "Error: Please enter a valid URL to shorten";
                }
                else if (endpoint == "tinyurl.com/api-create.php")
                {
                    string longUrl = Get(query, "url");
                    status = IsWebAddress(longUrl) ? 200 : 400;
                    body = status == 200 ? "http://tinyurl.com/" + CodeFor(longUrl) : "Error";
                }
            }

            // Mono's client reads Proxy-Connection from a proxy's reply, so both say close.
            byte[] content = Encoding.UTF8.GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes(string.Format(
                "HTTP/1.1 {0} {1}\r\nContent-Type: {2}; charset=utf-8\r\nContent-Length: {3}\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n",
                status, status == 200 ? "OK" : status == 400 ? "Bad Request" : "Not Found", contentType, content.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }

        /// <summary>
        /// The bit.ly v2 XML reply: the short link, or a non-zero errorCode with its message.
        /// </summary>
        private static string Bitly(Dictionary<string, string> query)
        {
            string longUrl = Get(query, "longUrl");
            string error = null;
            if (Get(query, "login") == "" || Get(query, "apiKey") == "")
                error = "MISSING_ARG_LOGIN_OR_APIKEY";
            else if (!IsWebAddress(longUrl))
                error = "INVALID_URI";

            XElement results = new XElement("results");
            if (error == null)
                results.Add(new XElement("nodeKeyVal",
                    new XElement("nodeKey", longUrl),
                    new XElement("shortUrl", "http://bit.ly/" + CodeFor(longUrl))));
            return new XElement("bitly",
                new XElement("errorCode", error == null ? 0 : 500),
                new XElement("errorMessage", error ?? ""),
                results).ToString();
        }

        private static bool IsWebAddress(string text)
        {
            Uri uri;
            return Uri.TryCreate(text, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// The same long address keeps its code; a new one gets the next code.
        /// </summary>
        private static string CodeFor(string longUrl)
        {
            string code;
            if (!_codes.TryGetValue(longUrl, out code))
            {
                const string digits = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
                StringBuilder builder = new StringBuilder();
                for (int number = 100000 + _codes.Count; number > 0; number /= digits.Length)
                    builder.Insert(0, digits[number % digits.Length]);
                code = builder.ToString();
                _codes.Add(longUrl, code);
            }
            return code;
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                values[Uri.UnescapeDataString(parts[0])] = parts.Length == 2 ? Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : "";
            }
            return values;
        }

        private static string Get(Dictionary<string, string> query, string name)
        {
            string value;
            return query.TryGetValue(name, out value) ? value : "";
        }
    }
}
