/*
 * Shows the view model's prepaid list in a single RecyclerView. The adapter is built in
 * OnCreateView when entries already exist, or later from a PrepaidList change posted to the UI
 * thread. Further changes only refresh that adapter. OnDestroyView unsubscribes and drops the
 * adapter and view, so the next view gets a new adapter.
 */
namespace DorroTra.Android.Views
{
    using System.ComponentModel;
    using Adapters;
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Support.V7.Widget;
    using global::Android.Views;
    using Core.ViewModels;
    using MvvmCross.Platforms.Android.Presenters.Attributes;

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = true)]
    [Register("DorroTra.Android.views.CustomerPrepaidsFragment")]
    public class CustomerPrepaidsFragment : BaseFragment<PrepaidsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_prepaid_cards;

        private PrepaidAdapter _adapter;
        private View _view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            // With no view model the view is returned without subscribing, so no later change can
            // build an adapter for this view.
            if (ViewModel == null)
                return _view;

            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            if (_adapter == null)
            {
                // An empty or null list leaves the adapter unbuilt until a PrepaidList change
                // arrives.
                if (ViewModel.PrepaidList?.Count > 0)
                {
                    InitPrepaidRecycler();
                }
            }
            return _view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;

            _adapter = null;
            _view = null;
        }

        private void ViewModelOnPropertyChanged(object o, PropertyChangedEventArgs args)
        {
            // Null args or a null property name fall through as a list change; only another named
            // property returns.
            if (args != null && args.PropertyName != null && !args.PropertyName.Equals(nameof(ViewModel.PrepaidList)))
                return;

            if (_adapter != null)
                Activity?.RunOnUiThread(() => _adapter?.NotifyDataSetChanged());
            else
                Activity?.RunOnUiThread(InitPrepaidRecycler);
        }

        private void InitPrepaidRecycler()
        {
            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // If the RecyclerView is missing, _adapter stays null and the next list change
            // retries.
            if (recyclerView == null)
                return;
            _adapter = new PrepaidAdapter(ViewModel);
            var layoutManager = new LinearLayoutManager(Activity);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetAdapter(_adapter);
        }
    }

}
