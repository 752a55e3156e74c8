// Stand-in of the Unity engine's API: Debug, Application, Resources and the assets they give
// (TextAsset, Sprite, AudioClip), read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public static class Application
    {
        public static string streamingAssetsPath
        {
            get
            {
                var path = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] texts = { ".txt", ".csv", ".json", ".xml", ".bytes", ".html", ".yaml" };
        static readonly string[] images = { ".png", ".jpg", ".jpeg" };
        static readonly string[] sounds = { ".wav", ".ogg", ".mp3" };

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        // One object a file, the same each time it is loaded.
        static Object Asset(string file)
        {
            if (loaded.TryGetValue(file, out var o)) return o;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (Array.IndexOf(texts, ext) >= 0) o = new TextAsset(File.ReadAllText(file));
            else if (Array.IndexOf(images, ext) >= 0) o = new Sprite();
            else if (Array.IndexOf(sounds, ext) >= 0) o = new AudioClip();
            else return null;
            o.name = Path.GetFileNameWithoutExtension(file);
            return loaded[file] = o;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        static Object Load(string path, Type type)
        {
            var folder = Path.GetDirectoryName(Path.Combine(Root, path));
            if (!Directory.Exists(folder)) return null;
            foreach (var file in Directory.GetFiles(folder))
                if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(path) && Asset(file) is Object o && type.IsInstanceOfType(o))
                    return o;
            return null;
        }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var found = new List<T>();
            var folder = Path.Combine(Root, path);
            if (Directory.Exists(folder))
                foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                    if (Asset(file) is T t) found.Add(t);
            return found.ToArray();
        }
    }
}
