/*
 * Base view model for a sign-in screen. It holds the typed credentials, option flags and a
 * sign-out period chosen from a fixed label list. The two commands are built on first use and call
 * the virtual OnSignIn and OnSignUp, which are empty here for subclasses to fill. GetPeriod turns
 * the selected label into a day count, and GetPeriodText turns a day count back into a label.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System.Collections.Generic;

namespace MvvmCrossLib.ViewModel
{
    public class BaseSignInViewModel : BaseViewModel
    {
        /// <summary>
        /// These auto-properties raise no change notifications, so values set in code after binding
        /// are not pushed to the view.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool RememberCredentials { get; set; }
        public bool SignInAutomatically { get; set; }
        public bool SignOutEvery { get; set; }
        /// <summary>
        /// These labels must match the strings compared in GetPeriod and GetPeriodText exactly.
        /// </summary>
        private List<string> _signOutPeriodList = new List<string>() { "day", "week", "two week", "month", "year" };
        public List<string> SignOutPeriodList
        {
            get
            {
                return _signOutPeriodList;
            }
            set
            {
                _signOutPeriodList = value;
                RaisePropertyChanged(() => SignOutPeriodList);
            }
        }
        /// <summary>
        /// Defaults to "year", which GetPeriod maps to 365 days.
        /// </summary>
        private string _selectedPeriodItem = "year";
        public string SelectedPeriodItem
        {
            get
            {
                return _selectedPeriodItem;
            }
            set
            {
                _selectedPeriodItem = value;
                RaisePropertyChanged(() => SelectedPeriodItem);
            }
        }

        public BaseSignInViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {

        }

        private IMvxCommand _signInCommand;
        public IMvxCommand SignInCommand
        {
            get
            {
                // Built on first read and cached, so every binding gets the same command.
                return _signInCommand ?? (_signInCommand = new MvxCommand(OnSignIn));
            }
        }

        private IMvxCommand _signUpCommand;
        public IMvxCommand SignUpCommand
        {
            get
            {
                return _signUpCommand ?? (_signUpCommand = new MvxCommand(OnSignUp));
            }
        }

        protected virtual void OnSignUp()
        {

        }

        protected virtual void OnSignIn()
        {

        }

        protected int GetPeriod()
        {
            // Matches are exact and case-sensitive; any other label, including null or "Week",
            // falls through to 365.
            if (SelectedPeriodItem == "day")
            {
                return 1;
            }
            else if (SelectedPeriodItem == "week")
            {
                return 7;
            }
            else if (SelectedPeriodItem == "two week")
            {
                return 14;
            }
            else if (SelectedPeriodItem == "month")
            {
                return 30;
            }
            else
            {
                return 365;
            }
        }

        protected string GetPeriodText(int outPeriod)
        {
            string period = "";
            // Inverse of GetPeriod for its five values. Any other count, such as 31, returns an
            // empty string.
            switch (outPeriod)
            {
                case 1:
                    {
                        period = "day";
                        break;
                    }
                case 7:
                    {
                        period = "week";
                        break;
                    }
                case 14:
                    {
                        period = "two week";
                        break;
                    }
                case 30:
                    {
                        period = "month";
                        break;
                    }
                case 365:
                    {
                        period = "year";
                        break;
                    }
            }
            return period;
        }
    }
}
