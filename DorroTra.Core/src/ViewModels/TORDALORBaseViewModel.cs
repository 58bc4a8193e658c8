/*
 * Base view model that gives subclasses the shared ApiService, a bindable error message, and a
 * throttle against repeated actions.
 */
using MvvmCross.Navigation;
using DorroTra.Core.Annotations;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models.ResponseModels;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class TORDALORBaseViewModel : BaseViewModel
    {
        private string _errorMessage;

        private double _actionTime;
        private const double ActionThreshold = 1000;

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public TORDALORBaseViewModel() { }

        public TORDALORBaseViewModel(IMvxNavigationService navigationService) : base(navigationService) { }

        [NotNull]
        public ApiService ApiService => InstanceApiService.Instance;

        protected void CreateErrorMessage(ErrorResponse message)
        {
            // A null response or null message falls back to the generic empty-response text.
            ErrorMessage = message?.Message ?? Strings.ServerEmptyResponse;
        }

        public static string PrepareButtonTitle(string title) => $"  {title}  ";

        protected bool CanNotExecuteAction
        {
            get
            {
                // Reading this property has a side effect. Within ActionThreshold of the last
                // allowed action it returns true and keeps the old time; otherwise it records the
                // current time and returns false. For example, after an action allowed at 5000, a
                // read at 5600 gives true and a read at 6200 gives false.
                if (_actionTime + ActionThreshold > DateHelper.GetNow())
                    return true;

                _actionTime = DateHelper.GetNow();
                return false;
            }
        }
    }
}
