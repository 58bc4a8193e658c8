// Stand-in for Android.OS.Looper/Handler (Android host): written from this repository's callers; not the real API.
using System;
using AndroidHost;

namespace Android.OS
{
    /// <summary>Only the main looper exists: the phone's UI thread.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        private Looper()
        {
        }

        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper() => UiThread.IsCurrent ? MainLooper : null;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            UiThread.Post(action);
            return true;
        }
    }
}
