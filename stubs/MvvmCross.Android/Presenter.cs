// Stand-in for MvvmCross's Android view presenter and its presentation attributes: written from this repository's callers; not the real library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.V4.App;
using MvvmCross.Base;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxActivityPresentationAttribute : Attribute
    {
    }

    /// <summary>The fragment goes into the container of the activity that shows the host view model.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxFragmentPresentationAttribute : Attribute
    {
        /// <summary>
        /// In this stub a fragment content id that is left at its default stays zero, whereas
        /// MvvmCross defaults it to the platform's content view id (Android.Resource.Id.Content).
        /// </summary>
        public MvxFragmentPresentationAttribute(Type activityHostViewModelType = null, int fragmentContentId = 0, bool addToBackStack = false)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
        }

        public Type ActivityHostViewModelType { get; set; }
        public int FragmentContentId { get; set; }
        public bool AddToBackStack { get; set; }
    }

    /// <summary>The dialog fragment is shown over the current activity.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxDialogFragmentPresentationAttribute : Attribute
    {
    }
}

namespace MvvmCross.Platforms.Android.Presenters
{
    /// <summary>
    /// Finds the view of a view model among the views of the app's assemblies (the type argument of
    /// its MvvmCross base) and shows it as its attribute says: an activity is started with the view
    /// model handed over through the intent, a fragment goes into its host activity's container
    /// (waiting for that activity if it is still starting), a dialog fragment is shown as a dialog.
    /// All on the main thread.
    /// </summary>
    public class MvxAppCompatViewPresenter : IMvxViewPresenter
    {
        private const string ViewModelKey = "mvx_view_model";
        private static readonly Dictionary<string, IMvxViewModel> HandedOver = new Dictionary<string, IMvxViewModel>();
        private static readonly List<(Type Host, Action<FragmentActivity> Show)> Waiting = new List<(Type, Action<FragmentActivity>)>();
        private readonly Dictionary<Type, Type> _views = new Dictionary<Type, Type>();
        private readonly HashSet<Fragment> _backStacked = new HashSet<Fragment>();

