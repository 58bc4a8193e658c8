/*
 * Lists the ShippingsViewModel's shippings in a RecyclerView in the main content frame, following
 * the same lifecycle as the orders screen. The adapter is built in OnCreateView only when
 * Shippings already has items. Otherwise it is built on the first Shippings change and refreshed
 * on later ones. Its layout id comes from FragmentId, and it derives from CustomerBaseFragment.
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
	[global::Android.Runtime.Register("DorroTra.Android.views.CustomerShippingFragment")]
	public class CustomerShippingFragment : CustomerBaseFragment<ShippingsViewModel>
	{
		private ShippingAdapter _adapter;
		private View _view;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			_view = base.OnCreateView(inflater, container, savedInstanceState);
			if (ViewModel == null)
				return _view;

			// This subscription is removed in OnDestroyView. Without that, a later change would
			// reach a fragment whose view is gone.
			ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
			if (_adapter == null)
			{
				if (ViewModel.Shippings?.Count > 0)
				{
					InitShippingRecycler();
				}
			}

			return _view;
		}

		protected override int FragmentId => Resource.Layout.fragment_customer_shipping;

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
			// Null args or a null property name fall through and count as a Shippings change.
			if (!args?.PropertyName?.Equals(nameof(ShippingsViewModel.Shippings)) ?? false)
				return;

			if (_adapter != null)
			{
				Activity?.RunOnUiThread(() =>
				{
					_adapter?.NotifyDataSetChanged();
				});
			}
			else
			{
				// The adapter is built on the UI thread because it attaches to the RecyclerView.
				Activity?.RunOnUiThread(InitShippingRecycler);
			}
		}

		private void InitShippingRecycler()
		{
			var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerViewShipping);
			if (recyclerView == null)
				return;
			
			_adapter = new ShippingAdapter(ViewModel);
			var layoutManager = new LinearLayoutManager(Activity);
			recyclerView.SetLayoutManager(layoutManager);
			recyclerView.SetAdapter(_adapter);
		}
	}
}
