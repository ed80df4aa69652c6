// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: time, input, settings, the
// application and the web requests. What a device would do (load a level, open a link) is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>Kept in a file, written when a value changes, so the values survive a restart.</summary>
    public static class PlayerPrefs
    {
        private static string path = "PlayerPrefs.txt";
        private static Dictionary<string, object> values;

        public static string file { get { return path; } set { path = value; values = null; } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] part = line.Split('\t');
                        values[part[1]] = part[0] == "int" ? int.Parse(part[2]) : (object)part[2];
                    }
                return values;
            }
        }

        /// <summary>
        /// Writes the whole file on every changed value, unlike Unity, which keeps changes in
        /// memory until Save is called or the application quits; setting an equal value writes
        /// nothing.
        /// </summary>
        static void Set(string key, object value)
        {
            object old;
            if (Values.TryGetValue(key, out old) && old.Equals(value)) return;
            Values[key] = value;
            Save();
        }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> v in Values) lines.Add((v.Value is int ? "int" : "string") + "\t" + v.Key + "\t" + v.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        /// <summary>
        /// Fixed at Android whatever the host is, whereas Unity reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static void LoadLevel(int index) { Console.WriteLine("Application.LoadLevel(" + index + ")"); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL(" + url + ")"); }
        public static void Quit() { Console.WriteLine("Application.Quit()"); Engine.quit = true; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static HashSet<string> buttons = new HashSet<string>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Console.WriteLine("Handheld.SetActivityIndicatorStyle(" + style + ")"); }
        public static void StartActivityIndicator() { Console.WriteLine("Handheld.StartActivityIndicator()"); }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    /// <summary>A real HTTP GET, or POST of the form, through HttpClient (which honours http_proxy).</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        private volatile bool done;

        public string text;
        public string error;
        public bool isDone { get { return done; } }

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form) { Request(url, form); }

        async void Request(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage reply = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                text = await reply.Content.ReadAsStringAsync();
                if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            done = true;
        }
    }
}
