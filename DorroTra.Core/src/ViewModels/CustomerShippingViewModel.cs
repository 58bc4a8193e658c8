/*
 * Drives an add-or-edit form for one customer shipping address. Prepare reads the model id and
 * picks the add or edit captions. InitShipping then either creates an empty address or fetches the
 * stored one in the background, hooks its change events and records a hash of it as the unchanged
 * baseline. Each field change re-announces the submit command and recomputes ModelChanged against
 * that baseline. Submitting updates the address when it already has an id and creates it
 * otherwise, closing the screen with a message on success, while the country picker writes the
 * chosen country back into the address.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;
using DorroTra.Core.Resources;

namespace DorroTra.Core.ViewModels
{
    public class CustomerShippingViewModel : NavigationCommandsViewModel
    {
        /// <summary>
        /// Id of the address being edited; it stays 0 unless Prepare receives a positive IdModel,
        /// and 0 or less means a new address.
        /// </summary>
        int _idModel;

        string _dialogTitle;
        public string DialogTitle
        {
            get => _dialogTitle;
            set => SetProperty(ref _dialogTitle, value);
        }

        CustomerShipping _shipping;
        public CustomerShipping Shipping
        {
            get => _shipping;
            set => SetProperty(ref _shipping, value);
        }

        string _submitButtonText;
        public string SubmitButtonText
        {
            get => _submitButtonText;
            set => SetProperty(ref _submitButtonText, value);
        }

        public override void Prepare(NavigationParams navigationParams)
        {
            if (navigationParams != null)
                _idModel = navigationParams.IdModel;

            // A positive id, say 12, gives the edit caption and the Update button; 0, a negative
            // id or null parameters give the add caption and the Create button.
            if (_idModel > 0)
            {
                DialogTitle = Strings.EditShipping;
                SubmitButtonText = Strings.Update;
            }
            else
            {
                DialogTitle = Strings.AddShipping;
                SubmitButtonText = Strings.Create;
            }
        }

        /// <summary>
        /// Must run after Prepare, since the branch depends on _idModel; the listener is told once
        /// the address is ready, whether it was created or fetched.
        /// </summary>
        public void InitShipping(IRequestCompletedListener listener)
        {
            if (_idModel <= 0)
            {
                Shipping = new CustomerShipping();
                Shipping.PropertyChanged += Shipping_PropertyChanged;
                listener?.OnRequestCompleted();
                RaisePropertyChanged(() => UpdateCreateCustomerShippingCommand);
                // The hash is taken after the handler is attached and before any edit, so it is
                // the baseline that CheckModelChanged compares against.
                ModelHash = Shipping.GetHash();
            }
            else
            {
                // The fetch runs off the caller's thread and is not awaited, so InitShipping
                // returns before Shipping is filled.
                Task.Run(async () =>
                {
                    SetLoadingDelayed(true);
                    Shipping = await ApiService.CustomerShipping(_idModel);
                    SetLoadingDelayed(false);

                    // The handler is attached only after the fetched object is assigned; a null
                    // result from the service leaves no address to watch and no baseline.
                    if (Shipping != null)
                        Shipping.PropertyChanged += Shipping_PropertyChanged;
                    listener?.OnRequestCompleted();
                    await RaisePropertyChanged(() => UpdateCreateCustomerShippingCommand);
                    // With no fetched address the baseline becomes 0.
                    ModelHash = Shipping?.GetHash() ?? 0;
                });
            }
        }

        public void CheckModelChanged()
        {
            // ModelChanged is true whenever the current hash differs from the baseline, so setting
            // a field back to values that give the same hash reads as unchanged.
            ModelChanged = !ModelHash.Equals(Shipping.GetHash());
        }
        public CustomerShippingViewModel(IMvxNavigationService navigationService) : base(navigationService)
        { }

        /// <summary>
        /// Runs on every property change of the address, so bound views re-read the submit command
        /// and ModelChanged stays current.
        /// </summary>
        void Shipping_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => UpdateCreateCustomerShippingCommand);
            CheckModelChanged();
        }

        IMvxCommand _updateCreateCustomerShippingCommand;
        public IMvxCommand UpdateCreateCustomerShippingCommand
        {
            // Built once on first access, with ValidateForm as its can-execute check.
            get => _updateCreateCustomerShippingCommand ?? (_updateCreateCustomerShippingCommand = new MvxCommand(
                       AttemptUpdateCreateCustomerShippingAction, ValidateForm));
        }

        void AttemptUpdateCreateCustomerShippingAction()
        {
            // A null address or an id of 0 or less takes the create branch, because the lifted
            // comparison is then false.
            if (Shipping?.Id > 0)
            {
                Task.Run(async () =>
                {
                    SetLoadingDelayed(true);
                    BaseResponse<CreditCard> response = await ApiService.CustomerShippingUpdate(Shipping);
                    SetLoadingDelayed(false);

                    // On failure, including a null response, the error is passed to
                    // CreateErrorMessage and the screen stays open.
                    if (response?.Success == true)
                    {
                        if (response.Success)
                        {
                            await _navigationService.Close(this, new NavigationBackParams
                            {
                                AlertMessage = Strings.CustomerShippingUpdated
                            });
                        }
                    }
                    else
                        CreateErrorMessage(response?.Error);
                });
            }
            else
            {
                Task.Run(async () =>
                {
                    SetLoadingDelayed(true);
                    BaseResponse<CustomerShipping> response = await ApiService.CustomerShippingCreate(Shipping);
                    SetLoadingDelayed(false);

                    if (response?.Success == true)
                    {
                        await _navigationService.Close(this, new NavigationBackParams
                        {
                            AlertMessage = Strings.CustomerShippingCreated
                        });
                    }
                    else
                        CreateErrorMessage(response?.Error);
                });
            }
        }

        /// <summary>
        /// Besides answering can-execute, it stores the validator's message in ErrorMessage each
        /// time it is asked, and only an empty or null message enables submitting.
        /// </summary>
        bool ValidateForm()
        {
            ErrorMessage = ShippingValidator.Validate(Shipping);
            return string.IsNullOrEmpty(ErrorMessage);
        }

        IMvxCommand<int> _openCountryCommand;
        public IMvxCommand<int> OpenCountryCommand
        {
            // The id passed in goes to the country screen as IdModel, and the final false keeps a
            // second run from starting while one is still in progress.
            get => _openCountryCommand ?? (_openCountryCommand = new MvxAsyncCommand<int>(async (int id) =>
            {
                NavigationBackParams response = await _navigationService.Navigate<CountryViewModel,
                    NavigationParams, NavigationBackParams>(new NavigationParams() { IdModel = id });
                if (response != null)
                {
                    int? idCountry = response.Id;
                    // For a null Id, ToString gives an empty string, so nothing is written; any
                    // returned Id, including 0, is copied with its name into the address.
                    if (!string.IsNullOrEmpty(idCountry.ToString()))
                    {
                        Shipping.ShipIdCountry = idCountry ?? 0;
                        Shipping.ShipCountryName = response.Name;
                    }
                }
            }, null, false));
        }
    }
}
