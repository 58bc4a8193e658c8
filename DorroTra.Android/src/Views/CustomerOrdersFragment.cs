/*
 * Shows the OrdersViewModel's order list in a RecyclerView inside the main content frame and adds
 * the fragment to the back stack. OnCreateView subscribes to the view model's PropertyChanged and
 * builds the adapter at once only if OrderList already has items. Otherwise the first OrderList
 * change builds it, and later changes only refresh it. OnDestroyView unsubscribes and drops the
 * adapter and view, so the next OnCreateView starts over.
 */
using System.ComponentModel;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using DorroTra.Android.Adapters;
using DorroTra.Core.Models;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Views
{
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.content_frame,
        false,
        AddToBackStack = true)]
    [global::Android.Runtime.Register("DorroTra.Android.views.CustomerOrdersFragment")]
    public class CustomerOrdersFragment : BaseFragment<OrdersViewModel>
    {
        private OrdersAdapter _adapter;
        private View _view;

        protected override int FragmentId => Resource.Layout.fragment_customer_orders;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            // With no view model there is nothing to subscribe to or list, so the inflated view is
            // returned as it is.
            if (ViewModel == null)
                return _view;

            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            if (_adapter == null)
            {
                if (ViewModel.OrderList?.Count > 0)
                {
                    InitOrdersRecycler();
                }
            }

            return _view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }

            _adapter = null;
            _view = null;
        }

        private void ViewModelOnPropertyChanged(object o, PropertyChangedEventArgs args)
        {
            // A null args or property name makes the whole test null, and ?? turns that into
            // false, so it is handled like an OrderList change. Any other property name returns
            // here.
            if (!args?.PropertyName?.Equals(nameof(OrdersViewModel.OrderList)) ?? false)
                return;

            if (_adapter != null)
            {
                // The RecyclerView must be updated on the UI thread. The inner null check covers
                // OnDestroyView clearing the adapter before this posted action runs.
                Activity?.RunOnUiThread(() =>
                {
                    _adapter?.NotifyDataSetChanged();
                });
            }
            else
            {
                Activity?.RunOnUiThread(InitOrdersRecycler);
            }
        }

        private void InitOrdersRecycler()
        {
            // If the view is gone or the layout has no list, this returns with _adapter still
            // null, so a later change tries again.
            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            if (recyclerView == null)
                return;
            
            // Unlike the other list fragments, this adapter gets the activity through ViewContext.
            _adapter = new OrdersAdapter(ViewModel) { ViewContext = Activity };
            var layoutManager = new LinearLayoutManager(Activity);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetAdapter(_adapter);
        }
    }
}
