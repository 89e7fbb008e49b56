// Stand-in for the game's backend (not available): listens on loopback and answers each request with the reply named by its path in replies.json beside it ("{base}" in a reply becomes the server's own address, "{Name}" the request's field Name); what is posted to it (the analytics events, the game's messages) is recorded.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    public class BackendServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JsonElement replies;

        public string BaseUrl { get; }

        // The bodies posted, with their path, in the order they came.
        public readonly System.Collections.Concurrent.ConcurrentQueue<(string path, string body)> Posts = new System.Collections.Concurrent.ConcurrentQueue<(string path, string body)>();

        // The port is the GAME_SERVER_PORT setting, else a free one.
        public BackendServer(string repliesFile = null)
        {
            replies = JsonDocument.Parse(File.ReadAllText(repliesFile ?? Path.Combine(AppContext.BaseDirectory, "GameServer", "replies.json"))).RootElement;
            string setting = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            int port = string.IsNullOrEmpty(setting) ? FreePort() : int.Parse(setting);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                string name = context.Request.Url.AbsolutePath.Trim('/');
                string request;
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                if (context.Request.HasEntityBody)
                    Posts.Enqueue((name, request));
                JsonElement reply;
                bool known = replies.TryGetProperty(name, out reply);
                string body = known ? reply.GetRawText().Replace("{base}", BaseUrl) : "{\"Code\":404,\"Msg\":\"no reply for " + name + "\"}";
                if (request.StartsWith("{"))
                    foreach (JsonProperty field in JsonDocument.Parse(request).RootElement.EnumerateObject())
                        body = body.Replace("{" + field.Name + "}", field.Value.ToString());
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = known ? 200 : 404;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
