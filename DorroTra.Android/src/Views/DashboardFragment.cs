/*
 * Shows the DashboardViewModel's DashboardItems in a RecyclerView in the main content frame, and
 * the fragment goes on the back stack. OnCreateView hooks PropertyChanged and fills the list right
 * away if items are already present. A later DashboardItems change either creates the adapter or,
 * once it exists, calls NotifyDataSetChanged on the UI thread. OnDestroyView unhooks the handler
 * and clears _adapter and _view. Because of that, a recreated view gets a fresh adapter bound to
 * the new RecyclerView.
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
    [global::Android.Runtime.Register("DorroTra.Android.views.DashboardFragment")]
    public class DashboardFragment : BaseFragment<DashboardViewModel>
    {
        private DashboardAdapter _adapter;
        private View _view;

        protected override int FragmentId => Resource.Layout.fragment_dashboard;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            if (ViewModel == null)
                return _view;

            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            if (_adapter == null)
            {
                // An empty or null collection defers adapter creation until the view model reports
                // DashboardItems.
                if (ViewModel.DashboardItems?.Count > 0)
                {
                    InitDashboardRecycler();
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
            // Only DashboardItems changes pass. A null args or null name also passes, because the
            // null result is coalesced to false.
            if (!args?.PropertyName?.Equals(nameof(DashboardViewModel.DashboardItems)) ?? false)
                return;

            if (_adapter != null)
            {
                Activity?.RunOnUiThread(() =>
                {
                    // Re-reading _adapter inside the action matters because OnDestroyView may null
                    // it between posting and running.
                    _adapter?.NotifyDataSetChanged();
                });
            }
            else
            {
                Activity?.RunOnUiThread(InitDashboardRecycler);
            }
        }

        private void InitDashboardRecycler()
        {
            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerViewDashboard);
            if (recyclerView == null)
                return;
            
            // This adapter takes the fragment's Context in its constructor, where the other list
            // fragments pass the activity or nothing.
            _adapter = new DashboardAdapter(ViewModel, this.Context);
            var layoutManager = new LinearLayoutManager(Activity);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetAdapter(_adapter);
        }
    }
}
