/*
 * Fragment base classes that inflate an MvvmCross-bound layout, connect an optional toolbar to the
 * host activity's navigation drawer, and tint the bottom-navigation buttons to mark the current
 * tab. The generic subclass calls SetCurrentTab on a NavigationCommandsViewModel before the base
 * inflate runs, and that inflate reads the static CurrentTab to choose tints. The drawer toggle
 * made in OnCreateView is synced in OnActivityCreated, updated on configuration changes and
 * removed from the drawer in OnDestroyView. Each of those steps runs only when a toolbar was
 * found.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DorroTra.Core.ViewModels;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace DorroTra.Android.Views
{
    public abstract class BaseFragment : MvxFragment
    {
        /// <summary>
        /// Layout resource that OnCreateView inflates and binds; each subclass supplies its own.
        /// </summary>
        protected abstract int FragmentId { get; }

        private Toolbar _toolbar;
        private MvxActionBarDrawerToggle _drawerToggle;

        protected BaseFragment()
        {
            // The fragment instance is kept across activity recreation while its view is rebuilt,
            // so the same toggle fields are reused for each new view.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is inflated with a null parent, so it is not attached here and no layout
            // params come from the container.
            View view = this.BindingInflate(FragmentId, null);

            if (view != null)
            {
                _toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
                if (_toolbar != null)
                {
                    (Activity as MvxAppCompatActivity)?.SetSupportActionBar(_toolbar);
                    (Activity as MvxAppCompatActivity)?.SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
                    // The host activity must be a MainView: the direct cast fails for any other
                    // activity type, and the null checks only cover a null activity or drawer.
                    _drawerToggle = new MvxActionBarDrawerToggle(Activity, ((MainView)Activity)?.DrawerLayout, _toolbar, Resource.String.drawer_open, Resource.String.drawer_close);
                    _drawerToggle.DrawerOpened += (sender, e) =>
                    {
                        ((MainView)Activity)?.HideSoftKeyboard();
                    };
                    ((MainView)Activity)?.DrawerLayout?.AddDrawerListener(_drawerToggle);
                }
                LinearLayout navArea = view.FindViewById<LinearLayout>(Resource.Id.bottom_navigation);
                if (navArea == null)
                    return view;
                for (int i = navArea.ChildCount - 1; i >= 0; i--)
                {
                    if (!(navArea.GetChildAt(i) is ImageButton button))
                    {
                        continue;
                    }
                    int colorResourceId = ButtonId() == button.Id ? Resource.Color.selected_nav_button : Resource.Color.deselected_nav_button;
                    // Multiply blends the icon's pixels with the tint. For example, when
                    // CurrentTab is Orders, botonOrders gets selected_nav_button and every other
                    // ImageButton gets deselected_nav_button.
                    button.SetColorFilter(new Color(ContextCompat.GetColor(Activity, colorResourceId)), PorterDuff.Mode.Multiply);
                }
            }
            return view;
        }

        /// <summary>
        /// Maps the static CurrentTab to a button id. A tab not listed here falls back to
        /// botonMenu.
        /// </summary>
        private static int ButtonId()
        {
            var id = Resource.Id.botonMenu;
            switch (NavigationCommandsViewModel.CurrentTab)
            {
                case NavTab.Menu:
                    id = Resource.Id.botonMenu;
                    break;
                case NavTab.Orders:
                    id = Resource.Id.botonOrders;
                    break;
                case NavTab.Customers:
                    id = Resource.Id.botonCustomers;
                    break;
                case NavTab.Products:
                    id = Resource.Id.botonProducts;
                    break;
                case NavTab.Services:
                    // The Services tab is marked by the button with id botonPackages.
                    id = Resource.Id.botonPackages;
                    break;
                case NavTab.Kits:
                    id = Resource.Id.botonKits;
                    break;
                case NavTab.Bundles:
                    id = Resource.Id.botonBundles;
                    break;
            }

            return id;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // A toggle exists only if a toolbar was found, so fragments without a toolbar skip
            // this.
            if (_toolbar != null)
            {
                _drawerToggle?.OnConfigurationChanged(newConfig);
            }
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (_toolbar != null)
            {
                // Brings the toggle's indicator in line with the drawer's open or closed state
                // once the activity exists.
                _drawerToggle?.SyncState();
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // The toggle added for this view goes with it, so a recreated view leaves one toggle.
            if (_toolbar != null)
            {
                ((MainView)Activity)?.DrawerLayout?.RemoveDrawerListener(_drawerToggle);
            }
        }
    }

    public abstract class BaseFragment<TViewModel> : BaseFragment where TViewModel : class, MvvmCross.ViewModels.IMvxViewModel
    {
        /// <summary>
        /// Typed view of the base ViewModel; the getter's cast throws if the bound view model is
        /// not a TViewModel.
        /// </summary>
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (ViewModel is NavigationCommandsViewModel viewModel)
            {
                viewModel.SetCurrentTab();
            }

            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }
}
