/*
 * Shows a contract's usage as two switchable lists, current and previous. Each list is a
 * RecyclerView fed by its own ContractUsageAdapter, and both adapters use the same view model.
 * OnCreateView finds the buttons and lists, subscribes to the view model's PropertyChanged, and
 * builds an adapter only for a list that already has entries. Later changes to Usage either
 * refresh an existing adapter or build the missing one, then update the buttons' enabled state.
 * Click handlers are attached in OnResume and removed in OnPause, and OnDestroyView undoes the
 * subscription and drops the adapters so the next OnCreateView rebuilds them.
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
    using Core.ViewModels;
    using Helpers;
    using MvvmCross.Platforms.Android.Presenters.Attributes;

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = true)]
    [Register("DorroTra.Android.views.ContractUsageFragment")]
    public class ContractUsageFragment : BaseFragment<ContractUsageViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_contract_usage;

        private View _view;

        private ContractUsageAdapter _adapterCurrent;
        private ContractUsageAdapter _adapterPrevious;

        private Button _buttonCurrent;
        private Button _buttonPrevious;

        private RecyclerView _recyclerPrevious;
        private RecyclerView _recyclerCurrent;

        /// <summary>
        /// Set by the first tap on either tab; until then SetButtonCurrentEnabled shows the
        /// current-usage button as pressed whenever it is enabled.
        /// </summary>
        private bool _buttonPressed;
        /// <summary>
        /// Guards the one-time load of previous data; OnDestroyView does not reset it, so a rebuilt
        /// view of the same fragment instance does not load again.
        /// </summary>
        private bool _previousRequested;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            if (ViewModel != null)
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            _buttonCurrent = _view?.FindViewById<Button>(Resource.Id.buttonCurrent);
            _recyclerCurrent = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerviewCurrent);
            _buttonPrevious = _view?.FindViewById<Button>(Resource.Id.buttonPrevious);
            _recyclerPrevious = _view?.FindViewById<RecyclerView>(Resource.Id.recyclerviewPrevious);

            if (_adapterCurrent == null)
            {
                // A null view model, Usage or list makes the lifted comparison false, so no
                // adapter is built here and ViewModelOnPropertyChanged builds it once Usage is
                // raised.
                if (ViewModel?.Usage?.Current?.Count > 0)
                    InitUsageCurrentRecycler();
            }

            if (_adapterPrevious == null)
            {
                if (ViewModel?.Usage?.Previous?.Count > 0)
                    InitUsagePreviousRecycler();
            }

            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Attached here and detached in OnPause, so taps are handled only while the fragment
            // is resumed.
            ViewHelper.SetClickEvent(_buttonCurrent,ButtonCurrentOnClick);
            ViewHelper.SetClickEvent(_buttonPrevious,ButtonPreviousOnClick);
        }

        public override void OnPause()
        {
            ViewHelper.UnsetClickEvent(_buttonCurrent, ButtonCurrentOnClick);
            ViewHelper.UnsetClickEvent(_buttonPrevious, ButtonPreviousOnClick);

            base.OnPause();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;

            // Cleared so the next OnCreateView builds fresh adapters for the new RecyclerViews
            // instead of keeping ones bound to the old views.
            _adapterCurrent = null;
            _adapterPrevious = null;

            _view = null;
        }

        private void SetButtonCurrentEnabled()
        {
            if (_buttonCurrent == null)
                return;

            // Example: a Current list with 3 items gives true; an empty or null list, or a null
            // view model, gives false and disables the button.
            var isEnabled = ViewModel?.Usage?.Current?.Count > 0;

            _buttonCurrent.Enabled = isEnabled;

            // The pressed look is forced only until any tab has been tapped; after that it is no
            // longer set here.
            if (!_buttonPressed && isEnabled)
                _buttonCurrent.Pressed = true;
        }

        private void SetButtonPreviousEnabled()
        {
            // Unlike the current button, this one never gets a forced pressed state; only its
            // enabled flag follows the count of previous entries.
            ViewHelper.SetViewProperty(_buttonPrevious, nameof(_buttonPrevious.Enabled), ViewModel?.Usage?.Previous?.Count > 0);
        }

        private void ButtonCurrentOnClick(object sender, EventArgs e)
        {
            // Set before the early return, so even tapping the tab that is already visible stops
            // SetButtonCurrentEnabled from forcing the pressed state.
            _buttonPressed = true;

            if (_recyclerCurrent?.Visibility == ViewStates.Visible)
                return;

            ViewHelper.SetVisibility(_recyclerCurrent, ViewStates.Visible);
            _buttonCurrent?.SetBackgroundResource(Resource.Drawable.button_frame_highlighted);

            ViewHelper.SetVisibility(_recyclerPrevious, ViewStates.Gone);
            _buttonPrevious?.SetBackgroundResource(Resource.Drawable.button_frame_normal);
        }

        private void ButtonPreviousOnClick(object sender, EventArgs e)
        {
            // Requests previous data on the first tap of this button.
            if (!_previousRequested)
            {
                _previousRequested = true;
                // The returned task is not awaited, so the tab switch below runs without waiting
                // for the load.
                ViewModel?.LoadMorePreviousData().ConfigureAwait(false);
            }
            _buttonPressed = true;

            if (_recyclerPrevious?.Visibility == ViewStates.Visible)
                return;

            // Gone rather than Invisible, so the hidden list takes no layout space.
            ViewHelper.SetVisibility(_recyclerCurrent, ViewStates.Gone);
            _buttonCurrent?.SetBackgroundResource(Resource.Drawable.button_frame_normal);

            ViewHelper.SetVisibility(_recyclerPrevious, ViewStates.Visible);
            _buttonPrevious?.SetBackgroundResource(Resource.Drawable.button_frame_highlighted);
        }

        private void InitUsageCurrentRecycler()
        {
            // Both adapters take the same view model and differ only in IsCurrent.
            _adapterCurrent = new ContractUsageAdapter(ViewModel) {IsCurrent = true};
            var layoutManager = new LinearLayoutManager(Activity);
            _recyclerCurrent?.SetLayoutManager(layoutManager);
            _recyclerCurrent?.SetAdapter(_adapterCurrent);
        }

        private void InitUsagePreviousRecycler()
        {
            _adapterPrevious = new ContractUsageAdapter(ViewModel) { IsCurrent = false };
            var layoutManager = new LinearLayoutManager(Activity);
            _recyclerPrevious?.SetLayoutManager(layoutManager);
            _recyclerPrevious?.SetAdapter(_adapterPrevious);
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args == null || !args.PropertyName.Equals(nameof(ViewModel.Usage)))
                return;

            // Example: Usage raised with 3 current and 0 previous entries refreshes or builds the
            // current adapter, then enables the current button and presses it if no tab was tapped
            // yet. It also builds a previous adapter even though that list is empty, and disables
            // the previous button. Refreshes are posted to the UI thread; a missing adapter is
            // built directly on the calling thread.
            if (_adapterCurrent != null)
                Activity?.RunOnUiThread(() => _adapterCurrent?.NotifyDataSetChanged());
            else
                InitUsageCurrentRecycler();

            SetButtonCurrentEnabled();

            if (_adapterPrevious != null)
                Activity?.RunOnUiThread(() => _adapterPrevious?.NotifyDataSetChanged());
            else
                InitUsagePreviousRecycler();

            SetButtonPreviousEnabled();
        }
    }
}
