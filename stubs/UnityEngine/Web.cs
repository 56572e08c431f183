// Stand-in for the game engine's web request (WWW, WWWForm) and its PlayerPrefs store, kept in
// the file that the GAME_PREFS setting names (PlayerPrefs.json in the working folder if unset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>A real HTTP request: GET without post data, POST with it; like the engine's, it waits as long as the server takes.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        readonly Task task;
        public string error { get; private set; }
        public string text { get; private set; } = "";
        public bool isDone => task.IsCompleted;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null)
                request.Content = new ByteArrayContent(postData);
            string type = "application/x-www-form-urlencoded";
            foreach (var h in headers ?? new Dictionary<string, string>())
            {
                if (h.Key == "Content-Type") type = h.Value;
                else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            if (request.Content != null)
                request.Content.Headers.TryAddWithoutValidation("Content-Type", type);
            task = Send(request);
        }

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                HttpResponseMessage response = await client.SendAsync(request);
                text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();
        public void AddField(string name, string value) => fields.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value ?? ""));
        public void AddField(string name, int value) => AddField(name, value.ToString());
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
    }

    /// <summary>Read from the file at first use, written on Save; a missing key reads as "" or 0.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
        }

        static Store store;
        static bool dirty;
        static string path => Environment.GetEnvironmentVariable("GAME_PREFS") ?? "PlayerPrefs.json";

        static Store Data => store ??= File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();

        public static string GetString(string key) => Data.Strings.TryGetValue(key, out string s) ? s : "";
        public static int GetInt(string key) => Data.Ints.TryGetValue(key, out int i) ? i : 0;

        public static void SetString(string key, string value)
        {
            dirty |= GetString(key) != value || !Data.Strings.ContainsKey(key);
            Data.Strings[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            dirty |= GetInt(key) != value || !Data.Ints.ContainsKey(key);
            Data.Ints[key] = value;
        }

        public static void DeleteAll()
        {
            store = new Store();
            dirty = true;
        }

        /// <summary>
        /// Unity also writes preferences to disk when the application quits. Here only this call
        /// writes, so unsaved changes are lost when the process ends.
        /// </summary>
        public static void Save()
        {
            if (dirty) File.WriteAllText(path, JsonSerializer.Serialize(Data));
            dirty = false;
        }
    }
}
