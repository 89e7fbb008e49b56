// Stand-in for UnityEngine.Networking's UnityWebRequest (engine not available): loopback hosts are asked over System.Net.Http; any other host fails at once as an unreachable network would.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// SendWebRequest checks the URL, then sends through one shared HttpClient or fails at once,
    /// and Finish records result, code, error and body on the request and its download handler.
    /// </summary>
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }

        public string text
        {
            get { return data == null ? null : Encoding.UTF8.GetString(data); }
        }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }

        public string contentType { get; set; }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }

        public override bool isDone => webRequest.isDone;
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        private static readonly HttpClient client = new HttpClient();
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public string url { get; set; }

        public string method { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public bool isDone { get; private set; }

        public Result result { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        public static UnityWebRequest Post(string uri, string postData)
        {
            UploadHandlerRaw upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData)) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, "POST") { downloadHandler = new DownloadHandlerBuffer(), uploadHandler = upload };
        }

        public void SetRequestHeader(string name, string value)
        {
            headers[name] = value;
        }

        /// <summary>
        /// The whole exchange runs synchronously, so isDone is already true when this returns,
        /// while Unity's request comes back still in progress and completes over later frames.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !IsLoopback(uri.Host))
            {
                Finish(Result.ConnectionError, 0, "Cannot resolve destination host", null);
            }
            else
            {
                Send(uri);
            }
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }

        /// <summary>
        /// Empty here, while Unity's Dispose frees the request and, by default, its upload and
        /// download handlers.
        /// </summary>
        public void Dispose()
        {
        }

        private static bool IsLoopback(string host)
        {
            IPAddress address;
            return host == "localhost" || (IPAddress.TryParse(host.Trim('[', ']'), out address) && IPAddress.IsLoopback(address));
        }

        private void Send(Uri uri)
        {
            using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), uri);
            if (uploadHandler != null)
            {
                request.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                if (uploadHandler.contentType != null)
                {
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
            }
            foreach (KeyValuePair<string, string> header in headers)
            {
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                {
                    request.Content.Headers.Remove(header.Key);
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            try
            {
                using HttpResponseMessage response = client.Send(request);
                byte[] body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                int code = (int)response.StatusCode;
                bool ok = code < 400;
                Finish(ok ? Result.Success : Result.ProtocolError, code, ok ? null : "HTTP/1.1 " + code + " " + response.ReasonPhrase, body);
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                Finish(Result.ConnectionError, 0, "Cannot connect to destination host", null);
            }
        }

        private void Finish(Result outcome, long code, string message, byte[] body)
        {
            result = outcome;
            responseCode = code;
            error = message;
            if (downloadHandler != null)
            {
                downloadHandler.data = body;
            }
            isDone = true;
        }
    }
}
