/*
 * Shows contracts and invoices as two tabs, each a button paired with a RecyclerView. OnCreateView
 * finds the views and disables a tab button when the customer settings say there are no contracts
 * or invoices. It also builds adapters for lists that already hold data and replays the last
 * tapped tab. PropertyChanged events for ContractList and Invoices refresh or create the matching
 * adapter on the UI thread and update that tab's enabled state. Invoices are requested from the
 * view model only when the invoices tab is tapped while no invoices adapter exists. Click handlers
 * live between OnResume and OnPause, and OnDestroyView unsubscribes and clears all view
 * references.
 */
namespace DorroTra.Android.Views
{
    using System;
    using System.ComponentModel;
    using Adapters;
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Support.V7.Widget;
    using global::Android.Views;
    using global::Android.Widget;
    using Core.Services;
    using Core.ViewModels;
    using Helpers;
    using MvvmCross.Platforms.Android.Presenters.Attributes;

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = true)]
    [Register("DorroTra.Android.views.CustomerContractsFragment")]
    public class CustomerContractsFragment : BaseFragment<ContractsViewModel>
    {
        private ContractsAdapter _adapterContracts;
        private InvoicesAdapter _adapterInvoices;
        private View _view;
        private Button _buttonContracts;
        private Button _buttonInvoices;
        /// <summary>
        /// Becomes true on the first tab tap; from then on SetButtonContractsEnabled no longer
        /// forces the contracts button into the pressed state.
        /// </summary>
        private bool _buttonPressed;

        /// <summary>
        /// Last tapped tab. OnDestroyView leaves it alone, so a recreated view replays it; before
        /// any tap it holds the enum's default value.
        /// </summary>
        private TordalorButton _buttonClicked;

        private RecyclerView _recyclerContracts;
        private RecyclerView _recyclerInvoices;

        protected override int FragmentId => Resource.Layout.fragment_customer_contracts;
 
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            if (ViewModel != null)
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            _buttonContracts = ViewHelper.FindViewById<Button>(_view, Resource.Id.buttonContracts);
            _recyclerContracts = ViewHelper.FindViewById<RecyclerView>(_view, Resource.Id.recyclerviewContracts);

            _buttonInvoices = ViewHelper.FindViewById<Button>(_view, Resource.Id.buttonInvoices);
            _recyclerInvoices = ViewHelper.FindViewById<RecyclerView>(_view, Resource.Id.recyclerviewInvoices);

            // Comparing with false disables the button only on an explicit false; null settings or
            // a null flag leave the button as laid out.
            if (InstanceApiService.Instance.CustomerSettings?.HasContract == false)
                ViewHelper.SetViewProperty(_buttonContracts, nameof(_buttonContracts.Enabled), false);

            if (InstanceApiService.Instance.CustomerSettings?.HasInvoice == false)
                ViewHelper.SetViewProperty(_buttonInvoices, nameof(_buttonInvoices.Enabled), false);

            if (_adapterContracts == null)
            {
                if (ViewModel?.ContractList?.Count > 0)
                {
                    InitContractsRecycler();
                }
            }

            if (_adapterInvoices == null)
            {
                if (ViewModel?.Invoices?.Count > 0)
                {
                    InitInvoicesRecycler();
                }
            }
            
            // Hands the last tapped tab's button to ViewHelper.TouchView; any value other than
            // Contracts and Invoices does nothing.
            switch (_buttonClicked)
            {
                case TordalorButton.Contracts:
                    ViewHelper.TouchView(_buttonContracts);
                    break;
                case TordalorButton.Invoices:
                    ViewHelper.TouchView(_buttonInvoices);
                    break;
            }

            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();

            ViewHelper.SetClickEvent(_buttonContracts, ButtonContractsOnClick);
            ViewHelper.SetClickEvent(_buttonInvoices, ButtonInvoicesOnClick);
        }

        public override void OnPause()
        {
            ViewHelper.UnsetClickEvent(_buttonContracts, ButtonContractsOnClick);
            ViewHelper.UnsetClickEvent(_buttonInvoices, ButtonInvoicesOnClick);

            base.OnPause();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;

            _buttonContracts = null;
            _recyclerContracts = null;
            // Nulling the adapters makes the next OnCreateView rebuild them for the new
            // RecyclerViews.
            _adapterContracts = null;
            
            _buttonInvoices = null;
            _recyclerInvoices = null;
            _adapterInvoices = null;

            _view = null;
        }

        private void SetButtonContractsEnabled()
        {
            if (_buttonContracts == null)
                return;

            // Example: 2 contracts gives true; an empty or null list, or a null view model, gives
            // false.
            var isEnabled = ViewModel?.ContractList?.Count > 0;

            _buttonContracts.Enabled = isEnabled;

            if (!_buttonPressed && isEnabled)
                _buttonContracts.Pressed = true;
        }

        private void SetButtonInvoicesEnabled()
        {
            if (_buttonInvoices == null)
                return;

            // No forced pressed state here, unlike the contracts button.
            _buttonInvoices.Enabled = ViewModel?.Invoices?.Count > 0;
        }

        private void ButtonContractsOnClick(object sender, EventArgs e)
        {
            _buttonPressed = true;
            _buttonClicked = TordalorButton.Contracts;
            // Records the chosen tab on the view model as well as in _buttonClicked, which is what
            // OnCreateView replays.
            ViewModel.PressedButton = PressedButton.Contract;

            ViewHelper.SetVisibility(_recyclerContracts, ViewStates.Visible);
            _buttonContracts?.SetBackgroundResource(Resource.Drawable.button_frame_highlighted);

            // Invisible rather than Gone, so the hidden list keeps its layout space.
            ViewHelper.SetVisibility(_recyclerInvoices, ViewStates.Invisible);
            _buttonInvoices?.SetBackgroundResource(Resource.Drawable.button_frame_normal);
        }

        private void ButtonInvoicesOnClick(object sender, EventArgs e)
        {
            _buttonPressed = true;
            _buttonClicked = TordalorButton.Invoices;
            ViewModel.PressedButton = PressedButton.Invoices;

            ViewHelper.SetVisibility(_recyclerContracts, ViewStates.Invisible);
            _buttonContracts?.SetBackgroundResource(Resource.Drawable.button_frame_normal);

            ViewHelper.SetVisibility(_recyclerInvoices, ViewStates.Visible);
            _buttonInvoices?.SetBackgroundResource(Resource.Drawable.button_frame_highlighted);

            // With no invoices adapter yet, invoices are requested; once an Invoices change has
            // built the adapter, later taps only switch tabs.
            if(_adapterInvoices == null)
                ViewModel?.LoadInvoices();
        }

        private void ViewModelOnPropertyChanged(object o, PropertyChangedEventArgs args)
        {
            // Handles one property per event and returns after ContractList, so a single event
            // never touches both tabs.
            if(args != null && args.PropertyName.Equals(nameof(ViewModel.ContractList)))
            {
                if (_adapterContracts != null)
                    Activity?.RunOnUiThread(() => _adapterContracts?.NotifyDataSetChanged());
                else
                    Activity?.RunOnUiThread(InitContractsRecycler);
                SetButtonContractsEnabled();
                return;
            }

            if (args != null && args.PropertyName.Equals(nameof(ViewModel.Invoices)))
            {
                if (_adapterInvoices != null)
                    Activity?.RunOnUiThread(() => _adapterInvoices?.NotifyDataSetChanged());
                else
                    Activity?.RunOnUiThread(InitInvoicesRecycler);
                SetButtonInvoicesEnabled();
            }
        }

        private void InitContractsRecycler()
        {
            _adapterContracts = new ContractsAdapter(ViewModel);
            _recyclerContracts?.SetLayoutManager(new LinearLayoutManager(Activity));
            _recyclerContracts?.SetAdapter(_adapterContracts);
        }

        private void InitInvoicesRecycler()
        {
            // ViewContext hands the hosting activity to the invoices adapter.
            _adapterInvoices = new InvoicesAdapter(ViewModel) { ViewContext = Activity };
            _recyclerInvoices?.SetLayoutManager(new LinearLayoutManager(Activity));
            _recyclerInvoices?.SetAdapter(_adapterInvoices);
        }
    }
}
