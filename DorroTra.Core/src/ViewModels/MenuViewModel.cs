/*
 * Supplies the customer shown in the menu and a full name built from it, reusing the customer
 * cached on ApiService or fetching it in the background and caching the result.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class MenuViewModel : NavigationCommandsViewModel
    {
        public MenuViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        Customer _customer;
        public Customer Customer
        {
            get => _customer;
            set
            {
                // FullName is derived from Customer, so it is re-announced along with it.
                SetProperty(ref _customer, value);
                RaisePropertyChanged(() => FullName);
            }
        }

        /// <summary>
        /// Null parts join as empty text, so a missing customer yields a single space, and first
        /// name A with last name B yields "A B".
        /// </summary>
        public string FullName => _customer?.FirstName + " " + _customer?.LastName;


        public async override Task Initialize()
        {
            // While loading, only the base initialisation runs.
            if (IsLoading)
            {
                await base.Initialize();
                return;
            }

            if (ApiService.Customer != null)
            {
                Customer = ApiService.Customer;
            }
            else
            {
                Task.Run(async () =>
                {
                    SetLoadingDelayed(true);
                    try
                    {
                        // Unlike on the account screen, a null result replaces Customer; an
                        // exception leaves it as it was, and either way the cache is then set to
                        // Customer.
                        Customer = await ApiService.GetObject<Customer>("https://shop.example/rest_v1/customerDevice/getCustomer");
                    }
                    catch (Exception e)
                    {
                        // Only logged; loading is cleared below, so a later Initialize fetches again.
                        Logs.LogEx(e, e.Message, false);
                    }

                    SetLoadingDelayed(false);
                    ApiService.Customer = Customer;
                });
            }

            await base.Initialize();
        }
    }
}
