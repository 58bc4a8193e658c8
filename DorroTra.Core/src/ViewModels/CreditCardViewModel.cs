/*
 * Drives the dialog that creates or edits one credit card. Prepare must run first: it stores the
 * id from the navigation parameters and picks the title and button text, and that id then decides
 * whether InitCreditCard builds an empty card or fetches one in the background. Once a card is
 * set, each of its property changes re-raises the submit command and recomputes ModelChanged
 * against the hash taken at load. Submitting sends an update or a create depending on the card's
 * Id, and closes with an alert message on success. The country command opens a picker and copies
 * the chosen country into the card.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;

namespace DorroTra.Core.ViewModels
{
    public class CreditCardViewModel : NavigationCommandsViewModel
    {
        /// <summary>
        /// Zero or negative selects create mode; it stays 0 when Prepare receives null, so that
        /// case also behaves as create.
        /// </summary>
        private int _idModel;
        private string _dialogTitle;
        private CreditCard _creditCard;
        private string _submitButtonText;
        private IMvxCommand _updateCreateCreditCardCommand;
        private IMvxCommand<int> _openCountryCommand;

        public string DialogTitle
        {
            get => _dialogTitle;
            set => SetProperty(ref _dialogTitle, value);
        }

        public CreditCard CreditCard
        {
            get => _creditCard;
            set => SetProperty(ref _creditCard, value);
        }

        public string SubmitButtonText
        {
            get => _submitButtonText;
            set => SetProperty(ref _submitButtonText, value);
        }

        public override void Prepare(NavigationParams parameter)
        {
            if (parameter == null)
            {
                return;
            }

            _idModel = parameter.IdModel;
            if (_idModel <= 0)
            {
                DialogTitle = Strings.AddCard;
                SubmitButtonText = Strings.Create;
            }
            else
            {
                DialogTitle = Strings.EditCardTitle;
                SubmitButtonText = Strings.Update;
            }
        }

        public override Task Initialize()
        {
            if (_idModel <= 0)
            {
                return base.Initialize();
            }

            if (IsLoading)
            {
                return base.Initialize();
            }

            return base.Initialize();
        }

        /// <summary>
        /// The listener is told when the card is ready: at once for a new card, or after the fetch
        /// for an existing one, even when the fetch fails.
        /// </summary>
        public void InitCreditCard(IRequestCompletedListener listener)
        {
            if (_idModel <= 0)
            {
                CreditCard = new CreditCard();
                CreditCard.PropertyChanged += CreditCardOnPropertyChanged();
                listener?.OnRequestCompleted();
                // Raising the command's property name makes bindings read the command again, so
                // its enabled state reflects the new card.
                RaisePropertyChanged(nameof(UpdateCreateCreditCardCommand));
                // Baseline for CheckModelChanged, taken from the empty card before the user types
                // anything.
                ModelHash = CreditCard.GetHash();
            }
            else
            {
                Task.Run(async () =>
                {
                    SetLoadingDelayed(true);
                    CreditCard = await ApiService.CreditCard(_idModel);
                    SetLoadingDelayed(false);
                    // A failed fetch leaves CreditCard null, so no handler is attached and the
                    // listener still fires.
                    if (CreditCard != null)
                    {
                        CreditCard.PropertyChanged += CreditCardOnPropertyChanged();
                    }

                    listener?.OnRequestCompleted();
                    await RaisePropertyChanged(nameof(UpdateCreateCreditCardCommand));
                    // Taken after the fetch so the baseline is the server copy, not the user's
                    // edits; a failed fetch leaves no card and no baseline.
                    ModelHash = CreditCard?.GetHash() ?? 0;
                });
            }
        }

        /// <summary>
        /// ModelChanged is true when the card's current hash differs from the baseline; for
        /// example, a baseline of 0 after a failed fetch compared with any later card hash other
        /// than 0.
        /// </summary>
        public void CheckModelChanged()
        {
            ModelChanged = !ModelHash.Equals(CreditCard.GetHash());
        }

        /// <summary>
        /// Builds a new handler on each call, so each subscription adds its own delegate.
        /// </summary>
        private PropertyChangedEventHandler CreditCardOnPropertyChanged() =>
            (sender, args) =>
            {
                RaisePropertyChanged(nameof(UpdateCreateCreditCardCommand));
                CheckModelChanged();
            };

        public CreditCardViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// Created once on first access; CanExecute is ValidateForm, which also writes
        /// ErrorMessage, so each enabled-state query refreshes the displayed error.
        /// </summary>
        public IMvxCommand UpdateCreateCreditCardCommand => _updateCreateCreditCardCommand ?? (_updateCreateCreditCardCommand = new MvxCommand(AttemptUpdateCreateCreditCardAction, ValidateForm));

        private void AttemptUpdateCreateCreditCardAction()
        {
            if (CreditCard == null)
            {
                return;
            }

            if (CanNotExecuteAction)
            {
                return;
            }

            // A positive Id marks a card that already exists on the server, so it is updated; any
            // other Id is created.
            if (CreditCard.Id > 0)
            {
                Task.Run(async () =>
                {
                    var response = await ApiService.CreditCardUpdate(CreditCard);
                    // A null response counts as failure and passes a null error to
                    // CreateErrorMessage.
                    if (response?.Success == true)
                    {
                        // The AlertMessage in the back parameters is what the card list checks to
                        // show a message and reload.
                        await _navigationService.Close(this, new NavigationBackParams {AlertMessage = Strings.CreditCardUpdated});
                    }
                    else
                    {
                        CreateErrorMessage(response?.Error);
                    }
                });
            }
            else
            {
                Task.Run(async () =>
                {
                    var response = await ApiService.CreditCardCreate(CreditCard);
                    if (response?.Success == true)
                    {
                        await _navigationService.Close(this, new NavigationBackParams {AlertMessage = Strings.CreditCardCreated});
                    }
                    else
                    {
                        CreateErrorMessage(response?.Error);
                    }
                });
            }
        }

        private bool ValidateForm()
        {
            ErrorMessage = CreditCardValidator.Validate(CreditCard);
            return string.IsNullOrEmpty(ErrorMessage);
        }


        /// <summary>
        /// The id is passed to the country picker as its IdModel; the result carries a nullable Id.
        /// </summary>
        public IMvxCommand<int> OpenCountryCommand => _openCountryCommand ?? (_openCountryCommand = new MvxAsyncCommand<int>(async id =>
        {
            {
                var result = await _navigationService.Navigate<CountryViewModel, NavigationParams,
                    NavigationBackParams>(new NavigationParams { IdModel = id });
                if (result != null)
                {
                    // Id?.ToString() is empty only when Id is null, so the card is changed only
                    // when a country was actually picked.
                    if (!string.IsNullOrEmpty(result.Id?.ToString()))
                    {
                        CreditCard.CcIdCountry = result.Id.GetValueOrDefault();
                        CreditCard.CcCountryName = result.Name;
                    }
                }
            }
        }));
    }
}
