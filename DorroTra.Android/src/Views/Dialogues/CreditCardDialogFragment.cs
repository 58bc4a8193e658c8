using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using DorroTra.Core.Interfaces;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Views.Dialogues
{
    /// <summary>
    /// Adds or edits one card; a tap on the expiry opens the month/year picker.
    /// </summary>
    [MvxDialogFragmentPresentation]
    [Register("DorroTra.Android.views.CreditCardDialogFragment")]
    public class CreditCardDialogFragment : MvxDialogFragment<CreditCardViewModel>, IRequestCompletedListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Leaving goes through the cancel button, which asks before discarding changes.
            Cancelable = false;
            var view = this.BindingInflate(Resource.Layout.dialog_fragment_credit_card, null);
            view.FindViewById<View>(Resource.Id.edit_text_expiration_date).Click += ExpirationDateOnClick;
            ViewModel?.InitCreditCard(this);
            return view;
        }

        private void ExpirationDateOnClick(object sender, System.EventArgs e)
        {
            var card = ViewModel?.CreditCard;
            if (card == null)
                return;
            int.TryParse(card.Month, out var month);
            int.TryParse(card.Year, out var year);
            new MonthYearDialogFragment(new CreditCardOnChangeMonthYearListener(ViewModel), month, year)
                .Show(Activity.SupportFragmentManager, nameof(MonthYearDialogFragment));
        }

        // The fields follow the loaded card through their bindings.
        public void OnRequestCompleted()
        {
        }
    }
}
