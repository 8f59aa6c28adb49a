// Replacement for the Anti-Cheat Toolkit (CodeStage.AntiCheat), which no registry serves: an int kept XORed
// with a random key, prefs kept obscured on top of PlayerPrefs, and a detector of assemblies loaded into
// the process from outside the application's and the runtime's folders.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        static readonly System.Random random = new System.Random();
        int key, hidden;

        public static implicit operator ObscuredInt(int value)
        {
            var key = random.Next();
            return new ObscuredInt { key = key, hidden = value ^ key };
        }

        public static implicit operator int(ObscuredInt value) => value.hidden ^ value.key;
    }
}

namespace CodeStage.AntiCheat.Storage
{
    /// <summary>Values are stored XORed with their key and Base64-encoded: the storage format's own encoding.</summary>
    public static class ObscuredPrefs
    {
        public static string GetString(string key, string defaultValue = "")
        {
            var stored = PlayerPrefs.GetString(key, null);
            return stored == null ? defaultValue : Encoding.UTF8.GetString(Mask(Convert.FromBase64String(stored), key));
        }

        public static void SetString(string key, string value) =>
            PlayerPrefs.SetString(key, Convert.ToBase64String(Mask(Encoding.UTF8.GetBytes(value), key)));

        public static void Save() => PlayerPrefs.Save();

        static byte[] Mask(byte[] data, string key)
        {
            for (var i = 0; i < data.Length; i++) data[i] ^= (byte)key[i % key.Length];
            return data;
        }
    }
}

namespace CodeStage.AntiCheat.Detectors
{
    public static class InjectionDetector
    {
        /// <summary>Calls back once when an assembly from outside the application's and the runtime's folders is, or gets, loaded.</summary>
        public static void StartDetection(Action callback)
        {
            var detected = false;
            Action<Assembly> check = assembly =>
            {
                if (detected || !IsForeign(assembly)) return;
                detected = true;
                callback();
            };
            AppDomain.CurrentDomain.AssemblyLoad += (sender, e) => check(e.LoadedAssembly);
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies()) check(assembly);
        }

        static bool IsForeign(Assembly assembly)
        {
            if (assembly.IsDynamic) return false;
            var runtime = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "../../.."));
            var location = assembly.Location;
            return !location.StartsWith(AppContext.BaseDirectory) && !location.StartsWith(runtime);
        }
    }
}
