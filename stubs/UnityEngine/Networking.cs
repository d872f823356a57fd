// Stand-in for UnityEngine.Networking: http(s) through HttpClient and file:// from disk.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly string url;

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public DownloadHandler downloadHandler;
        private long responseCode;
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;

        // As in Unity, a disposed request lets go of its download handler.
        public void Dispose() => downloadHandler = null;

        public AsyncOperation SendWebRequest() => new AsyncOperation { task = Task.Run(Send) };

        private async Task Send()
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile)
                {
                    // A null downloadHandler throws here and ends the request as a network error,
                    // where Unity just discards the body.
                    downloadHandler.data = File.ReadAllBytes(uri.LocalPath);
                    return;
                }
                var response = await client.GetAsync(uri);
                responseCode = (long)response.StatusCode;
                downloadHandler.data = await response.Content.ReadAsByteArrayAsync();
                if (isHttpError)
                {
                    error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }
    }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>
        /// readable is ignored; Unity uses it to keep the texture's pixels readable from script.
        /// </summary>
        public DownloadHandlerTexture(bool readable)
        {
        }

        // Width and height come from the PNG's IHDR header.
        public Texture2D texture => new Texture2D(BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)),
            BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
    }
}
