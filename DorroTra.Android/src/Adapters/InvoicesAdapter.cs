/*
 * Lists the invoices of a ContractsViewModel, using the view model and the PDF click handler
 * stored in BaseAdapter. Each bind writes formatted dates and amounts, and wires a usage button
 * tagged with the invoice id. It then rebuilds a container of buttons, one per attached file, each
 * tagged with the file value. A usage click sends the tagged id to OpenInvoiceUsageCommand. A file
 * click goes through the base class's write-permission request.
 */
using System;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DorroTra.Android.Helpers;
using DorroTra.Android.Holders;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Models.OrderDetail;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class InvoicesAdapter : BaseAdapter
    {
        public InvoicesAdapter(CustomerBaseViewModel viewModel) : base(viewModel)
        {
        }

        /// <summary>
        /// The view model passed in must be a ContractsViewModel, because this cast throws for any
        /// other type. Binding uses "as" and simply shows nothing.
        /// </summary>
        public override int ItemCount => ((ContractsViewModel) ViewModel)?.Invoices?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup? parent, int viewType)
        {
            if (parent == null) return new BaseViewHolder();

            var view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.row_invoice, parent, false);
            return new InvoiceViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is InvoiceViewHolder invoiceViewHolder)) return;

            var invoice = (ViewModel as ContractsViewModel)?.Invoices?.ElementAt(position);
            if (invoice == null) return;

            // The created date shows the month abbreviation, a two-digit day and the year, and the
            // month uses only the month abbreviation and year. A null date gives null text, so the
            // field shows empty.
            ViewHelper.SetText(invoiceViewHolder.ValueCreated, invoice.Created?.ToString("MMM dd, yyyy"));
            ViewHelper.SetText(invoiceViewHolder.ValueForMonth, invoice.ForMonth?.ToString("MMM yyyy"));
            ViewHelper.SetText(invoiceViewHolder.ValueMrc, invoice.Mrc);
            ViewHelper.SetText(invoiceViewHolder.ValueOptional, invoice.Optional);
            ViewHelper.SetText(invoiceViewHolder.ValueOverage, invoice.Overage);
            ViewHelper.SetText(invoiceViewHolder.ValueSurcharge, invoice.Surcharge);
            ViewHelper.SetText(invoiceViewHolder.ValueTerminationFee, invoice.TerminationFee);
            ViewHelper.SetText(invoiceViewHolder.ValuePastDue, invoice.PastDue);
            ViewHelper.SetText(invoiceViewHolder.ValueTotal, invoice.Total);
            ViewHelper.SetText(invoiceViewHolder.ValueRollover, invoice.Rollover);
            ViewHelper.SetText(invoiceViewHolder.ValuePaid, invoice.PaidName);

            // Unhooking before hooking keeps a recycled holder at one usage handler. The delegate
            // is equal each time because it is the same method on this adapter.
            ViewHelper.UnsetClickEvent(invoiceViewHolder.ButtonContractInvoiceUsage, ButtonContractInvoiceUsageOnClick);
            if (invoiceViewHolder.ButtonContractInvoiceUsage != null)
            {
                invoiceViewHolder.ButtonContractInvoiceUsage.SetTag(Resource.Id.InvoicesIndex, invoice.Id);
                invoiceViewHolder.ButtonContractInvoiceUsage.ContentDescription =
                    $"UsageForContractInvoice{invoice.Id}";
            }

            ViewHelper.SetClickEvent(invoiceViewHolder.ButtonContractInvoiceUsage, ButtonContractInvoiceUsageOnClick);

            if (invoiceViewHolder.ButtonsContainer == null) return;
            
            // Clearing first keeps a recycled holder from still showing the file buttons of the
            // invoice it showed before.
            if (invoiceViewHolder.ButtonsContainer.ChildCount > 0)
                invoiceViewHolder.ButtonsContainer.RemoveAllViews();

            if (invoice.Files == null) return;

            foreach (var file in invoice.Files)
            {
                if (file == null) continue;

                // Inflated with the container as the layout parent but not attached. AddView below
                // then attaches it exactly once.
                var button = (Button?) LayoutInflater.From(Application.Context)
                    ?.Inflate(Resource.Layout.single_button, invoiceViewHolder.ButtonsContainer, false);
                if (button == null) continue;
                button.Text = file.Name;
                button.SetTag(Resource.Id.TaggedPdf, file.Value);
                button.Click += ButtonOpenPdfOnClick;
                invoiceViewHolder.ButtonsContainer.AddView(button);
            }
        }

        /// <summary>
        /// The id is 0 when the InvoicesIndex tag is missing or not numeric.
        /// </summary>
        private void ButtonContractInvoiceUsageOnClick(object? sender, EventArgs eventArgs)
        {
            ((ContractsViewModel) ViewModel)?.OpenInvoiceUsageCommand?.Execute(ViewHelper.IdFromSender(sender, Resource.Id.InvoicesIndex));
        }
    }
}
