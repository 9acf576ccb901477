// Stand-in for UnityEngine.WWW: a real HTTP GET of its URL; a coroutine that yields it resumes once
// it is done, with its text or its error.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        /// <summary>
        /// Any request not answered within 30 seconds ends with an error in this stub, whereas
        /// Unity's WWW offers no timeout setting at all.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<(string text, string error)> request;

        public WWW(string url)
        {
            this.url = url;
            request = Task.Run(() => Get(url));
        }

        static async Task<(string, string)> Get(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return (null, (int)response.StatusCode + " " + response.ReasonPhrase);
                    }
                    return (await response.Content.ReadAsStringAsync(), null);
                }
            }
            catch (Exception e)
            {
                return (null, e.Message);
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return isDone ? request.Result.text ?? "" : ""; } }
        public string error { get { return isDone ? request.Result.error : null; } }
        public override bool keepWaiting { get { return !isDone; } }
    }
}
