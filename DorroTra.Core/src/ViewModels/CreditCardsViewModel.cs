/*
 * Shows the customer's credit cards and runs actions on them. ApiService.CreditCardList serves as
 * a cache: each appearance copies it into a new observable collection if present, otherwise it
 * loads from the API only when the customer settings report a card. LoadData fills the cache in
 * the background and recomputes HasCreditCard from the result. Set-default and delete ask for
 * confirmation first, then call the API and patch the local list or reload it. Opening the card
 * dialog reloads the list after anything was saved there.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class CreditCardsViewModel : CustomerBaseViewModel
    {
        private MvxObservableCollection<CreditCard> _creditCardList;
        private IMvxCommand<int> _setDefaultCardCommand;
        private IMvxCommand<int> _deleteCardCommand;
        private IMvxCommand<int> _openCardDialogCommand;

        public override string ViewTitle => Resources.Strings.CreditCardsTitle;

        /// <summary>
        /// The setter also recomputes the empty-label flag, so assigning null or an empty
        /// collection shows the empty-list label.
        /// </summary>
        public MvxObservableCollection<CreditCard> CreditCardList
        {
            get => _creditCardList;
            set
            {
                SetProperty(ref _creditCardList, value);
                UpdateEmptyListLabelVisible();
            }
        }

        public CreditCardsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            InitCreditCards();
        }

        private void InitCreditCards()
        {
            // Skipped while a load runs, so a second appearance during a fetch does not start
            // another one.
            if (IsLoading)
            {
                return;
            }

            if (ApiService.CreditCardList != null)
            {
                // The screen gets its own collection holding the same card objects as the cache;
                // removing an item later has to be done on both.
                CreditCardList = new MvxObservableCollection<CreditCard>(ApiService.CreditCardList);
                return;
            }

            CreditCardsFromApi();
        }

        private void CreditCardsFromApi()
        {
            // Null settings or a false flag skip the request and clear the list, which shows the
            // empty label.
            if (InstanceApiService.Instance.CustomerSettings?.HasCreditCard == true)
            {
                LoadData();
            }
            else
            {
                CreditCardList = null;
            }
        }

        public override void LoadData()
        {
            if (IsLoading)
            {
                return;
            }

            Task.Run(async () =>
            {
                SetLoadingDelayed(true);
                // The result is stored in the shared cache first, so later appearances reuse it
                // without a request.
                ApiService.CreditCardList = await ApiService.List<CreditCard>("https://shop.example/rest_v1/creditCard/list");
                if (ApiService.CreditCardList != null)
                {
                    CreditCardList = new MvxObservableCollection<CreditCard>(ApiService.CreditCardList);
                }
                else
                {
                    // On a failed fetch the previous CreditCardList is kept; only the label flag
                    // is recomputed.
                    UpdateEmptyListLabelVisible();
                }

                SetLoadingDelayed(false);
                // A null list makes the lifted comparison false, so HasCreditCard becomes false;
                // three cards make it true.
                ApiService.CustomerSettings.HasCreditCard = CreditCardList?.Count > 0;
            });
        }

        private void UpdateEmptyListLabelVisible()
        {
            EmptyListLabelVisible = _creditCardList == null || _creditCardList.Count <= 0;
        }

        public override string EmptyListLabel => Resources.Strings.CreditCardNoData;

        /// <summary>
        /// Ids of 0 or less are ignored; otherwise a Yes/Cancel confirmation runs the request only
        /// on Yes.
        /// </summary>
        public IMvxCommand<int> SetDefaultCardCommand =>
            _setDefaultCardCommand ?? (_setDefaultCardCommand = new MvxCommand<int>(id =>
            {
                if (id <= 0)
                {
                    return;
                }

                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Resources.Strings.AreYouSureYouWantToSetDefaultCard,
                    () =>
                    {
                        Task.Run(async () =>
                        {
                            var response = await ApiService.CreditCardDefault(id);
                            if (response?.Success == true)
                            {
                                // On success the default flag is moved locally instead of
                                // reloading: the old default is cleared, then the card with the
                                // chosen id is marked.
                                var currentDefaultCard = CreditCardList.FirstOrDefault(s => s.AsDefault);
                                if (currentDefaultCard != null)
                                {
                                    currentDefaultCard.AsDefault = false;
                                }

                                var newDefaultCard = CreditCardList.FirstOrDefault(s => s.Id.Equals(id));
                                if (newDefaultCard != null)
                                {
                                    newDefaultCard.AsDefault = true;
                                }

                                // Re-raised so bindings read the list again after its items' flags
                                // changed.
                                await RaisePropertyChanged(nameof(CreditCardList));
                                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Resources.Strings.CreditCardSetAsDefault);
                            }
                            else
                            {
                                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Resources.Strings.CantSetCreditCardAsDefault);
                            }
                        });
                    }, null, Resources.Strings.Yes, null, Resources.Strings.Cancel);
            }));

        /// <summary>
        /// Unlike set-default, no id check is made before asking for confirmation.
        /// </summary>
        public IMvxCommand<int> DeleteCardCommand =>
            _deleteCardCommand ?? (_deleteCardCommand = new MvxCommand<int>(id =>
            {
                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Resources.Strings.AreYouSureYouWantToDeleteThisCard,
                    () =>
                    {
                        Task.Run(async () =>
                        {
                            var response = await ApiService.CreditCardDelete(id);
                            if (response?.Success == true)
                            {
                                var creditCard = CreditCardList.FirstOrDefault(s => s.Id.Equals(id));
                                // Deleting the default card reloads the whole list from the API
                                // rather than patching it locally.
                                if (creditCard?.AsDefault == true)
                                {
                                    CreditCardsFromApi();
                                }
                                else
                                {
                                    // The card is removed from the screen list and from the cache;
                                    // if the id was not found, creditCard is null and neither
                                    // collection finds anything to remove.
                                    CreditCardList.Remove(creditCard);
                                    ApiService.CreditCardList.Remove(creditCard);
                                    await RaisePropertyChanged(nameof(CreditCardList));
                                    ApiService.CustomerSettings.HasCreditCard = CreditCardList?.Count > 0;
                                    // Removing the last card makes HasCreditCard false, and the
                                    // empty label is then shown.
                                    if (!ApiService.CustomerSettings.HasCreditCard)
                                    {
                                        UpdateEmptyListLabelVisible();
                                    }
                                }

                                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Resources.Strings.CreditCardDeleted);
                            }
                            else
                            {
                                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Resources.Strings.CantDeleteCreditCard);
                            }
                        });
                    }, null, Resources.Strings.Yes, null, Resources.Strings.Cancel);
            }));

        public IMvxCommand<int> OpenCardDialogCommand => _openCardDialogCommand ?? (_openCardDialogCommand = new MvxAsyncCommand<int>(async id =>
        {
            {
                // An id of 0 opens the dialog in create mode, a positive id in edit mode.
                var result = await _navigationService?.Navigate<CreditCardViewModel, NavigationParams,
                    NavigationBackParams>(new NavigationParams {IdModel = id});
                // The dialog sets AlertMessage only after a successful create or update, so a null
                // result or empty message means nothing was saved.
                if (!string.IsNullOrEmpty(result?.AlertMessage))
                {
                    if (InstanceApiService.Instance.CustomerSettings != null)
                    {
                        // Set before reloading because CreditCardsFromApi reads this same flag and
                        // would otherwise clear the list instead of fetching it.
                        InstanceApiService.Instance.CustomerSettings.HasCreditCard = true;
                    }

                    Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(result.AlertMessage);
                    CreditCardsFromApi();
                }
            }
        }));
    }
}
