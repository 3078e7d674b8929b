// Stand-in for SoaScapeWeb, the web server on which the SoaScape administrator publishes the
// SoaBrowser database for download (client side: SoaScapeLib.DbComparator). It serves one folder
// on 127.0.0.1:
//   GET /api/PublishedDb            {"Name", "LastSaveTimeDate", "VirtualDir"} of the published
//                                   database (the newest *.json file of the folder, or the one
//                                   named on the command line), the date read from its Housekeeping
//   GET /PublishedDB/<file>         a file of the folder
// Usage: SoaScapeWeb <port> <folder> [database file name]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace SoaScapeWeb {
    public class Server {
        public const string VirtualDir = "PublishedDB";
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_folder;
        private readonly string m_dbName;

        public Server(int port, string folder, string dbName = null) {
            m_folder = Path.GetFullPath(folder);
            m_dbName = dbName;
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args) {
            if (args.Length < 2 || !int.TryParse(args[0], out var port)) {
                Console.Error.WriteLine("Usage: SoaScapeWeb <port> <folder> [database file name]");
                Environment.Exit(2);
                return;
            }
            new Server(port, args[1], args.Length > 2 ? args[2] : null).Start();
            Console.WriteLine("SoaScapeWeb stand-in: http://127.0.0.1:" + port + "/api serving " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start() {
            m_listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        public void Stop() {
            m_listener.Close();
        }

        private void serve() {
            while (m_listener.IsListening) {
                HttpListenerContext context;
                try {
                    context = m_listener.GetContext();
                } catch (Exception) {
                    return; // stopped
                }
                try {
                    answer(context);
                } catch (Exception ex) {
                    Console.Error.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                } finally {
                    context.Response.Close();
                }
            }
        }

        private void answer(HttpListenerContext context) {
            var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            Console.WriteLine(context.Request.HttpMethod + " " + path);
            if (path == "/api/PublishedDb") {
                var db = m_dbName != null ? Path.Combine(m_folder, m_dbName)
                       : Directory.GetFiles(m_folder, "*.json").OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
                if (db == null || !File.Exists(db)) {
                    context.Response.StatusCode = 404;
                    return;
                }
                string date;
                using (var doc = JsonDocument.Parse(File.ReadAllBytes(db))) {
                    date = doc.RootElement.GetProperty("Housekeeping").GetProperty("LastSaveTimeDate").GetString();
                }
                send(context, "application/json", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new {
                    Name = Path.GetFileName(db), LastSaveTimeDate = date, VirtualDir
                })));
                return;
            }
            var file = path.StartsWith("/" + VirtualDir + "/") ? Path.GetFullPath(Path.Combine(m_folder, path.Substring(VirtualDir.Length + 2))) : null;
            if (file == null || !File.Exists(file)) {
                context.Response.StatusCode = 404;
                return;
            }
            send(context, "application/octet-stream", File.ReadAllBytes(file));
        }

        private static void send(HttpListenerContext context, string contentType, byte[] body) {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
