/*
 * Shows one order split into sections, with a row of buttons that scroll to a section and mark
 * their own button as selected. OnCreateView looks up the buttons and scroll view in the bound
 * layout and subscribes to the view model's property changes. When the order is already loaded, it
 * also creates a RecyclerView adapter for each non-empty list and fills the totals table. Rental
 * and sale orders use different section sets. When OrderDetail changes later, the handler resets
 * section visibility, refreshes existing adapters or creates missing ones, and rebuilds the
 * totals. Because the base class retains the instance, OnDestroyView unsubscribes and drops the
 * adapters and the view so the next view starts from nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using DorroTra.Core.ViewModels;
using Android.Support.V4.Widget;
using DorroTra.Android.Adapters;
using Android.Util;
using Android.Content.Res;
using Android.Support.Design.Internal;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using DorroTra.Android.Helpers;

namespace DorroTra.Android.Views
{
    /// <summary>
    /// Shown inside the main screen's content frame and added to the back stack, so Back returns to
    /// the previous screen.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = true)]
    [Register("DorroTra.Android.views.OrderDetailFragment")]
    public class OrderDetailFragment : BaseFragment<OrderDetailViewModel>
    {
        /// <summary>
        /// One adapter per list section. A null field means no list is wired to the current view
        /// yet, and both OnCreateView and the change handler use that to choose between creating an
        /// adapter and refreshing one.
        /// </summary>
        private OrderDetailSaleProductsAdapter _saleProductsAdapter;
        private OrderDetailSaleKitsAdapter _saleKitsAdapter;
        private OrderDetailSaleServicePlansAdapter _saleServicePlansAdapter;
        private OrderDetailRentalAccessoriesAdapter _rentalAccessoriesAdapter;
        private OrderDetailRentalDevicesAndBundlesAdapter _rentalDevicesAndBundlesAdapter;
        private OrderDetailAdditionalsAdapter _additionalsAdapter;

        /// <summary>
        /// Root of the bound layout, used for every lookup below; it is null after OnDestroyView,
        /// so the Init methods and ScrollToView return early from then on.
        /// </summary>
        private View _view;
        private ScrollView _scrollOrder;

        private Button _buttonInfo;
        private Button _buttonPlans;
        private Button _buttonProducts;
        private Button _buttonAdditionals;
        private Button _buttonKits;
        private Button _buttonDevicesAndPlans;
        private Button _buttonAccessories;

        /// <summary>
        /// Used only by SwitchButtonsBackground to repaint all section buttons at once.
        /// </summary>
        private List<Button> _buttons;

        /// <summary>
        /// Read by the base class, which inflates this layout with bindings.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_order_detail;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The typed base records the current tab before inflating; the result can be null,
            // which is why every lookup below uses ?. on it.
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            // Found first, so the section setup below and a later OrderDetail change show or hide
            // this view's buttons, not those of a destroyed one.
            _scrollOrder = _view?.FindViewById<ScrollView>(Resource.Id.scroll);
            _buttonInfo = _view?.FindViewById<Button>(Resource.Id.buttonInfo);
            _buttonProducts = _view?.FindViewById<Button>(Resource.Id.buttonProducts);
            _buttonPlans = _view?.FindViewById<Button>(Resource.Id.buttonPlans);
            _buttonAdditionals = _view?.FindViewById<Button>(Resource.Id.buttonAdditionals);
            _buttonKits = _view?.FindViewById<Button>(Resource.Id.buttonKits);
            _buttonDevicesAndPlans = _view?.FindViewById<Button>(Resource.Id.buttonDevicesAndPlans);
            _buttonAccessories = _view?.FindViewById<Button>(Resource.Id.buttonAccessories);

            // Order matches the section buttons; entries may be null when a button is absent from
            // the layout.
            _buttons = new List<Button>
            {
                _buttonInfo,
                _buttonProducts,
                _buttonPlans,
                _buttonAdditionals,
                _buttonKits,
                _buttonDevicesAndPlans,
                _buttonAccessories
            };

            // Without a view model, the buttons are still found, so OnResume can attach their
            // handlers, but no lists, totals or change subscription are set up.
            if (ViewModel == null)
            {
                return _view;
            }

            // Subscribed before the null order check so a later load of the order still fills the
            // lists; removed again in OnDestroyView.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            // Order not loaded yet: the lists are built later by ViewModelOnPropertyChanged when
            // OrderDetail is raised.
            if (ViewModel?.OrderDetail == null)
            {
                return _view;
            }

            // For rentals the service plans list feeds the devices and bundles section and the
            // products list feeds the accessories section.
            if (ViewModel.OrderDetail.IsRent)
            {
                // A null list makes the lifted comparison null > 0 false, so a null list and an
                // empty list both skip the adapter here, and the section keeps its layout
                // visibility.
                if (_rentalDevicesAndBundlesAdapter == null && ViewModel?.OrderDetail?.OrderDetailServicePlans?.Count > 0)
                {
                    InitRentalDevicesAndBundlesAdapter();
                }
                if (_rentalAccessoriesAdapter == null && ViewModel?.OrderDetail?.OrderDetailProducts?.Count > 0)
                {
                    InitRentalAccessoriesAdapter();
                }
            }
            else
            {
                // Sale orders use the products, service plans and kits lists; the rental recycler
                // views are left untouched.
                if (_saleProductsAdapter == null)
                {
                    if (ViewModel.OrderDetail.OrderDetailProducts?.Count > 0)
                    {
                        InitSaleProductsAdapter();   
                    }
                }
                if (_saleServicePlansAdapter == null && ViewModel?.OrderDetail?.OrderDetailServicePlans?.Count > 0)
                {
                    InitSaleServicePlansAdapter();
                }
                if (_saleKitsAdapter == null && ViewModel?.OrderDetail?.OrderDetailKits?.Count > 0)
                {
                    InitSaleKitsAdapter();
                }
            }

            // A rental order without products still gets its (empty) accessories list, which hides
            // the accessories section title; sale orders have no accessories list.
            if (ViewModel.OrderDetail.IsRent && _rentalAccessoriesAdapter == null)
            {
                // Runs after the rental branch, so when products were present the adapter already
                // exists and this is skipped; only an empty or null product list reaches here.
                InitRentalAccessoriesAdapter();
            }

            // Additionals and totals are shared by sale and rental orders.
            if (_additionalsAdapter == null && ViewModel?.OrderDetail?.OrderDetailAdditionals?.Count > 0)
            {
                InitOrderDetailAdditionalsAdapter();
            }
            // With a null or empty total list the table is not touched here and keeps whatever the
            // layout defines.
            if (ViewModel?.OrderDetail?.OrderDetailTotal?.Count > 0)
            {
                InitOrderDetailTotal();
            }

            return _view;
        }

        /// <summary>
        /// Each section button gets its own handler; a button missing from the layout is passed as
        /// null to the helper.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            // Handlers are attached on resume and detached on pause, so taps are ignored while the
            // screen is not in the foreground.
            ViewHelper.SetClickEvent(_buttonInfo, ButtonInfoOnClick);
            ViewHelper.SetClickEvent(_buttonProducts, ButtonProductsOnClick);
            ViewHelper.SetClickEvent(_buttonPlans, ButtonPlansOnClick);
            ViewHelper.SetClickEvent(_buttonAdditionals, ButtonAdditionalsOnClick);
            ViewHelper.SetClickEvent(_buttonKits, ButtonKitsOnClick);
            ViewHelper.SetClickEvent(_buttonDevicesAndPlans, ButtonDevicesAndPlansOnClick);
            ViewHelper.SetClickEvent(_buttonAccessories, ButtonAccessoriesOnClick);
        }

        /// <summary>
        /// Handlers are removed before base.OnPause, in the same button order as they were added.
        /// </summary>
        public override void OnPause()
        {
            ViewHelper.UnsetClickEvent(_buttonInfo, ButtonInfoOnClick);
            ViewHelper.UnsetClickEvent(_buttonProducts, ButtonProductsOnClick);
            ViewHelper.UnsetClickEvent(_buttonPlans, ButtonPlansOnClick);
            ViewHelper.UnsetClickEvent(_buttonAdditionals, ButtonAdditionalsOnClick);
            ViewHelper.UnsetClickEvent(_buttonKits, ButtonKitsOnClick);
            ViewHelper.UnsetClickEvent(_buttonDevicesAndPlans, ButtonDevicesAndPlansOnClick);
            ViewHelper.UnsetClickEvent(_buttonAccessories, ButtonAccessoriesOnClick);
            base.OnPause();
        }

        /// <summary>
        /// Every click handler follows this pattern: scroll to the section's layout, then highlight
        /// the button that raised the click, which arrives as sender.
        /// </summary>
        private void ButtonInfoOnClick(object sender, EventArgs e)
        {
            ScrollToView(Resource.Id.layout_info);

            SwitchButtonsBackground(sender);
        }

        /// <summary>
        /// Marks the tapped button as selected and every other section button as deselected; a null
        /// sender leaves all backgrounds unchanged.
        /// </summary>
        private void SwitchButtonsBackground(object sender)
        {
            // A null sender returns before any button is repainted.
            if (sender == null)
            {
                return;
            }

            // _buttons is null only before the first OnCreateView; null entries stand for buttons
            // absent from the layout and are skipped.
            _buttons?.ForEach(button =>
            {
                if (button == null)
                {
                    return;
                }

                // Equals compares each list entry with the clicked button, so only that one gets
                // the selected drawable, e.g. tapping Kits paints Kits selected and the other six
                // deselected.
                button.SetBackgroundResource(button.Equals(sender) ? Resource.Drawable.selected_tab_button : Resource.Drawable.deselected_tab_button);
            });
        }

        private void ButtonProductsOnClick(object sender, EventArgs e)
        {
            ScrollToView(Resource.Id.layout_sale_products);

            SwitchButtonsBackground(sender);
        }

        private void ButtonPlansOnClick(object sender, EventArgs e)
        {
            ScrollToView(Resource.Id.layout_services_plans);

            SwitchButtonsBackground(sender);
        }

        private void ButtonDevicesAndPlansOnClick(object sender, EventArgs e)
        {
            ScrollToView(Resource.Id.layout_rental_plans_and_devices);

            SwitchButtonsBackground(sender);
        }

        private void ButtonKitsOnClick(object sender, EventArgs e)
        {
            ScrollToView(Resource.Id.layout_kits);

            SwitchButtonsBackground(sender);
        }

        private void ButtonAdditionalsOnClick(object sender, EventArgs e)
        {
            ScrollToView(Resource.Id.layout_additionals);

            SwitchButtonsBackground(sender);
        }

        private void ButtonAccessoriesOnClick(object sender, EventArgs e)
        {
            ScrollToView(Resource.Id.layout_accessories);

            SwitchButtonsBackground(sender);
        }

        /// <summary>
        /// Looks the section up inside the current view; an unknown id, or a call after
        /// OnDestroyView, does nothing.
        /// </summary>
        private void ScrollToView(int id)
        {
            var container = _view?.FindViewById<View>(id);
            // The scroll is posted to the UI thread, and container.Top is read when that posted
            // action runs.
            if(container == null) return;
            // The section's Top is relative to its direct parent, so the scroll lands on the
            // section only when it sits directly in the scroll view's content.
            Activity?.RunOnUiThread(() => _scrollOrder?.ScrollTo(0, container.Top));
        }

        public override void OnDestroyView()
        {
            // Adapters and the view are cleared because the instance is retained; the next
            // OnCreateView builds new adapters for the new views.
            base.OnDestroyView();

            // Must mirror the subscription in OnCreateView, otherwise the retained instance would
            // keep reacting to changes with no view behind it.
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }

            // Clearing the adapters makes the next OnCreateView create fresh ones bound to the new
            // recycler views. The button and scroll fields are not cleared, but they are
            // reassigned there.
            _saleProductsAdapter = null;
            _saleServicePlansAdapter = null;
            _saleKitsAdapter = null;
            _rentalAccessoriesAdapter = null;
            _rentalDevicesAndBundlesAdapter = null;
            _additionalsAdapter = null;
            _view = null;
        }

        /// <summary>
        /// Rebuilds only on a change to OrderDetail; existing adapters are refreshed on the UI
        /// thread, missing ones are created against the current view.
        /// </summary>
        private void ViewModelOnPropertyChanged(object o, PropertyChangedEventArgs args)
        {
            // Events without a property name, or arriving before an order exists, change nothing.
            if (args?.PropertyName == null || ViewModel?.OrderDetail == null)
            {
                return;
            }

            // nameof yields "OrderDetail", so changes to any other view model property are
            // ignored.
            if (!args.PropertyName.Equals(nameof(ViewModel.OrderDetail)))
            {
                return;
            }

            // For rentals the section visibility is set first, then the list is refreshed or
            // created; the rental accessories section follows the products list.
            if (ViewModel.OrderDetail.IsRent)
            {
                SetRentalPlansAndDevicesTitleVisibility();

                if (_rentalDevicesAndBundlesAdapter != null)
                {
                    // Adapter notifications touch the RecyclerView, which Android allows only on
                    // the UI thread, so they are posted through the activity; a detached fragment
                    // with no activity skips the refresh.
                    Activity?.RunOnUiThread(() => 
                    {
                        _rentalDevicesAndBundlesAdapter?.NotifyDataSetChanged();
                    });
                    
                }
                else
                {
                    // Unlike OnCreateView, this path creates the adapter without checking the list
                    // count, so an empty list still gets an adapter while its section is hidden by
                    // the visibility setter.
                    InitRentalDevicesAndBundlesAdapter();
                }

                SetRentAccessoriesTitleVisibility();

                if (_rentalAccessoriesAdapter != null)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        _rentalAccessoriesAdapter?.NotifyDataSetChanged();
                    });
                }
                else
                {
                    InitRentalAccessoriesAdapter();
                }
            }
            else
            {
                // Sale orders refresh products, service plans and kits, each in the same order:
                // visibility, then refresh or create.
                SetSaleProductsTitleVisibility();

                if (_saleProductsAdapter != null)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        _saleProductsAdapter?.NotifyDataSetChanged();
                    });
                }
                else
                {
                    InitSaleProductsAdapter();
                }

                SetSaleServicePlansTitleVisibility();

                if (_saleServicePlansAdapter != null)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        _saleServicePlansAdapter?.NotifyDataSetChanged();
                    });
                }
                else
                {
                    InitSaleServicePlansAdapter();
                }

                SetSaleKitTitleVisibility();

                if (_saleKitsAdapter != null)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        _saleKitsAdapter?.NotifyDataSetChanged();
                    });
                }
                else
                {
                    InitSaleKitsAdapter();
                }
            }

            // Additionals are handled after either branch because both order kinds show them.
            SetAdditionalsTitleVisibility();

            if (_additionalsAdapter != null)
            {
                Activity?.RunOnUiThread(() =>
                {
                    _additionalsAdapter?.NotifyDataSetChanged();
                });
            }
            else
            {
                InitOrderDetailAdditionalsAdapter();
            }

            // The totals table is cleared and refilled, so repeated changes do not duplicate rows.
            InitOrderDetailTotal();
        }

        /// <summary>
        /// Each Set…TitleVisibility method ties a section layout and its jump button to one list's
        /// count. For example, 3 items make both Visible; a null or empty list makes both Gone.
        /// </summary>
        private void SetSaleProductsTitleVisibility()
        {
            // Sale-only section; for rentals its visibility is left unchanged.
            if (ViewModel?.OrderDetail == null || ViewModel.OrderDetail.IsRent)
            {
                return;
            }

            // An empty or null product list hides both the section and its jump button.
            var visibility = ViewModel?.OrderDetail?.OrderDetailProducts?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            // The layout can be absent, e.g. once _view is null, so the result is checked before
            // use.
            var layout = ViewHelper.FindViewById<View>(_view, Resource.Id.layout_sale_products);
            if (layout != null)
            {
                layout.Visibility = visibility;
            }

            if (_buttonProducts != null)
            {
                _buttonProducts.Visibility = visibility;
            }
        }

        /// <summary>
        /// Same rule for the sale service plans list, shown in the packages section.
        /// </summary>
        private void SetSaleServicePlansTitleVisibility()
        {
            if (ViewModel?.OrderDetail == null || ViewModel.OrderDetail.IsRent)
            {
                return;
            }

            var layout = ViewHelper.FindViewById<View>(_view, Resource.Id.layout_services_plans);
            // For example, a null OrderDetailServicePlans gives null > 0, which is false, so the
            // section and button become Gone.
            var visibility = ViewModel?.OrderDetail?.OrderDetailServicePlans?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            if (layout != null)
            {
                layout.Visibility = visibility;
            }

            if (_buttonPlans != null)
            {
                _buttonPlans.Visibility = visibility;
            }
        }

        /// <summary>
        /// Sale-only kits section; rental orders return early.
        /// </summary>
        private void SetSaleKitTitleVisibility()
        {
            if (ViewModel?.OrderDetail == null || ViewModel.OrderDetail.IsRent)
            {
                return;
            }

            // Kits count decides both the section layout and the kits button.
            var visibility = ViewModel?.OrderDetail?.OrderDetailKits?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            var layout = ViewHelper.FindViewById<View>(_view, Resource.Id.layout_kits);
            if (layout != null)
            {
                layout.Visibility = visibility;
            }

            if (_buttonKits != null)
            {
                _buttonKits.Visibility = visibility;
            }
        }

        /// <summary>
        /// Applies to both order kinds, so only a missing order stops it.
        /// </summary>
        private void SetAdditionalsTitleVisibility()
        {
            if (ViewModel?.OrderDetail == null)
            {
                return;
            }

            // An additionals list with 2 entries gives Visible; an empty or null list gives Gone.
            var visibility = ViewModel.OrderDetail.OrderDetailAdditionals?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            // One helper overload targets a view by id under the root, the other targets a view
            // directly.
            ViewHelper.SetVisibility(_view,Resource.Id.layout_additionals, visibility);
            ViewHelper.SetVisibility(_buttonAdditionals, visibility);
        }

        /// <summary>
        /// Rental-only section; sale orders leave its visibility unchanged.
        /// </summary>
        private void SetRentalPlansAndDevicesTitleVisibility()
        {
            if (ViewModel?.OrderDetail == null || !ViewModel.OrderDetail.IsRent)
            {
                return;
            }

            // Rental devices and bundles follow the service plans count, not a dedicated devices
            // list.
            var visibility = ViewModel?.OrderDetail?.OrderDetailServicePlans?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            ViewHelper.SetVisibility(_view,Resource.Id.layout_rental_plans_and_devices, visibility);
            ViewHelper.SetVisibility(_buttonDevicesAndPlans, visibility);
        }

        /// <summary>
        /// Rental-only accessories section; it follows the products list.
        /// </summary>
        private void SetRentAccessoriesTitleVisibility()
        {
            if (ViewModel?.OrderDetail == null || !ViewModel.OrderDetail.IsRent)
            {
                return;
            }

            var visibility = ViewModel?.OrderDetail?.OrderDetailProducts?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            ViewHelper.SetVisibility(_view,Resource.Id.layout_accessories, visibility);
            ViewHelper.SetVisibility(_buttonAccessories, visibility);
        }

        /// <summary>
        /// Each Init method finds its RecyclerView, sets its section visibility, makes the list
        /// visible, and attaches a vertical LinearLayoutManager and a new adapter; a missing
        /// recycler view leaves the adapter field null.
        /// </summary>
        private void InitSaleProductsAdapter()
        {
            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_sale_products);
            if (recyclerView == null)
            {
                return;
            }

            SetSaleProductsTitleVisibility();

            // The list itself is made visible even when the count is zero; only the section title
            // and button follow the count.
            recyclerView.Visibility = ViewStates.Visible;

            // The adapter is given the whole view model rather than a single list.
            _saleProductsAdapter = new OrderDetailSaleProductsAdapter(ViewModel);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(_saleProductsAdapter);
        }

        /// <summary>
        /// Same steps for the sale service plans list; no OrderDetail check is needed because the
        /// visibility setter returns on a null order.
        /// </summary>
        private void InitSaleServicePlansAdapter()
        {
            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_sale_package);
            if (recyclerView == null)
            {
                return;
            }

            SetSaleServicePlansTitleVisibility();

            recyclerView.Visibility = ViewStates.Visible;
            _saleServicePlansAdapter = new OrderDetailSaleServicePlansAdapter(ViewModel);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(_saleServicePlansAdapter);
        }

        /// <summary>
        /// Rental devices and bundles list; it returns before any lookup when no order is loaded.
        /// </summary>
        private void InitRentalDevicesAndBundlesAdapter()
        {
            if (ViewModel?.OrderDetail == null)
            {
                return;
            }

            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_rental_devices_and_bundles);
            if (recyclerView == null)
            {
                return;
            }

            SetRentalPlansAndDevicesTitleVisibility();

            recyclerView.Visibility = ViewStates.Visible;
            _rentalDevicesAndBundlesAdapter = new OrderDetailRentalDevicesAndBundlesAdapter(ViewModel);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(_rentalDevicesAndBundlesAdapter);
        }

        /// <summary>
        /// Rental accessories list; it can be created with an empty product list, as OnCreateView
        /// does for rentals.
        /// </summary>
        private void InitRentalAccessoriesAdapter()
        {
            if (ViewModel?.OrderDetail == null)
            {
                return;
            }

            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_rental_accessories);
            if (recyclerView == null)
            {
                return;
            }

            SetRentAccessoriesTitleVisibility();

            recyclerView.Visibility = ViewStates.Visible;
            _rentalAccessoriesAdapter = new OrderDetailRentalAccessoriesAdapter(ViewModel);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(_rentalAccessoriesAdapter);
        }

        /// <summary>
        /// Sale kits list, built the same way as the other sections.
        /// </summary>
        private void InitSaleKitsAdapter()
        {
            if (ViewModel?.OrderDetail == null)
            {
                return;
            }

            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_sale_kits);
            if (recyclerView == null)
            {
                return;
            }

            SetSaleKitTitleVisibility();

            recyclerView.Visibility = ViewStates.Visible;
            _saleKitsAdapter = new OrderDetailSaleKitsAdapter(ViewModel);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(_saleKitsAdapter);
        }

        /// <summary>
        /// Additionals list, used for both order kinds.
        /// </summary>
        private void InitOrderDetailAdditionalsAdapter()
        {
            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_additionals);
            if (recyclerView == null)
            {
                return;
            }

            SetAdditionalsTitleVisibility();

            recyclerView.Visibility = ViewStates.Visible;
            _additionalsAdapter = new OrderDetailAdditionalsAdapter(ViewModel);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(_additionalsAdapter);
        }

        /// <summary>
        /// Rebuilds the totals table from OrderDetailTotal, one inflated row per entry, with the
        /// label and value copied into the row's two text views.
        /// </summary>
        private void InitOrderDetailTotal()
        {
            var tableLayout = _view?.FindViewById<TableLayout>(Resource.Id.table_status);
            if (tableLayout == null)
            {
                return;
            }

            // Old rows are removed first so a refreshed order does not append to earlier totals,
            // and an order with an empty or null total list leaves the table empty.
            if (tableLayout.ChildCount > 0)
            {
                tableLayout.RemoveAllViews();
            }

            // With a null list, null <= 0 is false, so that case falls through to the explicit
            // null check below.
            if (ViewModel?.OrderDetail?.OrderDetailTotal?.Count <= 0)
            {
                return;
            }

            if (ViewModel?.OrderDetail?.OrderDetailTotal == null)
            {
                return;
            }

            // Rows are added in list order, so the table shows the totals in the order the view
            // model gives them.
            foreach (var item in ViewModel.OrderDetail.OrderDetailTotal)
            {
                // Each total becomes one label and value row; a row that fails to inflate is
                // passed to AddView as null.
                var row = LayoutInflater.From(_view.Context)?.Inflate(Resource.Layout.row_status, null, false);
                if (row != null)
                {
                    var labelTextView = row.FindViewById<TextView>(Resource.Id.textview_label);
                    if (labelTextView != null)
                    {
                        labelTextView.Text = item.Label;
                    }

                    var valueTextView = row.FindViewById<TextView>(Resource.Id.textview_value);
                    if (valueTextView != null)
                    {
                        valueTextView.Text = item.Value;
                    }
                }

                // Rows are added without layout params, so the table applies its own defaults.
                tableLayout.AddView(row);
            }
        }
    }
}
