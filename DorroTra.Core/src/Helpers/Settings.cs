/*
 * Stores four user settings as keys of one JSON object in a file. Each property goes through Get
 * or Set, which reread the whole file under a shared lock, so no value is kept in memory. Set
 * loads the current object, replaces one key, creates the folder if needed and rewrites the file.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace DorroTra.Core.Helpers
{
    /// <summary>
    /// User settings kept across restarts in settings.json under the app's local data folder
    /// (LocalApplicationData/DorroTra, or the folder named by DORROTRA_DATA_DIR).
    /// </summary>
    public static class Settings
    {
        public const string DataDirVariable = "DORROTRA_DATA_DIR";
        private static readonly object SyncRoot = new object();

        public static string Token
        {
            get => Get("token", string.Empty);
            set => Set("token", value);
        }

        public static bool RememberMe
        {
            get => Get("remember_me", false);
            set => Set("remember_me", value);
        }

        public static string PushToken
        {
            get => Get("push_token", string.Empty);
            set => Set("push_token", value);
        }

        public static bool PushTokenNeedToBeUpdated
        {
            get => Get("push_token_need_to_be_updated", false);
            set => Set("push_token_need_to_be_updated", value);
        }

        /// <summary>
        /// Worked out on every access, so a change to the environment variable applies from the
        /// next call.
        /// </summary>
        private static string FilePath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable(DataDirVariable);
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DorroTra");
                }
                return Path.Combine(dir, "settings.json");
            }
        }

        private static JObject Load(string path)
        {
            // A missing file reads as an empty object, so every getter then returns its default.
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }

        private static T Get<T>(string key, T defaultValue)
        {
            lock (SyncRoot)
            {
                JToken value = Load(FilePath)[key];
                // An absent key or a JSON null yields the default; for example, a missing
                // "remember_me" reads as false.
                return value == null || value.Type == JTokenType.Null ? defaultValue : value.ToObject<T>();
            }
        }

        private static void Set<T>(string key, T value)
        {
            lock (SyncRoot)
            {
                string path = FilePath;
                JObject settings = Load(path);
                // Null is stored as JSON null, which Get later turns back into the default.
                settings[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, settings.ToString());
            }
        }
    }
}
