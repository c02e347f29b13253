// Stand-in for the Unity engine's platform services: not the engine. PlayerPrefs keeps its
// values in memory; Debug writes to the console; Application.OpenURL and Social log what was
// asked, as there is no browser, store or game service here; WWW does a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return _values.TryGetValue(key, out object value) && value is int stored ? stored : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return _values.TryGetValue(key, out object value) && value is float stored ? stored : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return _values.TryGetValue(key, out object value) && value is string stored ? stored : defaultValue;
        }

        public static void SetInt(string key, int value) { _values[key] = value; }
        public static void SetFloat(string key, float value) { _values[key] = value; }
        public static void SetString(string key, string value) { _values[key] = value; }
        public static bool HasKey(string key) { return _values.ContainsKey(key); }
        public static void DeleteAll() { _values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        // Nothing is drawn: there is no renderer.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
        }
    }

    public static class Social
    {
        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Social.ShowAchievementsUI");
        }
    }

    public static class SystemInfo
    {
        private static readonly string _id = Guid.NewGuid().ToString("N");

        public static string deviceUniqueIdentifier { get { return _id; } }
    }

    /// <summary>
    /// A web request that a coroutine can wait on: an HTTP GET of the url, started at once.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient _client = new HttpClient();
        private readonly Task _request;

        public WWW(string url)
        {
            this.url = url;
            _request = Fetch();
        }

        public string url { get; }
        public string text { get; private set; } = string.Empty;
        public string error { get; private set; }
        public bool isDone { get { return _request.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }

        /// <summary>
        /// The stand-in's request holds no native resources, so there is nothing to free.
        /// </summary>
        public void Dispose() { }

        private async Task Fetch()
        {
            try
            {
                using (HttpResponseMessage response = await _client.GetAsync(url))
                {
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) { error = (int)response.StatusCode + " " + response.ReasonPhrase; }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
