// Stand-in for Android.OS (Android host, without Looper/Handler): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        N = 24,
        P = 28
    }

    /// <summary>The stand-in phone's identity.</summary>
    public static class Build
    {
        public static string Model => "Stand-in Phone";
        public static string Manufacturer => "DorroTra";
        public static string Brand => "standin";

        public static class VERSION
        {
            public static string Release => "9";
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Bundle : Java.Lang.Object
    {
        /// <summary>
        /// Holds only strings; Android's Bundle holds values of many types.
        /// </summary>
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void PutString(string key, string value) => _values[key] = value;

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value : null;

        public ICollection<string> KeySet() => _values.Keys;
    }

    public static class SystemClock
    {
        public static long UptimeMillis() => System.Environment.TickCount64;
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                var dir = new Java.IO.File(Path.Combine(Android.Content.Context.DataDirectory, "external"));
                dir.Mkdirs();
                return dir;
            }
        }
    }

    public class ParcelUuid : Java.Lang.Object, IParcelable
    {
        public ParcelUuid(Java.Util.UUID uuid)
        {
            Uuid = uuid;
        }

        public Java.Util.UUID Uuid { get; }
    }
}

namespace Android.Util
{
    /// <summary>The stand-in phone's screen: 1080 x 1920 pixels at 420 dpi.</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 2.625f;
        public float Xdpi { get; set; } = 420f;
        public float Ydpi { get; set; } = 420f;
    }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            System.Diagnostics.Trace.WriteLine(msg, tag);
            // Returns 0; Android's Log.d returns the number of bytes written.
            return 0;
        }

        public static int Debug(string tag, string format, params object[] args) => Debug(tag, string.Format(format, args));
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>Settings live in the phone's data directory; android_id is made once per phone.</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                var path = Path.Combine(Android.Content.Context.DataDirectory, "settings", name);
                if (!File.Exists(path) && name == AndroidId)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, Guid.NewGuid().ToString("N").Substring(0, 16));
                }

                return File.Exists(path) ? File.ReadAllText(path) : null;
            }
        }
    }
}

namespace Android.Telephony
{
    public enum PhoneType
    {
        None = 0
    }

    /// <summary>The stand-in phone has no SIM card.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public PhoneType PhoneType => PhoneType.None;

        public string NetworkOperatorName => "";
    }
}

namespace Android.App
{
    public class ActivityManager : Java.Lang.Object
    {
        public void GetMemoryInfo(MemoryInfo outInfo)
        {
            // The figures come from the .NET GC's view of the host process's memory, not from the
            // phone's RAM as on Android.
            var info = GC.GetGCMemoryInfo();
            outInfo.TotalMem = info.TotalAvailableMemoryBytes;
            outInfo.AvailMem = Math.Max(0, info.TotalAvailableMemoryBytes - info.MemoryLoadBytes);
        }

        public class MemoryInfo : Java.Lang.Object
        {
            public long TotalMem { get; set; }
            public long AvailMem { get; set; }
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
