/*
 * Supplies view models with shared tab-navigation commands, plus reload and logout commands, for a
 * menu of tabs. Each open command asks CanNotOpen first. CanNotOpen may close the current view
 * model, and it reports a skip when the target tab already equals the static CurrentTab. Otherwise
 * the command records the new tab and then navigates. Because CurrentTab is static, every instance
 * reads and writes one value. Logout resets that value and finishes sign-out in a background task.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using DorroTra.Core.Helpers;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

using Strings = DorroTra.Core.Resources.Strings;

namespace DorroTra.Core.ViewModels
{
    public class NavigationCommandsViewModel : CommandsViewModel
    {
        /// <summary>
        /// Static, so all instances share it. Blank matches no open command's tab, so the first tab
        /// opened after start or logout always proceeds.
        /// </summary>
        public static NavTab CurrentTab = NavTab.Blank;

        /// <summary>
        /// Each command field is filled on first property access, so later reads return the same
        /// command instance.
        /// </summary>
        private IMvxAsyncCommand _showMenuViewModelCommand;
        private IMvxAsyncCommand _openPersonalInfoCommand;
        private IMvxAsyncCommand _openDashboardCommand;
        private IMvxAsyncCommand _openOrdersCommand;
        private IMvxAsyncCommand _openContractsCommand;
        private IMvxAsyncCommand _openPrepaidsCommand;
        private IMvxAsyncCommand _openCreditCardsCommand;
        private IMvxAsyncCommand _openShippingsCommand;

        private IMvxCommand _reloadDataCommand;
        private IMvxCommand _logoutCommand;

        /// <summary>
        /// With no override this returns null, since nothing assigns it here.
        /// </summary>
        public virtual string ViewTitle { get; }

        public IMvxAsyncCommand ShowMenuViewModelCommand =>
            _showMenuViewModelCommand ?? (_showMenuViewModelCommand = new MvxAsyncCommand(async () =>
            {
                // The menu opens without any tab check and leaves CurrentTab as it is.
                await _navigationService.Navigate<MenuViewModel>();
            }));

        /// <summary>
        /// Empty hook. ReloadDataCommand wraps this virtual method, so a subclass override is what
        /// runs.
        /// </summary>
        public virtual void LoadData()
        {
        }

        public IMvxAsyncCommand OpenPersonalInfoCommand =>
            _openPersonalInfoCommand ?? (_openPersonalInfoCommand = new MvxAsyncCommand(async () =>
            {
                // For example, if CurrentTab is already Account, CanNotOpen returns true and
                // nothing navigates. For the detail view models checked there, this view has still
                // been closed.
                if (await CanNotOpen(NavTab.Account))
                {
                    return;
                }
                // The tab is recorded before navigation is awaited, so any CanNotOpen check made
                // during navigation compares against the new tab.
                CurrentTab = NavTab.Account;
                await _navigationService.Navigate<CustomerViewModel>();
            }));

        public IMvxAsyncCommand OpenDashboardCommand =>
            _openDashboardCommand ?? (_openDashboardCommand = new MvxAsyncCommand(async () =>
            {
                if (await CanNotOpen(NavTab.Dashboard))
                {
                    return;
                }
                CurrentTab = NavTab.Dashboard;
                await _navigationService.Navigate<DashboardViewModel>();
            }));

        public IMvxAsyncCommand OpenOrdersCommand =>
            _openOrdersCommand ?? (_openOrdersCommand = new MvxAsyncCommand(async () =>
            {
                if (await CanNotOpen(NavTab.Orders))
                {
                    return;
                }
                CurrentTab = NavTab.Orders;
                await _navigationService.Navigate<OrdersViewModel>();
            }));

        public IMvxAsyncCommand OpenContractsCommand =>
            _openContractsCommand ?? (_openContractsCommand = new MvxAsyncCommand(async () =>
            {
                if (await CanNotOpen(NavTab.Contract))
                {
                    return;
                }
                CurrentTab = NavTab.Contract;
                await _navigationService.Navigate<ContractsViewModel>();
            }));

        public IMvxAsyncCommand OpenPrepaidsCommand =>
            _openPrepaidsCommand ?? (_openPrepaidsCommand = new MvxAsyncCommand(async () =>
            {
                if (await CanNotOpen(NavTab.Prepaids))
                {
                    return;
                }
                CurrentTab = NavTab.Prepaids;
                await _navigationService.Navigate<PrepaidsViewModel>();
            }));

        public IMvxAsyncCommand OpenCreditCardsCommand =>
            _openCreditCardsCommand ?? (_openCreditCardsCommand = new MvxAsyncCommand(async () =>
            {
                if (await CanNotOpen(NavTab.CreditCards))
                {
                    return;
                }
                CurrentTab = NavTab.CreditCards;
                await _navigationService.Navigate<CreditCardsViewModel>();
            }));

        public IMvxAsyncCommand OpenShippingsCommand =>
            _openShippingsCommand ?? (_openShippingsCommand = new MvxAsyncCommand(async () =>
            {
                if (await CanNotOpen(NavTab.ShippingAddresses))
                {
                    return;
                }
                CurrentTab = NavTab.ShippingAddresses;
                await _navigationService.Navigate<ShippingsViewModel>();
            }));

        /// <summary>
        /// The method group binds to the virtual LoadData, so the subclass implementation runs on
        /// each execution.
        /// </summary>
        public IMvxCommand ReloadDataCommand => _reloadDataCommand ?? (_reloadDataCommand = new MvxCommand(LoadData));

        public string LabelLogoutButton => Strings.Logout;
        /// <summary>
        /// Virtual so that a subclass can supply a different logout command.
        /// </summary>
        public virtual IMvxCommand LogoutCommand => _logoutCommand ?? (_logoutCommand = new MvxCommand(LogoutAction));

        private void LogoutAction()
        {
            // Reset synchronously so that the first tab opened after logout is not treated as
            // already open.
            CurrentTab = NavTab.Blank;

            // The command returns at once. Navigation to MainViewModel starts only after the
            // Logout task completes.
            Task.Run(async () =>
            {
                await ApiService.Logout();
                await _navigationService?.Navigate<MainViewModel>();
            });
        }

        public void SetCurrentTab()
        {
            // The runtime class name is compared, so only those exact classes match. Any other
            // type leaves CurrentTab unchanged.
            switch (GetType().Name)
            {
                case nameof(DashboardViewModel):
                    CurrentTab = NavTab.Dashboard;
                    break;

                case nameof(CustomerViewModel):
                    CurrentTab = NavTab.Account;
                    break;

                case nameof(OrdersViewModel):
                    CurrentTab = NavTab.Orders;
                    break;

                case nameof(ContractsViewModel):
                    CurrentTab = NavTab.Contract;
                    break;

                case nameof(PrepaidsViewModel):
                    CurrentTab = NavTab.Prepaids;
                    break;

                case nameof(CreditCardsViewModel):
                    CurrentTab = NavTab.CreditCards;
                    break;

                case nameof(ShippingsViewModel):
                    CurrentTab = NavTab.ShippingAddresses;
                    break;
            }
        }

        /// <summary>
        /// Returns true when the caller should skip navigation. May close this view model as a side
        /// effect before returning either value.
        /// </summary>
        private async Task<bool> CanNotOpen(NavTab tab)
        {
            // These three view models are closed whether or not the target tab is current.
            if (GetType().Name.Equals(nameof(ContractUsageViewModel)) || GetType().Name.Equals(nameof(OrderDetailViewModel)) || GetType().Name.Equals(nameof(CreditCardViewModel)))
            {
                await _navigationService.Close<NavigationBackParams>(this, null);
            }

            if (CurrentTab.Equals(tab))
            {
                return true;
            }

            // When IsAndroid() returns false, this view model is closed before the new tab's view
            // model is opened.
            if (!IsAndroid())
            {
                await _navigationService.Close<NavigationBackParams>(this, null);
            }

            return false;
        }

        /// <summary>
        /// The navigation service is passed to the base class. Every command here uses it through
        /// _navigationService.
        /// </summary>
        public NavigationCommandsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
