// Stand-in for Unity's WWW and WWWForm, doing real HTTP with .NET's HttpClient (which honours http_proxy).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<HttpResponseMessage> request;
        byte[] bytes;
        public string text;
        public string error;

        public WWW(string url, WWWForm form = null)
        {
            request = form == null ? http.GetAsync(url) : http.PostAsync(url, new FormUrlEncodedContent(form.fields));
        }

        // Blocks until the answer is in: the coroutine that yielded this resumes on the frame after.
        internal void Wait()
        {
            if (bytes != null || error != null)
            {
                return;
            }
            try
            {
                var response = request.Result;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                text = Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (AggregateException e)
            {
                error = e.InnerException.Message;
            }
        }

        // Reads only the PNG header's size: no image is decoded.
        public void LoadImageIntoTexture(Texture2D tex)
        {
            Wait();
            tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
            tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
        }

        public void Dispose() { }
    }
}
