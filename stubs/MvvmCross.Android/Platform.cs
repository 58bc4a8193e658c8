// Stand-in for MvvmCross.Platforms.Android (globals, top activity, main-thread dispatcher): written from this repository's callers; not the real library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Base;
using MvvmCross.Exceptions;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }

    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    public class MvxAndroidGlobals : IMvxAndroidGlobals
    {
        public MvxAndroidGlobals(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; }
    }

    /// <summary>The live activities of the app's MvvmCross bases, in the order they last came to the front.</summary>
    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        private static readonly List<Activity> Live = new List<Activity>();

        public Activity Activity => Activities.LastOrDefault();

        public static IList<Activity> Activities
        {
            get
            {
                lock (Live)
                    return Live.ToList();
            }
        }

        public static void OnFront(Activity activity)
        {
            lock (Live)
            {
                Live.Remove(activity);
                Live.Add(activity);
            }
        }

        public static void OnGone(Activity activity)
        {
            lock (Live)
                Live.Remove(activity);
        }
    }

    /// <summary>Runs actions on the phone's main looper; inline when already there.</summary>
    public class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        public static bool IsOnMainThread => Looper.MyLooper() == Looper.MainLooper;

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            if (IsOnMainThread)
                return Run(action, maskExceptions);
            var done = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            using var handler = new Handler(Looper.MainLooper);
            handler.Post(() => Run(action, maskExceptions).ContinueWith(t =>
            {
                if (t.IsFaulted)
                    done.TrySetException(t.Exception.InnerException);
                else
                    done.TrySetResult(null);
            }, TaskContinuationOptions.ExecuteSynchronously));
            return done.Task;
        }

        private static Task Run(Action action, bool maskExceptions)
        {
            try
            {
                action();
            }
            catch (Exception e) when (maskExceptions)
            {
                System.Diagnostics.Trace.WriteLine("Exception masked on main thread action: " + e.ToLongString());
            }
            catch (Exception e)
            {
                return Task.FromException(e);
            }
            return Task.CompletedTask;
        }
    }
}
