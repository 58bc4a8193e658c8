// Stand-in for MvvmCross.Droid.Support (activity and fragment bases, drawer toggle): written from this repository's callers; not the real library.
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>A view that shows a view model (activities and fragments of the bases below).</summary>
    public interface IMvxAndroidView
    {
        IMvxViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    using MvvmCross.Platforms.Android.Views;

    /// <summary>Takes its view model from the presenter through the intent and tells it of the lifecycle.</summary>
    public class MvxAppCompatActivity : AppCompatActivity, IMvxAndroidView
    {
        public IMvxViewModel ViewModel { get; set; }

        /// <summary>Its layout is in place, so fragments can go into its containers.</summary>
        internal bool HasBeenResumed { get; private set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ViewModel ??= MvxAppCompatViewPresenter.TakeViewModel(Intent) ?? MvxAppCompatViewPresenter.LoadViewModel(GetType());
            MvxAndroidCurrentTopActivity.OnFront(this);
            ViewModel?.ViewCreated();
        }

        protected override void OnNewIntent(global::Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);
            ViewModel = MvxAppCompatViewPresenter.TakeViewModel(intent) ?? ViewModel;
        }

        protected override void OnResume()
        {
            base.OnResume();
            MvxAndroidCurrentTopActivity.OnFront(this);
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
            HasBeenResumed = true;
            MvxAppCompatViewPresenter.ActivityReady(this);
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            ViewModel?.ViewDisappeared();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            MvxAndroidCurrentTopActivity.OnGone(this);
            ViewModel?.ViewDestroy(IsFinishing);
            base.OnDestroy();
        }
    }

    public class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>Toggles the drawer from the toolbar's navigation button and tells of the drawer opening.</summary>
    public class MvxActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly DrawerLayout _drawerLayout;

        /// <summary>
        /// The open and close description resources are ignored here. The support library's
        /// ActionBarDrawerToggle uses them as the navigation button's accessibility text while the
        /// drawer is closed or open.
        /// </summary>
        public MvxActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            _drawerLayout = drawerLayout;
            if (toolbar != null)
                toolbar.NavigationClick += (sender, e) => Toggle();
        }

        public event EventHandler DrawerOpened;

        private void Toggle()
        {
            if (_drawerLayout == null)
                return;
            if (_drawerLayout.IsDrawerOpen(GravityCompat.Start))
                _drawerLayout.CloseDrawers();
            else
                _drawerLayout.OpenDrawer(GravityCompat.Start);
        }

        /// <summary>
        /// Empty here. The support library's ActionBarDrawerToggle reloads its indicator for the
        /// new configuration and syncs it to the drawer.
        /// </summary>
        public void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
        {
        }

        /// <summary>
        /// Does nothing here, so the toolbar gets no drawer indicator from this toggle. The support
        /// library's toggle sets the indicator to match whether the drawer is open.
        /// </summary>
        public void SyncState()
        {
        }

        public void OnDrawerOpened(View drawerView) => DrawerOpened?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Closing raises nothing in this stub, whereas MvvmCross's toggle raises a DrawerClosed
        /// event.
        /// </summary>
        public void OnDrawerClosed(View drawerView)
        {
        }
    }
}

namespace MvvmCross.Droid.Support.V4
{
    using MvvmCross.Platforms.Android.Views;

    /// <summary>The presenter sets ViewModel before the fragment's view is created; BindingInflate binds against it.</summary>
    public class MvxFragment : global::Android.Support.V4.App.Fragment, IMvxAndroidView, IMvxAndroidBindingContextOwner
    {
        public IMvxViewModel ViewModel { get; set; }

        public object DataContext => ViewModel;

        public LayoutInflater BindingInflater => Activity?.LayoutInflater ?? LayoutInflater.From(Context);

        public IList<IDisposable> Bindings { get; } = new List<IDisposable>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ViewModel?.ViewCreated();
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            ViewModel?.ViewDisappeared();
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            this.ClearBindings();
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy();
            base.OnDestroy();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>Shown as a dialog over the host activity by the presenter.</summary>
    public class MvxDialogFragment : global::Android.Support.V4.App.DialogFragment, IMvxAndroidView, IMvxAndroidBindingContextOwner
    {
        public IMvxViewModel ViewModel { get; set; }

        public object DataContext => ViewModel;

        public LayoutInflater BindingInflater => Activity?.LayoutInflater ?? LayoutInflater.From(Context);

        public IList<IDisposable> Bindings { get; } = new List<IDisposable>();

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        public override void OnDestroyView()
        {
            this.ClearBindings();
            base.OnDestroyView();
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
