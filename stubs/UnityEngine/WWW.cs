// Stand-in for UnityEngine.WWW and WWWForm: real HTTP GET/POST over HttpClient on a background task. A request is done from the frame after it was made (the frame loop waits for it), so runs repeat exactly.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));

        internal byte[] Body()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> f in fields)
                sb.Append(sb.Length == 0 ? "" : "&").Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
            return Encoding.UTF8.GetBytes(sb.ToString());
        }
    }

    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static readonly List<WWW> pending = new List<WWW>();

        readonly Task task;
        bool ready;                  // set by the frame loop once the request has completed
        string err;
        byte[] body = new byte[0];

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            byte[] data = form?.Body();
            task = Task.Run(() => Fetch(url, data));
            lock (pending) pending.Add(this);
        }

        async Task Fetch(string u, byte[] data)
        {
            try
            {
                HttpResponseMessage r;
                if (data == null) r = await client.GetAsync(u);
                else
                {
                    ByteArrayContent content = new ByteArrayContent(data);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    r = await client.PostAsync(u, content);
                }
                body = await r.Content.ReadAsByteArrayAsync();
                if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { err = e.Message; }
        }

        // Called at the start of each frame: requests made before it complete now.
        internal static void WaitPending()
        {
            WWW[] all;
            lock (pending) { all = pending.ToArray(); pending.Clear(); }
            foreach (WWW w in all)
            {
                try { w.task.Wait(); } catch (Exception e) { w.err = w.err ?? e.Message; }
                w.ready = true;
            }
        }

        public bool isDone => ready;
        /// <summary>
        /// Unlike Unity, which reports fractions while the download runs, this gives only 0 or 1.
        /// </summary>
        public float progress => ready ? 1f : 0f;
        public string error => ready ? err : null;
        public string text
        {
            get
            {
                if (!ready) return "";
                string s = Encoding.UTF8.GetString(body);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s ?? "");
        public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s ?? "");
    }
}