        public MvxAppCompatViewPresenter(IEnumerable<Assembly> assemblies)
        {
            lock (Waiting)
                Waiting.Clear();
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract && typeof(IMvxAndroidView).IsAssignableFrom(t)))
            {
                var viewModelType = ViewModelTypeOf(type);
                if (viewModelType != null)
                    _views[viewModelType] = type;
            }
        }

        private static Type ViewModelTypeOf(Type viewType)
        {
            for (var t = viewType; t != null; t = t.BaseType)
            {
                var argument = t.IsGenericType ? t.GetGenericArguments().FirstOrDefault(a => typeof(IMvxViewModel).IsAssignableFrom(a)) : null;
                if (argument != null)
                    return argument;
            }
            return null;
        }

        private Type ViewOf(Type viewModelType)
        {
            return _views.TryGetValue(viewModelType, out var view) ? view : throw new MvxException("No view shows " + viewModelType.Name);
        }

        public static IMvxViewModel TakeViewModel(Intent intent)
        {
            var key = intent?.GetStringExtra(ViewModelKey);
            if (key == null)
                return null;
            lock (HandedOver)
            {
                HandedOver.Remove(key, out var viewModel);
                return viewModel;
            }
        }

        /// <summary>
        /// For an activity started without a view model (e.g. from a notification): a new one of its
        /// type, prepared and initializing, as navigation would make it.
        /// </summary>
        public static IMvxViewModel LoadViewModel(Type viewType)
        {
            var viewModelType = ViewModelTypeOf(viewType);
            if (viewModelType == null || Mvx.IoCProvider == null)
                return null;
            var viewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);
            viewModel.Prepare();
            viewModel.Initialize().ContinueWith(t => System.Diagnostics.Trace.WriteLine("Initialize failed: " + t.Exception.ToLongString()),
                TaskContinuationOptions.OnlyOnFaulted);
            return viewModel;
        }

        /// <summary>Called by the activity bases when resumed: fragments waiting for this host are shown.</summary>
        public static void ActivityReady(FragmentActivity activity)
        {
            List<(Type Host, Action<FragmentActivity> Show)> ready;
            lock (Waiting)
            {
                ready = Waiting.Where(w => w.Host.IsInstanceOfType(activity)).ToList();
                Waiting.RemoveAll(ready.Contains);
            }
            foreach (var waiting in ready)
                waiting.Show(activity);
        }

        public async Task<bool> Show(MvxViewModelRequest request)
        {
            var viewType = ViewOf(request.ViewModelType);
            await OnMainThread(() =>
            {
                if (typeof(Activity).IsAssignableFrom(viewType))
                    ShowActivity(viewType, request.ViewModelInstance);
                else if (typeof(DialogFragment).IsAssignableFrom(viewType))
                    ShowDialog(viewType, request.ViewModelInstance);
                else
                    ShowFragment(viewType, request.ViewModelInstance);
            });
            return true;
        }

        private static void ShowActivity(Type viewType, IMvxViewModel viewModel)
        {
            var key = Guid.NewGuid().ToString("N");
            lock (HandedOver)
                HandedOver[key] = viewModel;
            Context context = MvxAndroidCurrentTopActivity.Activities.LastOrDefault() ?? Application.Context;
            context.StartActivity(new Intent(context, viewType).PutExtra(ViewModelKey, key));
        }

        private void ShowFragment(Type viewType, IMvxViewModel viewModel)
        {
            // In this stub a fragment view without this attribute throws an MvxException, whereas
            // MvvmCross builds a default presentation that hosts the fragment in the current
            // activity's content view.
            var attribute = viewType.GetCustomAttribute<MvxFragmentPresentationAttribute>()
                ?? throw new MvxException(viewType.Name + " has no presentation attribute");
            var hostType = ViewOf(attribute.ActivityHostViewModelType);
            Action<FragmentActivity> show = host =>
            {
                var fragment = (Fragment)Activator.CreateInstance(viewType);
                ((IMvxAndroidView)fragment).ViewModel = viewModel;
                var transaction = host.SupportFragmentManager.BeginTransaction()
                    .Replace(attribute.FragmentContentId, fragment, viewType.Name);
                if (attribute.AddToBackStack)
                {
                    transaction.AddToBackStack(viewType.Name);
                    _backStacked.Add(fragment);
                }
                transaction.Commit();
            };
            var ready = MvxAndroidCurrentTopActivity.Activities.OfType<MvxAppCompatActivity>().LastOrDefault(a => hostType.IsInstanceOfType(a) && a.HasBeenResumed);
            if (ready != null)
                show(ready);
            else
                lock (Waiting)
                    Waiting.Add((hostType, show));
        }

        private static void ShowDialog(Type viewType, IMvxViewModel viewModel)
        {
            var host = (FragmentActivity)MvxAndroidCurrentTopActivity.Activities.LastOrDefault(a => a is FragmentActivity)
                ?? throw new MvxException("No activity to show " + viewType.Name + " over");
            var dialog = (DialogFragment)Activator.CreateInstance(viewType);
            ((IMvxAndroidView)dialog).ViewModel = viewModel;
            dialog.Show(host.SupportFragmentManager, viewType.Name);
        }

        /// <summary>Dismisses the dialog, pops or removes the fragment, or finishes the activity that shows the view model.</summary>
        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            var closed = false;
            await OnMainThread(() =>
            {
                foreach (var activity in MvxAndroidCurrentTopActivity.Activities.Reverse())
                {
                    var manager = (activity as FragmentActivity)?.SupportFragmentManager;
                    var fragment = manager?.Fragments.LastOrDefault(f => (f as IMvxAndroidView)?.ViewModel == viewModel);
                    if (fragment is DialogFragment dialog)
                        dialog.Dismiss();
                    else if (fragment != null && _backStacked.Remove(fragment))
                        manager.PopBackStackImmediate();
                    else if (fragment != null)
                        manager.BeginTransaction().Remove(fragment).Commit();
                    else if ((activity as IMvxAndroidView)?.ViewModel == viewModel)
                        activity.Finish();
                    else
                        continue;
                    closed = true;
                    return;
                }
            });
            return closed;
        }

        private static Task OnMainThread(Action action)
        {
            return MvxMainThreadDispatcher.Instance?.ExecuteOnMainThreadAsync(action, false) ?? Task.Run(action);
        }
    }
}
