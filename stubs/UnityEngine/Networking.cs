// Stand-in for Unity's WWW, WWWForm and UnityEngine.Networking.UnityWebRequest: real requests, http:// through
// HttpClient and file:// from disk, finished on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Web
    {
        /// <summary>
        /// Requests made here give up after 30 seconds; Unity's UnityWebRequest has no timeout by
        /// default, since its timeout property starts at 0.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>An HTTP error status fails a WWW; for a UnityWebRequest only a failed connection does.</summary>
        internal static async Task<byte[]> Send(string url, HttpContent body, bool statusMustBeSuccess = true)
        {
            if (url.StartsWith("file://")) return await File.ReadAllBytesAsync(url.Substring("file://".Length));
            HttpResponseMessage response = body == null ? await client.GetAsync(url) : await client.PostAsync(url, body);
            if (statusMustBeSuccess) response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsByteArrayAsync();
        }

        internal static string ErrorOf(Task task) => task.IsFaulted ? task.Exception.GetBaseException().Message : null;
    }

    public class WWW : CustomYieldInstruction
    {
        private readonly Task<byte[]> task;
        public WWW(string url) { task = Web.Send(url, null); }
        public override bool keepWaiting => !task.IsCompleted;
        public string error => Web.ErrorOf(task);
        public byte[] bytes => task.IsCompletedSuccessfully ? task.Result : new byte[0];

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }
    }

    public class WWWForm
    {
        internal readonly MultipartFormDataContent content = new MultipartFormDataContent();
        public void AddField(string fieldName, string value) => content.Add(new StringContent(value), fieldName);
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            ByteArrayContent part = new ByteArrayContent(contents);
            part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType);
            content.Add(part, fieldName, fileName);
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes = new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task<byte[]> task;
        public override bool isDone => task.IsCompleted;
    }

    public class UnityWebRequest
    {
        private string url;
        private HttpContent body;
        private Task<byte[]> task;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest { url = uri, body = formData.content };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            task = Web.Send(url, body, false);
            return new UnityWebRequestAsyncOperation { task = task.ContinueWith(t => downloadHandler.bytes = t.IsCompletedSuccessfully ? t.Result : new byte[0]) };
        }

        public bool isNetworkError => task.IsFaulted;
        /// <summary>
        /// Send is not asked to check the status here, so an HTTP error status leaves error null;
        /// in Unity, UnityWebRequest.error also reports HTTP error codes.
        /// </summary>
        public string error => Web.ErrorOf(task);
    }
}
