// Stand-in for UnityEngine's WWW and UnityEngine.Networking.UnityWebRequest (engine host; not rebuilt): local files and localhost only.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// What a fetch may reach off-device: file:// urls and plain paths are read from disk, http(s) to localhost/127.0.0.1
    /// is fetched, any other host fails with "no network".
    /// </summary>
    internal static class LocalFetch
    {
        internal sealed class Reply
        {
            public byte[] bytes;
            public long status;
            public string error;
            public bool networkError;
        }

        private static HttpClient s_Client;

        internal static Task<Reply> Start(string url)
        {
            url = url ?? "";
            Uri uri;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !Uri.TryCreate(url, UriKind.Absolute, out uri)
                || uri.IsFile)
            {
                string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
                // The file is read before Start returns, so a WWW or a request for a local path is
                // already done when it is constructed or sent. Unity finishes such requests
                // asynchronously.
                return Task.FromResult(File.Exists(path)
                    ? new Reply { bytes = File.ReadAllBytes(path), status = 200 }
                    : new Reply { error = "Cannot open file " + path, networkError = true });
            }
            if ((uri.Scheme == "http" || uri.Scheme == "https") && (uri.Host == "localhost" || uri.Host == "127.0.0.1"))
            {
                return Get(uri);
            }
            return Task.FromResult(new Reply { error = "no network", networkError = true });
        }

        private static async Task<Reply> Get(Uri uri)
        {
            try
            {
                if (s_Client == null)
                {
                    // Loopback requests here fail with a network error after ten seconds.
                    // UnityWebRequest's default timeout is zero, which means no limit.
                    s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                }
                using (HttpResponseMessage response = await s_Client.GetAsync(uri).ConfigureAwait(false))
                {
                    Reply r = new Reply { bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false), status = (long)response.StatusCode };
                    if (!response.IsSuccessStatusCode)
                    {
                        r.error = "HTTP/1.1 " + r.status + " " + response.ReasonPhrase;
                    }
                    return r;
                }
            }
            catch (Exception e)
            {
                return new Reply { error = e.Message, networkError = true };
            }
        }

        // The pixel size of a PNG (from its header); any other data gives Unity's 8x8 "unreadable" texture.
        internal static Texture2D ToTexture(byte[] bytes)
        {
            if (bytes != null && bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == (byte)'P' && bytes[2] == (byte)'N' && bytes[3] == (byte)'G')
            {
                int w = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
                int h = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
                return new Texture2D(w, h);
            }
            return new Texture2D(8, 8);
        }
    }

    public class WWW : CustomYieldInstruction
    {
        private readonly Task<LocalFetch.Reply> m_Task;
        private Texture2D m_Texture;

        public WWW(string url)
        {
            m_Task = LocalFetch.Start(url);
        }

        public bool isDone
        {
            get { return m_Task.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        private LocalFetch.Reply Reply
        {
            get { return m_Task.IsCompleted ? m_Task.Result : null; }
        }

        public byte[] bytes
        {
            get { return Reply == null || Reply.bytes == null ? new byte[0] : Reply.bytes; }
        }

        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = LocalFetch.ToTexture(bytes);
                }
                return m_Texture;
            }
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest m_Request;

        public override bool isDone
        {
            get { return m_Request.isDone; }
        }

        public override float progress
        {
            // Progress here is only 0 or 1. Unity reports fractions while a download runs.
            get { return isDone ? 1f : 0f; }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        private Task<LocalFetch.Reply> m_Task;

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public string url { get; set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            m_Task = LocalFetch.Start(url);
            return new UnityWebRequestAsyncOperation { m_Request = this };
        }

        public bool isDone
        {
            get { return m_Task != null && m_Task.IsCompleted; }
        }

        private LocalFetch.Reply Reply
        {
            get { return isDone ? m_Task.Result : null; }
        }

        public bool isNetworkError
        {
            get { return Reply != null && Reply.networkError; }
        }

        public bool isHttpError
        {
            get { return Reply != null && !Reply.networkError && Reply.error != null; }
        }

        public string error
        {
            get { return Reply == null ? null : Reply.error; }
        }

        public void Dispose()
        {
        }
    }
}
