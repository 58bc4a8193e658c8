/*
 * Shows one card per contract in the view model's ContractList, filling the plan, price and total
 * texts and wiring a usage button. Each bind unhooks and rehooks the click handler so a recycled
 * holder keeps one subscription, and tags the button with the contract id. On click that id is
 * read back and passed to OpenUsageCommand.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using DorroTra.Android.Helpers;
using DorroTra.Android.Holders;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class ContractsAdapter : RecyclerView.Adapter
    {
        private readonly ContractsViewModel _viewModel;

        public ContractsAdapter(ContractsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override int ItemCount => _viewModel?.ContractList?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup? parent, int viewType)
        {
            if (parent == null) return new BaseViewHolder();

            var view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.row_contract, parent, false);
            return new ContractViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders made without a parent are plain BaseViewHolders, and they are skipped here.
            if (!(holder is ContractViewHolder contractViewHolder)) return;

            var contract = _viewModel?.ContractList?.ElementAt(position);
            if (contract == null) return;

            ViewHelper.SetText(contractViewHolder.ValueName, contract.PlanName);
            ViewHelper.SetText(contractViewHolder.ValueIncluded, contract.Included);
            ViewHelper.SetText(contractViewHolder.ValueDevice, contract.Device);
            ViewHelper.SetText(contractViewHolder.ValueMonthly, contract.Monthly);
            ViewHelper.SetText(contractViewHolder.ValueOptional, contract.Optional);
            ViewHelper.SetText(contractViewHolder.ValueSurcharge, contract.Surcharge);
            ViewHelper.SetText(contractViewHolder.ValueTotal, contract.Total);
            // Removing works because the same method on the same adapter makes an equal delegate.
            // Without this step, every rebind of a recycled holder would add one more call per
            // click.
            ViewHelper.UnsetClickEvent(contractViewHolder.ButtonContractUsage, ButtonContractUsageOnClick);
            if (contractViewHolder.ButtonContractUsage != null)
            {
                contractViewHolder.ButtonContractUsage.SetTag(Resource.Id.UsageIndex, contract.Id);
                contractViewHolder.ButtonContractUsage.ContentDescription = contract.ButtonUsageAccessibilityId;
            }

            ViewHelper.SetClickEvent(contractViewHolder.ButtonContractUsage, ButtonContractUsageOnClick);
        }

        private void ButtonContractUsageOnClick(object? sender, EventArgs eventArgs)
        {
            // IdFromSender gives 0 when the sender is not a Button or the UsageIndex tag does not
            // parse as an integer.
            _viewModel?.OpenUsageCommand?.Execute(ViewHelper.IdFromSender(sender, Resource.Id.UsageIndex));
        }
    }
}
