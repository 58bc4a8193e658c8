/*
 * Shows the customer's shipping addresses and lets the user delete one, mark one as default, or
 * open one in a dialog. The list comes from the shared ApiService.ShippingList cache when present,
 * otherwise from a REST call on a background task that refills that cache. The delete and
 * set-default commands ask for confirmation and call the API. They then either patch the bound
 * collection and the cache in place or reload the whole list. CustomerSettings.HasShippingAddress
 * is kept in step with the list and decides whether a reload reaches the network at all.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class ShippingsViewModel : CustomerBaseViewModel
    {
        /// <summary>
        /// Commands are created on first access and cached, so bindings get the same instance each
        /// time.
        /// </summary>
        private IMvxCommand<int> _setCustomerShippingCommand;
        private IMvxCommand<int> _deleteCustomerShippingCommand;
        private IMvxCommand<int> _openCustomerShippingDialogCommand;

        private MvxObservableCollection<CustomerShipping> _shippings;

        public override string ViewTitle => Strings.ShippingTitle;


        public ShippingsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            InitShippings();
        }

        private void InitShippings()
        {
            // Nothing is started while a load is already flagged as running.
            if (IsLoading)
                return;

            if (ApiService.ShippingList != null)
            {
                Shippings = new MvxObservableCollection<CustomerShipping>(ApiService.ShippingList);
            }
            else
            {
                ShippingListFromApi();
            }
        }

        private void ShippingListFromApi()
        {
            // A missing settings object or a false flag means there are no addresses, so the list
            // is cleared without a request and the setter shows the empty label.
            if (ApiService.CustomerSettings?.HasShippingAddress != true)
            {
                Shippings = null;
                return;
            }

            LoadData();
        }

        public override void LoadData()
        {
            if (IsLoading)
                return;

            // Runs off the calling thread; the result replaces the cache, and a null result leaves
            // the current list in place and only refreshes the empty label.
            Task.Run(async () =>
            {
                SetLoadingDelayed(true);
                ApiService.ShippingList = await ApiService.List<CustomerShipping>("https://shop.example/rest_v1/shipping/list");

                if (ApiService.ShippingList != null)
                {
                    Shippings = new MvxObservableCollection<CustomerShipping>(ApiService.ShippingList);
                }
                else
                {
                    UpdateEmptyListLabelVisible();
                }

                SetLoadingDelayed(false);

                // With no list, Count is null and the comparison is false, so the flag becomes
                // false.
                ApiService.CustomerSettings.HasShippingAddress = Shippings?.Count > 0;
            });
        }

        private void UpdateEmptyListLabelVisible()
        {
            EmptyListLabelVisible = _shippings == null || _shippings.Count <= 0;
        }

        public override string EmptyListLabel => Strings.ShippingNoData;

        public IMvxCommand<int> SetDefaultCustomerShippingCommand => _setCustomerShippingCommand ?? (_setCustomerShippingCommand = new MvxCommand<int>(id =>
        {
            // Ids of zero or below are ignored without a prompt.
            if (id <= 0)
                return;

            Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.AreYouSureYouWantToSetDefaultShipping,
                () => Task.Run(async () =>
                {
                    var response = await ApiService.CustomerShippingDefault(id);
                    if (response?.Success == true)
                    {
                        // Moves the default flag in place, for example from address 3 to address
                        // 7, then raises a change for Shippings because the collection object
                        // itself did not change.
                        var customerShippingAsDefault = Shippings.FirstOrDefault(s => s.AsDefault);
                        if (customerShippingAsDefault != null)
                        {
                            customerShippingAsDefault.AsDefault = false;
                        }

                        var newCustomerShippingAsDefault = Shippings.FirstOrDefault(s => s.Id.Equals(id));
                        if (newCustomerShippingAsDefault != null)
                        {
                            newCustomerShippingAsDefault.AsDefault = true;
                        }

                        await RaisePropertyChanged(nameof(Shippings));

                        Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.CustomerShippingSetAsDefault);
                    }
                    else
                    {
                        Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.CantSetCustomerShippingAsDefault);
                    }
                }).ConfigureAwait(false), null, Strings.Yes, null, Strings.Cancel);
        }));

        public IMvxCommand<int> DeleteCustomerShippingCommand => _deleteCustomerShippingCommand ?? (_deleteCustomerShippingCommand = new MvxCommand<int>(id =>
        {
            Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.AreYouSureYouWantToDeleteThisShipping,
                () => Task.Run(async () =>
                {
                    var response = await ApiService.CustomerShippingDelete(id);
                    if (response?.Success == true)
                    {
                        var shippingToDelete = Shippings.FirstOrDefault(s => s.Id.Equals(id));
                        // Deleting the default address reloads the whole list from the API instead
                        // of patching it.
                        if (shippingToDelete?.AsDefault == true)
                        {
                            ShippingListFromApi();
                        }
                        else
                        {
                            // The item leaves both the bound collection and the shared cache, so a
                            // later InitShippings does not bring it back.
                            Shippings.Remove(shippingToDelete);
                            ApiService.ShippingList.Remove(shippingToDelete);
                            await RaisePropertyChanged(nameof(Shippings));

                            ApiService.CustomerSettings.HasShippingAddress = Shippings?.Count > 0;

                            // Remove bypasses the Shippings setter, so the empty label is
                            // refreshed here when the last address is gone.
                            if (!ApiService.CustomerSettings.HasShippingAddress)
                            {
                                UpdateEmptyListLabelVisible();
                            }
                        }

                        Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.ShippingDeleted);
                    }
                    else
                    {
                        // On failure the list is reloaded from the server and the error is
                        // reported.
                        ShippingListFromApi();
                        ProcessApiError(response, Strings.CantDeleteShipping);
                    }
                }).ConfigureAwait(false), null, Strings.Yes, null, Strings.Cancel);
        }));


        public IMvxCommand<int> OpenCustomerShippingDialogCommand => _openCustomerShippingDialogCommand ?? (_openCustomerShippingDialogCommand = new MvxAsyncCommand<int>(async (int id) =>
        {
            var result = await _navigationService?.Navigate<CustomerShippingViewModel, NavigationParams, NavigationBackParams>(new NavigationParams { IdModel = id });

            // A non-empty alert message from the dialog signals a saved address; the flag is set
            // first so that the reload below is not skipped as having no addresses.
            if (!string.IsNullOrEmpty(result?.AlertMessage))
            {
                if (InstanceApiService.Instance.CustomerSettings != null)
                {
                    InstanceApiService.Instance.CustomerSettings.HasShippingAddress = true;
                }

                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(result.AlertMessage);

                ShippingListFromApi();
            }
        }));

        public MvxObservableCollection<CustomerShipping> Shippings
        {
            get => _shippings;
            set
            {
                SetProperty(ref _shippings, value);
                // Each replacement of the list recomputes whether the empty label shows.
                UpdateEmptyListLabelVisible();
            }
        }
    }
}
