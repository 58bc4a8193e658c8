/*
 * Copies a month and year picked in the month-year dialog onto the credit card held by the
 * supplied view model.
 */
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Views.Dialogues
{
    public class CreditCardOnChangeMonthYearListener : MonthYearDialogFragment.IOnChangeMonthYearListener
    {
        private readonly CreditCardViewModel _viewModel;

        public CreditCardOnChangeMonthYearListener(CreditCardViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void Save(string month, string year)
        {
            // When the view model or its card is null, the chosen values are dropped instead of
            // throwing.
            if (_viewModel?.CreditCard != null)
            {
                _viewModel.CreditCard.Month = month;
                _viewModel.CreditCard.Year = year;
            }
        }
    }
}
