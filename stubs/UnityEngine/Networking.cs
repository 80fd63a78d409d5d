// Stand-in for the Unity engine's web requests (UnityEngine.Networking): real HTTP through
// HttpClient, run in the background while the caller polls isDone.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        internal byte[] m_data;

        public string contentType { get; set; }
    }

    public class DownloadHandler
    {
        private volatile bool m_bDone;

        public string text { get; internal set; }

        public bool isDone
        {
            get { return m_bDone; }
            internal set { m_bDone = value; }
        }
    }

    /// <summary>
    /// Empty in this stub; Unity's derives from AsyncOperation and reports progress, isDone and a
    /// completed event.
    /// </summary>
    public class UnityWebRequestAsyncOperation
    {
    }

    /// <summary>
    /// A request that failed to reach the server or timed out is a network error; an answer with
    /// a status of 400 or more is an HTTP error.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient ms_client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly CancellationTokenSource m_cts = new CancellationTokenSource();
        private volatile bool m_bDone;
        private string m_strUrl;

        /// <summary>
        /// Seconds; 0 means no limit.
        /// </summary>
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; private set; }
        public DownloadHandler downloadHandler { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        public bool isDone
        {
            get { return m_bDone; }
        }

        public static UnityWebRequest Post(string a_url, string a_postData)
        {
            UnityWebRequest req = new UnityWebRequest();
            req.m_strUrl = a_url;
            // The string is sent as its raw UTF-8 bytes with no content type; Unity's Post escapes
            // the data and sets the content type to application/x-www-form-urlencoded.
            req.uploadHandler = new UploadHandler { m_data = Encoding.UTF8.GetBytes(a_postData) };
            req.downloadHandler = new DownloadHandler();
            return req;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (timeout > 0)
            {
                m_cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            }
            System.Threading.Tasks.Task.Run(_Send);
            return new UnityWebRequestAsyncOperation();
        }

        public void Dispose()
        {
            // This stub only cancels the send, which then reports a network error with the timeout
            // message; Unity's Dispose also releases the request.
            m_cts.Cancel();
        }

        private async System.Threading.Tasks.Task _Send()
        {
            try
            {
                HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Post, m_strUrl);
                msg.Content = new ByteArrayContent(uploadHandler.m_data);
                if (uploadHandler.contentType != null)
                {
                    msg.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
                using (HttpResponseMessage rsp = await ms_client.SendAsync(msg, m_cts.Token))
                {
                    string body = await rsp.Content.ReadAsStringAsync(m_cts.Token);
                    if ((int)rsp.StatusCode >= 400)
                    {
                        isHttpError = true;
                        error = string.Format("HTTP/1.1 {0} {1}", (int)rsp.StatusCode, rsp.ReasonPhrase);
                    }
                    downloadHandler.text = body;
                    downloadHandler.isDone = true;
                }
            }
            catch (OperationCanceledException)
            {
                isNetworkError = true;
                error = "Request timeout";
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
            m_bDone = true;
        }
    }
}
