// Stand-in of the Unity engine's API: WWW and WWWForm. WWW posts the form on a background task; where
// the environment variable GAME_SERVER_URL is set, its scheme, host and port replace the URL's.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<string> fields = new List<string>();
        public void AddField(string fieldName, string value) => AddField(fieldName, value, Encoding.UTF8);
        public void AddField(string fieldName, string value, Encoding e)
            => fields.Add(HttpUtility.UrlEncode(fieldName, e) + "=" + HttpUtility.UrlEncode(value ?? "", e));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public byte[] data => Encoding.ASCII.GetBytes(string.Join("&", fields));
    }

    public class WWW : CustomYieldInstruction
    {
        volatile bool done;
        public WWW(string url, WWWForm form)
        {
            GameServer.Post(GameServer.Resolve(url), form.data, (t, e) => { text = t; error = e; done = true; });
        }
        public bool isDone => done;
        public string text { get; private set; } = "";
        public string error { get; private set; }
        public override bool keepWaiting => !done;
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The stand-in's form post (application/x-www-form-urlencoded) with a time-out.</summary>
    public static class GameServer
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public static string Resolve(string url)
        {
            var setting = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(setting)) return url;
            var server = new Uri(setting);
            return new UriBuilder(url) { Scheme = server.Scheme, Host = server.Host, Port = server.Port }.Uri.ToString();
        }

        static readonly List<System.Threading.Tasks.Task> posts = new List<System.Threading.Tasks.Task>();

        /// <summary>Waits for the posts still on their way: a game that runs on sends them while its frames go on, so the host calls this before it ends.</summary>
        public static void WaitPosts()
        {
            lock (posts) System.Threading.Tasks.Task.WaitAll(posts.ToArray());
        }

        internal static void Post(string url, byte[] body, Action<string, string> finished)
        {
            lock (posts) posts.Add(System.Threading.Tasks.Task.Run(async () =>
            {
                string text = "", error = null;
                try
                {
                    var content = new System.Net.Http.ByteArrayContent(body);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    var response = await client.PostAsync(url, content);
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
                finished(text, error);
            }));
        }
    }
}
