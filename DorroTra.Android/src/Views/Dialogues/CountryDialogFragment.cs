/*
 * Shows the view model's country results in a list and keeps that list current. OnCreateView
 * inflates the bound layout, connects a RecyclerView to a private adapter and subscribes to the
 * view model's PropertyChanged; OnDestroyView unsubscribes. When CountryResults is reported as
 * changed, the adapter reads the list again on the UI thread and redraws. A row tap passes that
 * row's position to CloseAndReturnCommand.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using DorroTra.Android.Holders;
using DorroTra.Core.Models;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Views.Dialogues
{
    /// <summary>
    /// Lists the countries that match the typed filter; a tap on one returns it.
    /// </summary>
    [MvxDialogFragmentPresentation]
    [Register("DorroTra.Android.views.CountryDialogFragment")]
    public class CountryDialogFragment : MvxDialogFragment<CountryViewModel>
    {
        private CountryAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Back presses and outside taps do not dismiss the dialog.
            Cancelable = false;
            var view = this.BindingInflate(Resource.Layout.dialog_fragment_country, null);
            _adapter = new CountryAdapter(ViewModel);
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.country_recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(_adapter);
            // Subscribed only after _adapter exists, since the handler uses it.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Pairs with the subscription in OnCreateView, so a recreated view does not stack a
            // second handler.
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Other property changes are ignored. The event may be raised off the UI thread, so
            // the refresh is posted to it; with no Activity attached, the refresh is skipped.
            if (args.PropertyName == nameof(CountryViewModel.CountryResults))
                Activity?.RunOnUiThread(_adapter.Refresh);
        }

        private class CountryAdapter : RecyclerView.Adapter
        {
            private readonly CountryViewModel _viewModel;
            /// <summary>
            /// Holds the list last read from the view model; Refresh replaces it.
            /// </summary>
            private IList<Country> _countries;

            public CountryAdapter(CountryViewModel viewModel)
            {
                _viewModel = viewModel;
                _countries = viewModel.CountryResults;
            }

            public override int ItemCount => _countries.Count;

            // The view model picks by row number from the results it built last, so the rows are
            // always read from a fresh build.
            public void Refresh()
            {
                _countries = _viewModel.CountryResults;
                NotifyDataSetChanged();
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = new BaseViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_country, parent, false));
                // AdapterPosition is read when the click happens, so a reused holder reports the
                // row it shows at that moment, not the row it was created for.
                holder.ItemView.Click += (sender, e) => _viewModel.CloseAndReturnCommand.Execute(holder.AdapterPosition);
                return holder;
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                ((TextView)holder.ItemView).Text = _countries[position].Name;
            }
        }
    }
}
