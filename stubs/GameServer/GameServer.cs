// Stand-in for the game's own servers (the session server, the config storage service and the sheet host): one HTTP server
// on 127.0.0.1 that answers each path with a file kept under SERVER_DATA_DIR/gameserver; the session answer gets the current date.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer {
    public static class LocalGameServer {
        static HttpListener listener;

        public static string Url { get; private set; }

        /// <summary>The folder the server answers from.</summary>
        public static string Root {
            get {
                string dir = Environment.GetEnvironmentVariable("SERVER_DATA_DIR")
                    ?? Path.Combine(Path.GetDirectoryName(UnityEngine.Application.persistentDataPath), "server-data");
                dir = Path.Combine(Path.GetFullPath(dir), "gameserver");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>Starts the server on a free port of 127.0.0.1 (once) and returns its address.</summary>
        public static string Start() {
            if (listener != null) return Url;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return Url;
        }

        /// <summary>Copies a shipped document to the server's folder unless the server already holds one there.</summary>
        public static void Seed(string path, string sourceFile) {
            string file = FileFor(path);
            if (File.Exists(file) || !File.Exists(sourceFile)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Copy(sourceFile, file);
        }

        static string FileFor(string path) {
            string relative = path.Trim('/');
            if (relative == "services/index.php") relative = "session";
            return Path.Combine(Root, relative.Replace('/', Path.DirectorySeparatorChar) + ".json");
        }

        static void Serve() {
            while (listener.IsListening) {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch { return; }
                try { Answer(context); } catch (Exception e) { Console.WriteLine("[GameServer] " + e.Message); }
            }
        }

        static void Answer(HttpListenerContext context) {
            string path = context.Request.Url.AbsolutePath;
            string file = FileFor(path);
            byte[] body;
            if (path.Contains("..") || !File.Exists(file)) {
                context.Response.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("not found");
            }
            else {
                string text = File.ReadAllText(file);
                if (path.Trim('/') == "services/index.php") {
                    JsonObject session = JsonNode.Parse(text).AsObject();
                    session["date"] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                    text = session.ToJsonString();
                }
                body = Encoding.UTF8.GetBytes(text);
                context.Response.ContentType = "application/json";
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
