/*
 * Shows the customer's contracts or invoices and opens a usage page for a chosen item.
 * PressedButton picks which list to show. On first appearance, LoadData fetches the list chosen by
 * PressedButton from the REST API on a background task, with the loading state set around the
 * request, but only when the customer settings report contracts. Lists the customer doesn't have
 * are set to empty collections without a request. Replacing ContractList refreshes the empty-list
 * label, and both usage commands look items up by id in the loaded lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;


namespace DorroTra.Core.ViewModels
{
    public class ContractsViewModel : CustomerBaseViewModel
    {
        public PressedButton PressedButton { get; set; }
        public override string ViewTitle => Strings.ContractsTitle;

        private MvxObservableCollection<Contract> _contractList;
        public MvxObservableCollection<Contract> ContractList
        {
            get => _contractList;
            set
            {
                // The setter also recomputes EmptyListLabelVisible, so every replacement of the
                // list updates the label.
                SetProperty(ref _contractList, value);
                UpdateEmptyListLabelVisible();
            }
        }
        private MvxObservableCollection<Invoice> _invoices;
        public MvxObservableCollection<Invoice> Invoices
        {
            get => _invoices;
            set => SetProperty(ref _invoices, value);
        }
        public override string EmptyListLabel => Strings.ContractNoData;

        private IMvxCommand<int> _openUsageCommand;
        /// <summary>
        /// Finds the contract by id in the loaded list and opens its usage page only if it has a
        /// non-empty usage URL. Unknown ids, a null list or a missing button do nothing.
        /// </summary>
        public IMvxCommand<int> OpenUsageCommand => _openUsageCommand ?? (_openUsageCommand = new MvxCommand<int>((int id) =>
        {
            var contract = ContractList?.FirstOrDefault(c => c?.Id == id);
            if (!string.IsNullOrEmpty(contract?.Buttons?.UsageButton))
            {
                ShowViewModel<ContractUsageViewModel, NavigationParams>(new NavigationParams() { PageTitle = "Usage for " + contract.PlanName, DataUrl = contract.Buttons?.UsageButton });
            }
        }));

        private IMvxCommand<int> _openInvoiceUsageCommand;
        /// <summary>
        /// Same lookup for invoices. The page title uses the invoice's contract id rather than the
        /// invoice id.
        /// </summary>
        public IMvxCommand<int> OpenInvoiceUsageCommand => _openInvoiceUsageCommand ?? (_openInvoiceUsageCommand = new MvxCommand<int>((int id) =>
        {
            var invoice = Invoices?.FirstOrDefault(c => c?.Id == id);
            if (!string.IsNullOrEmpty(invoice?.Buttons?.UsageButton))
            {
                ShowViewModel<ContractUsageViewModel, NavigationParams>(new NavigationParams() { PageTitle = "Detailed line usage for contract #" + invoice.IdContract, DataUrl = invoice.Buttons?.UsageButton });
            }
        }));
        public ContractsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        private void UpdateEmptyListLabelVisible()
        {
            // A null list counts as zero items. For example, null or 0 items gives true, and 3
            // items gives false.
            EmptyListLabelVisible = (_contractList?.Count ?? 0) <= 0;
        }
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // No reload is started while a load is already in progress.
            if (IsLoading)
            {
                return;
            }
            // Data is fetched only while the list is still null, so later appearances keep the
            // list that is already loaded.
            if (ContractList == null)
            {
                if (InstanceApiService.Instance.CustomerSettings?.HasContract==true)
                {
                    // LoadData loads whichever list PressedButton selects, which can be the
                    // invoices rather than the contracts.
                    LoadData();
                }
                else
                {
                    ContractList = new MvxObservableCollection<Contract>();
                }

                {
                    // If the customer has invoices, Invoices stays null here until LoadInvoices
                    // fills it.
                    if (InstanceApiService.Instance.CustomerSettings?.HasInvoice != true)
                    {
                        Invoices = new MvxObservableCollection<Invoice>();
                    }
                }
            }
        }

        public override void LoadData()
        {
            // Any other PressedButton value loads nothing.
            switch (PressedButton)
            {
                case PressedButton.Contract:
                    LoadContracts();
                    break;
                case PressedButton.Invoices:
                    LoadInvoices();
                    break;
            }
        }
        public void LoadContracts()
        {
            if (IsLoading)
            {
                return;
            }
            Task.Run(async () =>
            {
                SetLoadingDelayed(true);
                // A null result is replaced by an empty collection below, so the list is never
                // left null after a load.
                var myresult = await ApiService.List<Contract>(Constants.BaseUrl + "contract/listContractItem");
                if (myresult != null)
                {
                    ContractList = new MvxObservableCollection<Contract>(myresult);
                }
                else
                {
                    ContractList = new MvxObservableCollection<Contract>();
                    UpdateEmptyListLabelVisible();
                }
                SetLoadingDelayed(false);
            });
        }
        public void LoadInvoices()
        {
            // Unlike LoadContracts, this method has no IsLoading check before it starts.
            Task.Run(async () => {
                SetLoadingDelayed(true);
                var myresult = await ApiService.List<Invoice>(Constants.BaseUrl+"contract/listInvoice");
                if (myresult != null)
                {
                    Invoices = new MvxObservableCollection<Invoice>(myresult);
                }
                else
                {
                    Invoices = new MvxObservableCollection<Invoice>();
                }
                SetLoadingDelayed(false);
            });
        }
    }

}
