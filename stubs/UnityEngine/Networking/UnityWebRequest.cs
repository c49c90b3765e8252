// Stand-in for the Unity engine (UnityEngine.Networking.UnityWebRequest): real HTTP through HttpClient, in the background, giving up after 5 s.
using System;
using System.Net.Http;
using System.Threading;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        private readonly string url;
        private HttpMethod method = HttpMethod.Get;
        private HttpContent content;

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// Stored but never read: every request gives up after the client's fixed 5 s, whereas
        /// Unity aborts after this many seconds, with 0 meaning no limit.
        /// </summary>
        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get; private set; }

        public string error { get; private set; }

        public static UnityWebRequest Post(string uri, WWWForm form)
        {
            UnityWebRequest request = new UnityWebRequest(uri);
            request.method = HttpMethod.Post;
            request.content = new FormUrlEncodedContent(form.fields);
            request.downloadHandler = new DownloadHandlerBuffer();
            return request;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation operation = new UnityWebRequestAsyncOperation();
            Send(operation);
            return operation;
        }

        private async void Send(UnityWebRequestAsyncOperation operation)
        {
            try
            {
                using (HttpRequestMessage message = new HttpRequestMessage(method, url) { Content = content })
                using (HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false))
                {
                    string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (downloadHandler != null)
                    {
                        downloadHandler.text = body;
                    }
                    if ((int)response.StatusCode >= 400)
                    {
                        isHttpError = true;
                        error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
            Interlocked.MemoryBarrier();
            // isDone flips on a background thread at any point in a frame; Unity updates it on the
            // main thread.
            operation.isDone = true;
        }
    }
}
