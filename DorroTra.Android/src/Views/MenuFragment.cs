/*
 * Fills the navigation drawer's menu, which sits in the menu frame, and turns item taps into
 * view-model commands. OnCreateView inflates the menu layout with bindings. It checks nav_camera,
 * and gives the other known items a localized title, an icon and a non-checkable state. When an
 * item is tapped, the previous selection is unchecked, the tapped item is marked checked and
 * remembered, and Navigate runs. Navigate closes the drawer, waits briefly and then executes the
 * matching command; for logout, it first clears the whole back stack.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Views
{
	[MvxFragmentPresentation(
		typeof(MainViewModel),
		Resource.Id.menu_frame,
		false)]
	[global::Android.Runtime.Register("DorroTra.Android.views.MenuView")]
	public class MenuFragment : MvvmCross.Droid.Support.V4.MvxFragment<MenuViewModel>, NavigationView.IOnNavigationItemSelectedListener
	{
		private NavigationView _navigationView;
		private IMenuItem _previousMenuItem;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base result is discarded. The view returned is the one inflated below, which
			// carries the bindings.
			base.OnCreateView(inflater, container, savedInstanceState);
			var viewGroup = this.BindingInflate(Resource.Layout.view_menu, null);
			// If inflation fails, an empty View keeps the fragment from returning null.
			if (viewGroup == null)
				return new View(Application.Context);

			_navigationView = viewGroup.FindViewById<NavigationView>(Resource.Id.navigationView);
			// Without a NavigationView, or a menu on it, the view is returned without a listener
			// or item setup.
			if (_navigationView == null)
				return viewGroup;
			
			_navigationView.SetNavigationItemSelectedListener(this);
			if (_navigationView.Menu == null)
				return viewGroup;
						
			// nav_camera is the only item checked at start. The items set up below are made
			// non-checkable, so they never show a check until they are tapped.
			_navigationView.Menu.FindItem(Resource.Id.nav_camera)?.SetChecked(true);
			
			var personalInfo = _navigationView.Menu.FindItem(Resource.Id.nav_personal_info);
			if (personalInfo != null)
			{
				personalInfo.SetTitle(Core.Resources.Strings.Profile);
				personalInfo.SetCheckable(false);
				var icon = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_perm_contact_calendar);
				personalInfo.SetIcon(icon);
			}

			// The checked nav_camera counts as the prior selection, so the first selection unchecks
			// it.
			_previousMenuItem = _navigationView.Menu.FindItem(Resource.Id.nav_camera);

			var orders = _navigationView.Menu.FindItem(Resource.Id.nav_orders);
			if (orders != null)
			{
				orders.SetTitle(Core.Resources.Strings.Orders);
				orders.SetCheckable(false);
				var icon = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_list_bulleted);
				orders.SetIcon(icon);
			}

			var contracts = _navigationView.Menu.FindItem(Resource.Id.nav_contracts);
			if (contracts != null)
			{
				contracts.SetTitle(Core.Resources.Strings.MenuMyContract);
				contracts.SetCheckable(false);
				var icon = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_assignment_white_24px);
				contracts.SetIcon(icon);
			}

			var prepaids = _navigationView.Menu.FindItem(Resource.Id.nav_prepaids);
			if (prepaids != null)
			{
				prepaids.SetTitle(Core.Resources.Strings.Prepaids);
				prepaids.SetCheckable(false);
				var icon = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_attach_money_white_24px);
				prepaids.SetIcon(icon);
			}

			var creditCards = _navigationView.Menu.FindItem(Resource.Id.nav_credit_cards);
			if (creditCards != null)
			{
				creditCards.SetTitle(Core.Resources.Strings.MenuCreditCards);
				creditCards.SetCheckable(false);
				var icon = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_credit_card_white_24px);
				creditCards.SetIcon(icon);
			}

			var shipping = _navigationView.Menu.FindItem(Resource.Id.nav_shipping);
			if (shipping != null)
			{
				shipping.SetTitle(Core.Resources.Strings.ShippingTitle);
				shipping.SetCheckable(false);
				var icon = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_card_travel);
				shipping.SetIcon(icon);
			}

			var logout = _navigationView.Menu.FindItem(Resource.Id.nav_logout);
			if (logout != null)
			{
				logout.SetTitle(Core.Resources.Strings.Logout);
				logout.SetCheckable(false);
				var icon = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_power_settings_new);
				logout.SetIcon(icon);
			}
			
			return viewGroup;
		}

		public bool OnNavigationItemSelected(IMenuItem item)
		{
			// A null item is consumed with no change to the selection.
			if (item == null)
				return true;

			_previousMenuItem?.SetChecked(false);

			// An item that was made non-checkable must be made checkable again, or SetChecked
			// would not show it.
			item.SetCheckable(true);
			item.SetChecked(true);

			_previousMenuItem = item;

			// Close menu after making selection
			Navigate(item.ItemId).ConfigureAwait(false);
			// The task from Navigate is not awaited, so true is returned at once while the drawer
			// closes and the command runs later.
			return true;
		}

		/// <summary>
		/// Close the hamburger menu and navigate second
		/// </summary>
		private async Task Navigate(int itemId)
		{
			((MainView)Activity)?.DrawerLayout?.CloseDrawers();
			// The 250 ms pause lets the drawer begin closing before the command changes the
			// content.
			await Task.Delay(250);
			// The view model is checked after the delay, since the fragment may have lost it in
			// the meantime.
			if (ViewModel == null)
				return;

			switch (itemId)
			{
				case Resource.Id.nav_personal_info:
					ViewModel.OpenPersonalInfoCommand?.Execute(null);
					break;
				case Resource.Id.nav_orders:
					ViewModel.OpenOrdersCommand?.Execute(null);
					break;
				case Resource.Id.nav_contracts:
					ViewModel.OpenContractsCommand?.Execute(null);
					break;
				case Resource.Id.nav_prepaids:
					ViewModel.OpenPrepaidsCommand?.Execute(null);
					break;
				case Resource.Id.nav_credit_cards:
					ViewModel.OpenCreditCardsCommand?.Execute(null);
					break;
				case Resource.Id.nav_shipping:
					ViewModel.OpenShippingsCommand?.Execute(null);
					break;
				case Resource.Id.nav_logout:
					var fragmentManager = Activity?.SupportFragmentManager;
					// With a null name, PopBackStackInclusive pops every back-stack entry, so no
					// earlier screen stays reachable after logout.
					fragmentManager?.PopBackStack(null, FragmentManager.PopBackStackInclusive);
					ViewModel?.LogoutCommand?.Execute(null);
					break;
				default:
					// Item ids without a case, such as nav_camera, are only logged.
					Logs.Log($"MainView.Navigate: unknown case {itemId}");
					break;
			}
		}
	}
}
