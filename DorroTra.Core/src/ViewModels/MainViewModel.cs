/*
 * Starting view model that decides whether to show login or go straight to the customer screens.
 * Initialize launches that decision in the background and returns a completed task at once, so
 * startup does not wait on navigation, and any exception is only logged. After a successful login,
 * or with a remembered token, customer settings are ensured and the dashboard opens, with the menu
 * shown after it on Android.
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
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class MainViewModel : NavigationCommandsViewModel
    {
        public MainViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override void Prepare(NavigationParams parameter)
        { }

        public override Task Initialize()
        {
            Task.Run(async () =>
            {
                try
                {
                    // A missing token or RememberMe being off sends the user through login, even
                    // when a token is stored.
                    if (string.IsNullOrEmpty(Settings.Token) || !Settings.RememberMe)
                        await Login();
                    else
                        await OpenCustomer();
                }
                catch(Exception e)
                {
                    Logs.LogEx(e, e.Message, false);
                }
            });

            return Task.FromResult(0);
        }

        async Task Login()
        {
            NavigationBackParams parameters = await _navigationService?.Navigate<LoginViewModel, NavigationBackParams>();
            // A null result or AfterLogin false ends the flow on whatever screen remains.
            if (parameters != null && parameters.AfterLogin)
                await OpenCustomer();
        }

        async Task OpenCustomer()
        {
            if (string.IsNullOrEmpty(Settings.Token))
            {
                Mvx.IoCProvider.Resolve<IUserInteraction>().Alert(Strings.SomethingWentWrong);
                return;
            }

            // Settings are fetched only when not already cached, for example when the login screen
            // has not loaded them.
            if (InstanceApiService.Instance.CustomerSettings == null)
            {
                InstanceApiService.Instance.CustomerSettings = 
                    await InstanceApiService.Instance.GetObject<CustomerSettings>("https://shop.example/rest_v1/customerDevice/getCustomerState");
            }

            if (IsAndroid())
            {
                // On Android the dashboard opens first and the menu is shown one second later.
                await OpenDashboardCommand.ExecuteAsync();
                await Task.Delay(1000);
                ShowMenuViewModelCommand.Execute();
            }
            else
                await _navigationService?.Navigate<DashboardViewModel>();
        }
    }
}
