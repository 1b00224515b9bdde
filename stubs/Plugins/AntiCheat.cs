// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types and prefs: values are kept plain, with no encryption.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// The toolkit's ObscuredInt can also report tampering through its cheating detector; this stub
    /// detects nothing.
    /// </summary>
    public struct ObscuredInt
    {
        readonly int value;

        ObscuredInt(int value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public sealed class ObscuredString
    {
        readonly string value;

        ObscuredString(string value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredString(string value)
        {
            return value == null ? null : new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString value)
        {
            return value?.value;
        }

        public override string ToString()
        {
            return value;
        }
    }

    /// <summary>PlayerPrefs under the same keys, values stored as they are.</summary>
    public static class ObscuredPrefs
    {
        /// <summary>
        /// The real ObscuredPrefs can report values changed outside the game, whereas this stub
        /// passes each call straight to PlayerPrefs.
        /// </summary>
        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
