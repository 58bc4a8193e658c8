/*
 * Collects a username and password, enables login only when both have visible text, and performs
 * the login in the background. Success is judged by a token being present in Settings after the
 * call, not by the response. On success the push token is sent, customer settings are fetched into
 * the shared service, and the screen closes with AfterLogin set, which the main view model reads
 * to continue. Otherwise an alert shows the server's message or a generic one.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class LoginViewModel : TORDALORBaseViewModel
    {
        public string ViewTitle => Strings.LoginTitle;

        public LoginViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            // Empty fields make the login command start disabled, and loading is explicitly
            // cleared.
            Username = "";
            Password = "";
            
            SetLoadingDelayed(false);
        }

        string _username;
        public string Username
        {
            get => _username;
            set
            {
                SetProperty(ref _username, value);
                RaisePropertyChanged(() => LoginCommand);
            }
        }

        string _password;
        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value);
                RaisePropertyChanged(() => LoginCommand);
            }
        }

        IMvxCommand _loginCommand;
        public virtual IMvxCommand LoginCommand => _loginCommand ?? 
            (_loginCommand = new MvxCommand(AttemptLogin, CanExecuteLogin));

        void AttemptLogin()
        {
            Task.Run(async () =>
            {
                try
                {
                    SetLoadingDelayed(true);
                    BaseResponse response = await ApiService.Login(Username, Password);
                    SetLoadingDelayed(false);
                
                    // Only the presence of a token decides the branch; the response is read only
                    // for its error message.
                    if (!string.IsNullOrEmpty(Settings.Token))
                    {
                        // The pending flag is cleared only when the update reports true, so a
                        // failed update leaves it set.
                        if (await InstanceApiService.Instance.UpdatePushToken(Settings.PushToken))
                            Settings.PushTokenNeedToBeUpdated = false;

                        InstanceApiService.Instance.CustomerSettings = await InstanceApiService.Instance.GetObject<CustomerSettings>("https://shop.example/rest_v1/customerDevice/getCustomerState");
                        Mvx.IoCProvider.Resolve<IUserInteraction>().HideKeyboard();
                        // AfterLogin true tells the caller awaiting this screen that login
                        // succeeded.
                        await _navigationService?.Close(this, new NavigationBackParams
                        {
                            AfterLogin = true
                        });
                    }
                    else
                    {
                        string errorMessage = Strings.LoginRequestFail;
                        // A non-empty server message replaces the generic one; for example, a null
                        // response keeps LoginRequestFail.
                        if (!string.IsNullOrEmpty(response?.Error?.Message))
                            errorMessage = response.Error.Message;
                        Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(errorMessage);
                    }
                }
                catch (Exception e)
                {
                    // The error is logged and shown, and loading is cleared, so the user can try
                    // again.
                    Logs.LogEx(e, e.Message, false);
                    SetLoadingDelayed(false);
                    Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.SomethingWentWrong);
                }
            });
        }

        bool CanExecuteLogin()
        {
            // IsNullOrWhiteSpace alone decides this, so a username of three spaces disables the
            // command just like an empty one.
            return (!string.IsNullOrEmpty(Username) && !string.IsNullOrWhiteSpace(Username))
                   && (!string.IsNullOrEmpty(Password) && !string.IsNullOrWhiteSpace(Password));
        }
    }
}
