// Stand-in for Android.Support.V4.App (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidHost;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class FragmentActivity : Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        public FragmentManager SupportFragmentManager { get; }

        /// <summary>Back pops the fragment back stack first; with nothing to pop the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
            {
                base.OnBackPressed();
            }
        }

        internal override void DispatchResumed() => SupportFragmentManager.ResumeAll();

        internal override void DispatchPausing() => SupportFragmentManager.PauseAll();

        internal override void DispatchDestroying() => SupportFragmentManager.DestroyAll();
    }

    public class Fragment : Java.Lang.Object
    {
        internal bool Created, Started, Resumed;
        internal int ContainerId;

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        /// <summary>
        /// Only stored: the manager here never reads it, so a fragment is not kept across activity
        /// re-creation as Android does for retained ones.
        /// </summary>
        public bool RetainInstance { get; set; }

        public FragmentManager FragmentManager { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }
    }

    /// <summary>A fragment shown as a dialog over the activity; its view is the dialog's content.</summary>
    public class DialogFragment : Fragment
    {
        internal Dialog Dialog { get; private set; }

        /// <summary>When false, Back does not close the dialog.</summary>
        public bool Cancelable { get; set; } = true;

        public void Show(FragmentManager manager, string tag)
        {
            void Open()
            {
                Dialog = new Dialog(manager.Activity);
                Dialog.Dismissed += () => manager.BeginTransaction().Remove(this).Commit();
                manager.BeginTransaction().Add(0, this, tag).Commit();
                // The Add commit above runs AddFragment at once on the UI thread, which sets View
                // from OnCreateView; with no view nothing is shown, whereas Android's
                // DialogFragment then shows the dialog from OnCreateDialog.
                if (View != null)
                {
                    Dialog.SetContentView(View);
                    Dialog.SetCancelable(Cancelable);
                    Dialog.Show();
                }
            }

            if (UiThread.IsCurrent)
            {
                Open();
            }
            else
            {
                UiThread.Post(Open);
            }
        }

        public void Dismiss() => Dialog?.Dismiss();
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        internal List<(char Op, int ContainerId, Fragment Fragment, string Tag)> Ops { get; } = new List<(char, int, Fragment, string)>();
        internal List<Fragment> Removed { get; } = new List<Fragment>();
        internal bool OnBackStack { get; private set; }
        internal string Name { get; private set; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            Ops.Add(('r', containerViewId, fragment, tag));
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            Ops.Add(('a', containerViewId, fragment, tag));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            Ops.Add(('d', fragment.ContainerId, fragment, null));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            OnBackStack = true;
            Name = name;
            return this;
        }

        /// <summary>Runs at once on the UI thread; from another thread it is posted there.</summary>
        public int Commit()
        {
            // Android schedules a commit to run later, even on the main thread; here the changes,
            // with OnCreate, OnCreateView and the rest, are done before Commit returns.
            if (UiThread.IsCurrent)
            {
                _manager.Execute(this);
            }
            else
            {
                UiThread.Post(() => _manager.Execute(this));
            }

            // Always 0; Android returns the back stack entry's id, or a negative number when the
            // transaction is not added to the back stack.
            return 0;
        }
    }

    /// <summary>
    /// Fragments by container and the back stack of transactions. Views go into the container found
    /// by id in the activity's content view; a popped transaction is undone (added fragments
    /// destroyed, replaced ones get a new view).
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        private readonly List<Fragment> _added = new List<Fragment>();
        private readonly List<FragmentTransaction> _backStack = new List<FragmentTransaction>();
        private readonly List<IOnBackStackChangedListener> _listeners = new List<IOnBackStackChangedListener>();

        internal FragmentManager(FragmentActivity activity)
        {
            Activity = activity;
        }

        public interface IOnBackStackChangedListener
        {
            void OnBackStackChanged();
        }

        internal FragmentActivity Activity { get; }

        public IList<Fragment> Fragments => _added.ToList();

        public int BackStackEntryCount => _backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => _added.LastOrDefault(f => f.ContainerId == id);

        public void AddOnBackStackChangedListener(IOnBackStackChangedListener listener) => _listeners.Add(listener);

        public bool PopBackStackImmediate() => Pop(_backStack.Count - 1);

        /// <summary>Pops entries above the one named (inclusive: that one too); a null name pops the top one, or all when inclusive.</summary>
        public void PopBackStack(string name, int flags) => RunOnUi(() =>
        {
            var inclusive = (flags & PopBackStackInclusive) != 0;
            if (name == null)
            {
                Pop(inclusive ? 0 : _backStack.Count - 1);
                return;
            }

            var index = _backStack.FindLastIndex(t => t.Name == name);
            if (index >= 0)
            {
                Pop(inclusive ? index : index + 1);
            }
        });

        /// <summary>
        /// Android's PopBackStack always queues the pop; through this it runs at once when the
        /// caller is on the UI thread.
        /// </summary>
        private static void RunOnUi(Action action)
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

        private bool Pop(int downTo)
        {
            if (downTo < 0 || downTo >= _backStack.Count)
            {
                return false;
            }

            while (_backStack.Count > downTo)
            {
                var transaction = _backStack[_backStack.Count - 1];
                _backStack.RemoveAt(_backStack.Count - 1);
                foreach (var op in Enumerable.Reverse(transaction.Ops))
                {
                    if (op.Op != 'd')
                    {
                        RemoveFragment(op.Fragment, false);
                    }
                }

                foreach (var fragment in transaction.Removed)
                {
                    AddFragment(fragment, fragment.ContainerId, fragment.Tag);
                }
            }

            NotifyListeners();
            return true;
        }

        internal void Execute(FragmentTransaction transaction)
        {
            foreach (var op in transaction.Ops)
            {
                if (op.Op == 'r')
                {
                    foreach (var old in _added.Where(f => f.ContainerId == op.ContainerId && f != op.Fragment).ToList())
                    {
                        transaction.Removed.Add(old);
                        RemoveFragment(old, transaction.OnBackStack);
                    }
                }

                if (op.Op == 'd')
                {
                    transaction.Removed.Add(op.Fragment);
                    RemoveFragment(op.Fragment, transaction.OnBackStack);
                }
                else if (!_added.Contains(op.Fragment))
                {
                    AddFragment(op.Fragment, op.ContainerId, op.Tag);
                }
            }

            if (transaction.OnBackStack)
            {
                _backStack.Add(transaction);
                NotifyListeners();
            }
        }

        private void NotifyListeners()
        {
            foreach (var listener in _listeners.ToList())
            {
                listener.OnBackStackChanged();
            }
        }

        private void AddFragment(Fragment fragment, int containerId, string tag)
        {
            fragment.Activity = Activity;
            fragment.FragmentManager = this;
            fragment.ContainerId = containerId;
            fragment.Tag = tag;
            _added.Add(fragment);
            if (!fragment.Created)
            {
                fragment.Created = true;
                // savedInstanceState is always null here, so fragments never receive saved state
                // as they may after re-creation on Android.
                fragment.OnCreate(null);
            }

            var container = containerId == 0 ? null : Activity.FindViewById(containerId) as ViewGroup;
            var view = fragment.OnCreateView(Activity.LayoutInflater, container, null);
            fragment.View = view;
            if (view != null && container != null)
            {
                container.AddView(view);
            }

            fragment.OnActivityCreated(null);
            if (Activity.LifeState == Android.App.Activity.State.Resumed)
            {
                Resume(fragment);
            }
        }

        /// <summary>Pause, stop and drop the view; a fragment not kept by the back stack is destroyed too.</summary>
        private void RemoveFragment(Fragment fragment, bool keep)
        {
            if (!_added.Remove(fragment))
            {
                return;
            }

            Pause(fragment);
            if (fragment.Started)
            {
                fragment.Started = false;
                fragment.OnStop();
            }

            fragment.OnDestroyView();
            fragment.View?.Parent?.RemoveView(fragment.View);
            fragment.View = null;
            if (!keep)
            {
                fragment.Created = false;
                fragment.OnDestroy();
                fragment.Activity = null;
            }
        }

        private static void Resume(Fragment fragment)
        {
            if (!fragment.Started)
            {
                fragment.Started = true;
                fragment.OnStart();
            }

            if (!fragment.Resumed)
            {
                fragment.Resumed = true;
                fragment.OnResume();
            }
        }

        private static void Pause(Fragment fragment)
        {
            if (fragment.Resumed)
            {
                fragment.Resumed = false;
                fragment.OnPause();
            }
        }

        internal void ResumeAll() => _added.ToList().ForEach(Resume);

        internal void PauseAll() => _added.ToList().ForEach(Pause);

        internal void DestroyAll()
        {
            foreach (var fragment in _added.ToList())
            {
                RemoveFragment(fragment, false);
            }

            _backStack.Clear();
        }
    }

    public static class ActivityCompat
    {
        public interface IOnRequestPermissionsResultCallback
        {
            void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults);
        }
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            public Builder SetSmallIcon(int icon)
            {
                _notification.SmallIcon = icon;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                _notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            public Builder SetContent(RemoteViews views)
            {
                _notification.ContentView = views;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                _notification.ContentTitle = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.ContentText = text;
                return this;
            }

            public Notification Build() => _notification;
        }
    }

    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        private NotificationManagerCompat()
        {
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        public void Notify(int id, Notification notification) => NotificationManager.Instance.Notify(id, notification);
    }
}
