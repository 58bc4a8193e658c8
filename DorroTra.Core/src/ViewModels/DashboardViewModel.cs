/*
 * Loads the dashboard items in the background and exposes them for binding, along with a command
 * that opens the account screen. The view model registers itself as the API service's listener
 * when it is constructed.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class DashboardViewModel : CustomerBaseViewModel
    {
        public override string ViewTitle => Strings.DashboardTitle;

        public DashboardViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ApiService.ApiListener = this;
        }

        public override Task Initialize()
        {
            LoadData();
            return base.Initialize();
        }

        public override void LoadData()
        {
            if(IsLoading)
                return;

            // Loading is flagged before the background task starts and cleared after it ends,
            // whether or not the call threw. While IsLoading is set, no second load is started,
            // and a failure leaves the previous items in place.
            SetLoadingDelayed(true);
            Task.Run(async ()=>
            {
                try
                {
                    DashboardItems = await ApiService.DashboardItems();
                }
                catch (Exception e)
                {
                    // Only logged; loading is cleared below, so a later LoadData tries again.
                    Logs.LogEx(e, e.Message, false);
                }

                SetLoadingDelayed(false);
            });
        }

        IMvxCommand _manageAccountCommand;
        public IMvxCommand ManageAccountCommand => _manageAccountCommand ?? 
            (_manageAccountCommand = new MvxCommand(GoNext));

        void GoNext()
        {
            // Navigation to the account screen is dispatched on the main thread.
            InvokeOnMainThread(async ()=>
            {
                await _navigationService?.Navigate<CustomerViewModel>();
            });
        }

        MvxObservableCollection<DashboardItem> _dashboardItems;
        public MvxObservableCollection<DashboardItem> DashboardItems
        {
            get => _dashboardItems;
            set => SetProperty(ref _dashboardItems, value);
        }
    }
}
