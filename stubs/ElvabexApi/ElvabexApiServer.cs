// Stand-in for the ELVABEX REST service (the product's own back end, not available here).
// POST /Auth/login issues a bearer token for any non-blank credentials; every other request
// needs one of the issued tokens and is answered with <data folder>/<last path segment>.json.
// Run: mono ElvabexApi.exe <port> <data folder>
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ElvabexApi
{
    public class ElvabexApiServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly List<string> requests = new List<string>();

        public ElvabexApiServer(int port, string dataFolder)
        {
            this.dataFolder = dataFolder;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        /// <summary>
        /// One line a request: method, path with query, and a POST's body.
        /// </summary>
        public List<string> Requests
        {
            get { lock (requests) return new List<string>(requests); }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        public static void Main(string[] args)
        {
            new ElvabexApiServer(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("ELVABEX API stand-in on http://127.0.0.1:" + args[0] + "/, data from " + Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception e) { Console.WriteLine(e.Message); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string line = request.HttpMethod + " " + Uri.UnescapeDataString(request.RawUrl) + (request.HttpMethod == "POST" ? " " + body : "");
            Console.WriteLine(line);
            lock (requests) requests.Add(line);

            string path = request.Url.AbsolutePath;
            if (request.HttpMethod == "POST" && path.Equals("/Auth/login", StringComparison.OrdinalIgnoreCase))
            {
                JObject login = JObject.Parse(body);
                if (string.IsNullOrWhiteSpace((string)login["UserName"]) || string.IsNullOrWhiteSpace((string)login["Password"]))
                {
                    Reply(context, 401, "");
                    return;
                }
                string token = Guid.NewGuid().ToString();
                lock (tokens) tokens.Add(token);
                Reply(context, 200, new JObject { ["Token"] = token }.ToString());
                return;
            }

            string authorization = request.Headers["Authorization"] ?? "";
            bool known;
            lock (tokens) known = authorization.StartsWith("Bearer ") && tokens.Contains(authorization.Substring(7));
            if (!known)
            {
                Reply(context, 401, "");
                return;
            }

            string file = Path.Combine(dataFolder, path.Substring(path.LastIndexOf('/') + 1) + ".json");
            if (File.Exists(file))
                Reply(context, 200, File.ReadAllText(file));
            else
                Reply(context, 404, "");
        }

        private static void Reply(HttpListenerContext context, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
