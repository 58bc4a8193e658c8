/*
 * A dialog with two number pickers for a card's expiry month and year. The constructor stores the
 * listener and the starting values, and OnCreateView sets the pickers' ranges and preselects those
 * values. OK hands the picked month and year to the listener as strings, then dismisses.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DorroTra.Core;

namespace DorroTra.Android.Views.Dialogues
{
    /// <summary>
    /// Picks a card's expiry month and year and hands them to the listener as "MM" and "yyyy".
    /// </summary>
    public class MonthYearDialogFragment : DialogFragment
    {
        public interface IOnChangeMonthYearListener
        {
            void Save(string month, string year);
        }

        /// <summary>
        /// May be null; OK then only dismisses.
        /// </summary>
        private readonly IOnChangeMonthYearListener _listener;
        private readonly int _month;
        private readonly int _year;

        public MonthYearDialogFragment(IOnChangeMonthYearListener listener, int month, int year)
        {
            _listener = listener;
            _month = month;
            _year = year;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.dialog_fragment_month_year, container, false);
            var month = view.FindViewById<NumberPicker>(Resource.Id.number_picker_month);
            month.MinValue = 1;
            month.MaxValue = 12;
            month.Value = _month;
            var year = view.FindViewById<NumberPicker>(Resource.Id.number_picker_year);
            year.MinValue = Constants.MIN_CREDIT_CARD_YEAR;
            year.MaxValue = Constants.MAX_CREDIT_CARD_YEAR;
            year.Value = _year;
            view.FindViewById<Button>(Resource.Id.button_dialog_month_year_ok).Click += (sender, e) =>
            {
                // The month is zero-padded, so 3 becomes "03"; the year is written as its plain
                // digits.
                _listener?.Save(month.Value.ToString("00"), year.Value.ToString());
                Dismiss();
            };
            // Cancel closes without calling the listener.
            view.FindViewById<Button>(Resource.Id.button_dialog_month_year_cancel).Click += (sender, e) => Dismiss();
            return view;
        }
    }
}
