/*
 * Shows the view model's credit card list in a single RecyclerView. The adapter is built either in
 * OnCreateView, when the list already has cards, or later from a CreditCardList change posted to
 * the UI thread. Further changes only refresh that adapter. OnDestroyView unsubscribes and drops
 * the adapter and view, so the next view gets a new adapter.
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
    [Register("DorroTra.Android.views.CustomerCreditCardsFragment")]
    public class CustomerCreditCardsFragment : BaseFragment<CreditCardsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_credit_cards;

        private CreditCardsAdapter _adapter;
        private View _view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            if (ViewModel != null)
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            // A null view model or an empty or null list leaves the adapter unbuilt until a list
            // change arrives.
            if (_adapter == null)
            {
                if (ViewModel?.CreditCardList?.Count > 0)
                {
                    InitCreditCardsRecycler();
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
            // Only a different, named property returns; null args or a null property name fall
            // through and are treated as a list change.
            if (args != null && args.PropertyName != null && !args.PropertyName.Equals(nameof(ViewModel.CreditCardList)))
                return;

            if (_adapter != null)
                Activity?.RunOnUiThread(() => _adapter?.NotifyDataSetChanged());
            else
                Activity?.RunOnUiThread(InitCreditCardsRecycler);
        }

        private void InitCreditCardsRecycler()
        {
            var recyclerView = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // Without the RecyclerView no adapter is stored, so the next list change tries again.
            if (recyclerView == null)
                return;
            _adapter = new CreditCardsAdapter(ViewModel);
            var layoutManager = new LinearLayoutManager(Activity);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetAdapter(_adapter);
        }
    }
}
