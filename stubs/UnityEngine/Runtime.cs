// Stand-in for Unity's runtime services (time, prefs, JSON, resources, web requests, scenes, logging): only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float realtimeSinceStartup { get { return (float)EngineLoop.clock.Elapsed.TotalSeconds; } }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        internal static readonly string defaultDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");

        /// <summary>Set by EngineLoop.Start; by default a folder under the user's local data.</summary>
        public static string persistentDataPath { get; internal set; } = defaultDataPath;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>Kept in memory; Save writes them to a file under persistentDataPath, read back at start.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        internal static void Reload()
        {
            prefs = null;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Values are kept as text without their type, so GetInt also reads a number stored
            // with SetString, unlike Unity, which keeps the type and gives the default.
            return Prefs.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented));
        }
    }

    /// <summary>
    /// Unity's serializer over Json.NET: public fields and [SerializeField] private ones, nothing
    /// else. An asset reference (sprite, clip) is written as its name; a type with implicit
    /// conversions to and from a plain value (the obscured types) as that value.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            Converters = { new ValueConverter() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    // Public fields marked [NonSerialized] are taken here as well, unlike Unity's
                    // serializer, which leaves them out.
                    members.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))));
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                // Every field is forced writable, so readonly fields are also filled from JSON,
                // unlike Unity, which does not serialize readonly fields.
                property.Readable = property.Writable = true;
                return property;
            }
        }

        class ValueConverter : JsonConverter
        {
            static bool IsAsset(Type t)
            {
                return typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t);
            }

            static MethodInfo Conversion(Type from, Type to)
            {
                return to.GetMethods(BindingFlags.Public | BindingFlags.Static).Concat(from.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == to && m.GetParameters()[0].ParameterType == from);
            }

            static Type Plain(Type t)
            {
                var toPlain = t.GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(m => m.Name == "op_Implicit" && m.GetParameters()[0].ParameterType == t && (m.ReturnType.IsPrimitive || m.ReturnType == typeof(string)));
                return toPlain != null && Conversion(toPlain.ReturnType, t) != null ? toPlain.ReturnType : null;
            }

            public override bool CanConvert(Type objectType)
            {
                return IsAsset(objectType) || Plain(objectType) != null;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                if (IsAsset(objectType))
                {
                    var asset = (Object)Activator.CreateInstance(objectType);
                    asset.name = (string)reader.Value;
                    return asset;
                }
                var plain = Plain(objectType);
                return Conversion(plain, objectType).Invoke(null, new[] { serializer.Deserialize(reader, plain) });
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                if (value is Object asset) writer.WriteValue(asset.name);
                else serializer.Serialize(writer, Conversion(value.GetType(), Plain(value.GetType())).Invoke(null, new[] { value }));
            }
        }
    }

    /// <summary>Prefabs are placeholder files under Resources/ beside the program: each loads as a blank GameObject of its name.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Path.GetFileName(path);
            bool found = Directory.Exists(dir) && Directory.EnumerateFiles(dir, file + ".*").Any();
            // Any type that a GameObject cannot be assigned to, such as Sprite or AudioClip, gives
            // null even when the file exists, whereas Unity would load that asset.
            return found && systemTypeInstance.IsAssignableFrom(typeof(GameObject)) ? new GameObject(file) : null;
        }
    }

    /// <summary>A web request carried out by HttpClient.</summary>
    public class WWW : IDisposable
    {
        /// <summary>
        /// Requests give up after ten seconds, unlike Unity's WWW, which sets no timeout.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url);
        }

        public bool isDone { get { return request.IsCompleted; } }

        public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : request.IsCanceled ? "timed out" : null; } }

        public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }

        /// <summary>The request is a managed task on a shared client: nothing native to release.</summary>
        public void Dispose()
        {
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    /// <summary>Done once the frame it was started in has passed.</summary>
    public class AsyncOperation : YieldInstruction
    {
        readonly int frame = EngineLoop.frameCount;

        public bool isDone { get { return EngineLoop.frameCount > frame; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    /// <summary>Scenes are not written here: loading or unloading one completes after a frame.</summary>
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // The name and mode are ignored and no objects are made or removed, unlike Unity,
            // which loads the named scene and, with Single, closes the others.
            return new AsyncOperation();
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return new AsyncOperation();
        }
    }
}
