// Stand-in for Android.App activities, application and services (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidHost;

namespace Android.App
{
    public class Activity : ContextThemeWrapper
    {
        internal enum State { Initial, Created, Started, Resumed, Paused, Stopped, Destroyed }

        public Activity()
        {
            Window = new Window(this);
        }

        internal State LifeState { get; private set; }

        public Intent Intent { get; set; }

        public Window Window { get; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public View CurrentFocus => View.FocusedView != null && View.FocusedView.Root == Window.DecorView ? View.FocusedView : null;

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public void SetContentView(int layoutResID)
        {
            ((ViewGroup)Window.DecorView).RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, (ViewGroup)Window.DecorView, true);
        }

        public void SetContentView(View view)
        {
            ((ViewGroup)Window.DecorView).RemoveAllViews();
            ((ViewGroup)Window.DecorView).AddView(view);
        }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnBackPressed() => Finish();

        public virtual void Finish()
        {
            IsFinishing = true;
            ActivityThread.Finish(this);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>The phone answers from the queue: all granted unless Phone.DenyPermissions is set.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var result = permissions.Select(_ => Phone.DenyPermissions ? Permission.Denied : Permission.Granted).ToArray();
            // No prompt is shown and no grant is remembered: each request is answered again from
            // Phone.DenyPermissions. Android asks the user and keeps the answer.
            UiThread.Post(() => OnRequestPermissionsResult(requestCode, permissions, result));
        }

        public void RunOnUiThread(Action action)
        {
            if (UiThread.IsCurrent)
            {
                action();
            }
            else
            {
                UiThread.Post(action);
            }
        }

        internal virtual void DispatchResumed()
        {
        }

        internal virtual void DispatchPausing()
        {
        }

        internal virtual void DispatchDestroying()
        {
        }

        internal void PerformCreate()
        {
            // OnCreate always gets null here, unlike Android, which passes the saved state Bundle
            // when it recreates an activity.
            OnCreate(null);
            LifeState = State.Created;
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformStartAndResume()
        {
            if (LifeState != State.Started)
            {
                OnStart();
            }

            OnResume();
            LifeState = State.Resumed;
            DispatchResumed();
        }

        internal void PerformPauseAndStop()
        {
            if (LifeState == State.Resumed)
            {
                DispatchPausing();
                OnPause();
                LifeState = State.Paused;
            }

            if (LifeState == State.Paused || LifeState == State.Created)
            {
                OnStop();
                LifeState = State.Stopped;
            }
        }

        internal void PerformDestroy()
        {
            PerformPauseAndStop();
            DispatchDestroying();
            OnDestroy();
            LifeState = State.Destroyed;
        }
    }

    /// <summary>The phone's activity stack; every change runs on the UI thread.</summary>
    internal static class ActivityThread
    {
        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly List<Intent> OpenedIntents = new List<Intent>();
        private static volatile Activity _top;

        public static Activity Top => _top;

        public static IReadOnlyList<Activity> Activities => Stack;

        public static List<Intent> Opened => OpenedIntents;

        public static void StartActivity(Context from, Intent intent) => UiThread.Post(() => Launch(intent));

        public static void Finish(Activity activity) => UiThread.Post(() =>
        {
            if (!Stack.Contains(activity))
            {
                return;
            }

            var wasTop = activity == _top;
            Destroy(activity);
            if (wasTop)
            {
                _top?.PerformStartAndResume();
            }
        });

        /// <summary>
        /// An intent without an activity class (a view or chooser intent) is recorded as opened by
        /// another app. SingleTask or ClearTop with an instance in the stack brings that instance back.
        /// </summary>
        private static void Launch(Intent intent)
        {
            var type = intent.ComponentType;
            if (type == null)
            {
                lock (OpenedIntents)
                {
                    OpenedIntents.Add(intent);
                }

                return;
            }

            var attribute = type.GetCustomAttribute<ActivityAttribute>();
            var existing = Stack.LastOrDefault(a => a.GetType() == type);
            // ClearTop alone keeps the existing instance and calls OnNewIntent here. Android
            // instead finishes and recreates an activity in the standard launch mode unless
            // SingleTop is also set.
            if (existing != null && (attribute?.LaunchMode == LaunchMode.SingleTask || (intent.Flags & ActivityFlags.ClearTop) != 0))
            {
                while (Stack[Stack.Count - 1] != existing)
                {
                    Destroy(Stack[Stack.Count - 1]);
                }

                existing.PerformNewIntent(intent);
                if (existing.LifeState != Activity.State.Resumed)
                {
                    existing.PerformStartAndResume();
                }

                return;
            }

            var previous = _top;
            // The previous activity is stopped before the new one is created. Android pauses it
            // first and stops it only after the new activity has resumed.
            previous?.PerformPauseAndStop();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            Stack.Add(activity);
            _top = activity;
            activity.PerformCreate();
            activity.PerformStartAndResume();
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
            {
                Destroy(previous);
            }
        }

        private static void Destroy(Activity activity)
        {
            activity.PerformDestroy();
            Stack.Remove(activity);
            _top = Stack.LastOrDefault();
            Phone.CloseDialogsOf(activity);
        }
    }

    public class Application : ContextWrapper
    {
        private static Context _context;

        public Application()
        {
        }

        /// <summary>The application context; the phone sets it at launch (a plain Application before that).</summary>
        public static Context Context
        {
            get => _context ??= new Application();
            internal set => _context = value;
        }

        /// <summary>Posts to the phone's UI thread.</summary>
        public static SynchronizationContext SynchronizationContext => UiThread.Context;

        public virtual void OnCreate()
        {
        }
    }

    public class Service : ContextWrapper
    {
        protected Service()
        {
        }

        public virtual void OnCreate()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }
}
