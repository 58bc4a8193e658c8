// Stand-in for Android.Content (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    /// <summary>
    /// The app's view of the stand-in phone. All app folders lie under one data directory:
    /// the environment variable ANDROID_DATA_DIR, or "android-standin" in the temp folder.
    /// </summary>
    public class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string TelephonyService = "phone";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";

        protected Context()
        {
        }

        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> Receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();

        public static string DataDirectory => System.Environment.GetEnvironmentVariable("ANDROID_DATA_DIR") is { Length: > 0 } dir
            ? dir
            : Path.Combine(Path.GetTempPath(), "android-standin");

        /// <summary>The package of the app the phone runs (DorroTra.Android's AndroidManifest.xml).</summary>
        public virtual string PackageName => "dorrotra.Android";

        public virtual PackageManager PackageManager { get; } = new PackageManager();

        public virtual Resources Resources { get; } = new Resources();

        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();

        public virtual Java.IO.File CacheDir => Folder("cache");

        public virtual Java.IO.File GetExternalFilesDir(string type) => Folder(Path.Combine("external", "files", type ?? ""));

        private static Java.IO.File Folder(string relative)
        {
            var dir = new Java.IO.File(Path.Combine(DataDirectory, relative));
            dir.Mkdirs();
            return dir;
        }

        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            ActivityService => new Android.App.ActivityManager(),
            TelephonyService => new Android.Telephony.TelephonyManager(),
            ConnectivityService => new Android.Net.ConnectivityManager(),
            InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
            NotificationService => Android.App.NotificationManager.Instance,
            _ => null
        };

        public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.StartActivity(this, intent);

        /// <summary>
        /// Always returns null; Android returns the current sticky broadcast that matches the
        /// filter, if there is one.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
            {
                Receivers.Add((receiver, filter, this));
            }

            return null;
        }

        /// <summary>Delivers the intent to every registered receiver whose filter names its action.</summary>
        internal static void Broadcast(Intent intent)
        {
            List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> matching;
            lock (Receivers)
            {
                matching = Receivers.Where(r => r.Filter.HasAction(intent.Action)).ToList();
            }

            foreach (var r in matching)
            {
                r.Receiver.OnReceive(r.Context, intent);
            }
        }
    }

    public class ContextWrapper : Context
    {
        protected ContextWrapper()
        {
        }

        /// <summary>
        /// The base context is ignored: Android's ContextWrapper hands every call on to it, but
        /// this object answers with the Context defaults above.
        /// </summary>
        public ContextWrapper(Context baseContext)
        {
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    public class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// Both names are dropped, whereas Android's ComponentName keeps them and reports them
        /// back.
        /// </summary>
        public ComponentName(string packageName, string className)
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        ClearTop = 0x4000000
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        private readonly Dictionary<string, IParcelable> _parcelables = new Dictionary<string, IParcelable>();

        public Intent(string action)
        {
            Action = action;
        }

        /// <summary>
        /// packageContext is ignored; Android takes the component's package from it, but
        /// ResolveActivity here takes it from the application context.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; }

        /// <summary>The activity class an explicit intent starts.</summary>
        public Type ComponentType { get; }

        public Android.Net.Uri Data { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Bundle Extras { get; private set; }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (Extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        /// <summary>
        /// Parcelables are kept apart from Extras, so Extras and its KeySet list only string
        /// extras; Android's Extras bundle holds every extra.
        /// </summary>
        public Intent PutExtra(string name, IParcelable value)
        {
            _parcelables[name] = value;
            return this;
        }

        public IParcelable GetParcelableExtra(string name) => _parcelables.TryGetValue(name, out var value) ? value : null;

        public string GetStringExtra(string name) => Extras?.GetString(name);

        /// <summary>An explicit intent resolves to its class; a view intent to the phone's viewer, which takes any data.</summary>
        public ComponentName ResolveActivity(PackageManager packageManager) =>
            ComponentType != null ? new ComponentName(packageManager.PackageName, ComponentType.FullName)
            : Action == ActionView && Data != null ? new ComponentName("android", "viewer") : null;

        /// <summary>
        /// The title is dropped; Android also stores it in the chooser intent as its title extra.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent(ActionChooser).PutExtra(ExtraIntent, target);
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly string _action;

        public IntentFilter(string action)
        {
            _action = action;
        }

        internal bool HasAction(string action) => _action == action;
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum LaunchMode
    {
        SingleTask = 2
    }

    public class PackageManager : Java.Lang.Object
    {
        internal string PackageName => Android.App.Application.Context?.PackageName;
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }

    public class Configuration : Java.Lang.Object
    {
    }

    public class ColorStateList : Java.Lang.Object
    {
        private ColorStateList(Android.Graphics.Color color)
        {
            DefaultColor = color.ToArgb();
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color);
    }
}
