// Stand-in for the Unity engine: UnityEngine.Networking.UnityWebRequest, doing real HTTP
// through .NET's HttpClient, with the old (2017-2019) result members the code reads.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
        public void AddField(string key, string value) { m_fields.Add(new KeyValuePair<string, string>(key, value ?? "")); }
        public void AddField(string key, int value) { AddField(key, value.ToString()); }
    }
}

namespace UnityEngine.Networking
{
    public interface IMultipartFormSection
    {
        string sectionName { get; }
        byte[] sectionData { get; }
    }

    public class MultipartFormDataSection : IMultipartFormSection
    {
        public MultipartFormDataSection(string data) : this(null, data) { }
        public MultipartFormDataSection(string name, string data) { sectionName = name; sectionData = Encoding.UTF8.GetBytes(data ?? ""); }
        public string sectionName { get; }
        public byte[] sectionData { get; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] m_data;
        public byte[] data { get { return m_data; } }
        public string text { get { return m_data == null ? null : Encoding.UTF8.GetString(m_data); } }
        public bool isDone { get; internal set; }
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient s_client = new HttpClient();
        private HttpContent m_content;
        private Task m_task;
        private volatile bool m_done;
        private readonly Dictionary<string, string> m_headers = new Dictionary<string, string>();

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public string url { get; set; }
        public string method { get; set; } = "GET";
        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public bool isDone { get { return m_done; } }
        /// <summary>
        /// This jumps from 0 to 1 only when the request finishes, while Unity reports partial
        /// progress during a download.
        /// </summary>
        public float downloadProgress { get { return m_done ? 1f : 0f; } }
        public ulong downloadedBytes { get { return (ulong)(downloadHandler?.data?.Length ?? 0); } }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandlerBuffer();
        public void SetRequestHeader(string k, string v) { m_headers[k] = v; }

        public static UnityWebRequest Get(string url) { return new UnityWebRequest(url, "GET"); }
        public static UnityWebRequest Post(string url, WWWForm form)
        {
            return new UnityWebRequest(url, "POST") { m_content = new FormUrlEncodedContent(form.m_fields) };
        }
        public static UnityWebRequest Post(string url, string data)
        {
            // The data is sent as given, while Unity's Post(string, string) escapes it before
            // encoding it as UTF-8.
            return new UnityWebRequest(url, "POST") { m_content = new StringContent(data ?? "", Encoding.UTF8, "application/x-www-form-urlencoded") };
        }
        public static UnityWebRequest Post(string url, List<IMultipartFormSection> sections)
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            int i = 0;
            foreach (IMultipartFormSection s in sections) content.Add(new ByteArrayContent(s.sectionData), s.sectionName ?? ("section" + i++));
            return new UnityWebRequest(url, "POST") { m_content = content };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation { webRequest = this };
            op.SetSource(() => m_done, () => m_done ? 1f : 0f);
            m_task = Task.Run(Run);
            return op;
        }

        private async Task Run()
        {
            try
            {
                // A timeout of 0 becomes 100 seconds here, while Unity applies no timeout when it
                // is 0.
                using (var cts = new System.Threading.CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : TimeSpan.FromSeconds(100)))
                using (HttpRequestMessage msg = new HttpRequestMessage(new HttpMethod(method), url) { Content = m_content })
                {
                    foreach (var h in m_headers) msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage resp = await s_client.SendAsync(msg, cts.Token))
                    {
                        responseCode = (long)resp.StatusCode;
                        if (downloadHandler != null) downloadHandler.m_data = await resp.Content.ReadAsByteArrayAsync();
                        if (responseCode >= 400) { isHttpError = true; error = "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase; }
                    }
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
            if (downloadHandler != null) downloadHandler.isDone = true;
            m_done = true;
        }

        /// <summary>
        /// This does nothing, so the request runs on to completion or timeout, while Unity's Abort
        /// cancels it.
        /// </summary>
        public void Abort() { }
        public void Dispose() { }
    }
}
