/*
 * Holds one invoice card: eleven value text views, a usage button and the layout that holds the
 * buttons. Each value view is found by id, and its label is filled with a localized string from
 * Strings in the same step. Binding code therefore only sets values afterwards. Container is found
 * by the base constructor using the shared container id.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Core.Resources;
using DorroTra.Android.Helpers;
using DorroTra.Core.ViewModels;
using Android.App;

namespace DorroTra.Android.Holders
{
    public class InvoiceViewHolder : BaseViewHolder
    {
        public TextView ValuePaid { get; set; }
        /// <summary>
        /// A public field rather than a property, unlike most members here; the constructor assigns
        /// it the same way.
        /// </summary>
        public TextView ValueOptional;
        public TextView ValueRollover { get; set; }
        /// <summary>
        /// Also a plain public field, filled in the constructor like the properties around it.
        /// </summary>
        public TextView ValueOverage;
        public TextView ValueTotal { get; set; }
        public TextView ValueTerminationFee { get; set; }
        public TextView ValueSurcharge { get; set; }
        public TextView ValueMrc { get; set; }
        public TextView ValueForMonth { get; set; }
        public TextView ValuePastDue { get; set; }
        public TextView ValueCreated { get; set; }
        public Button ButtonContractInvoiceUsage { get; set; }
        /// <summary>
        /// The layout around the buttons is kept so the whole button area can be reached as one
        /// view, apart from the usage button itself.
        /// </summary>
        public LinearLayout ButtonsContainer { get; set; }

        public InvoiceViewHolder(View view) : base(view,Resource.Id.container)
        {
            // A null view returns after the base constructor has run, leaving every member null.
            if (view == null)
            {
                return;
            }

            // Each value lookup and label assignment pair stands apart from the others, so one
            // pair can be moved or removed without touching the rest.
            ValueCreated = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_created);
            view.SetText(Resource.Id.label_created, Strings.ContractInvoiceCreated);

            ValueForMonth = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_for_month);
            view.SetText(Resource.Id.label_for_month, Strings.ContractInvoiceForMonth);

            ValueMrc = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_mrc);
            view.SetText(Resource.Id.label_mrc, Strings.ContractInvoiceMrc);

            ValueOptional = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_optional);
            view.SetText(Resource.Id.label_optional, Strings.ContractInvoiceOptional);

            ValueOverage = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_overage);
            view.SetText(Resource.Id.label_overage, Strings.ContractInvoiceOverage);

            ValueSurcharge = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_surcharge);
            view.SetText(Resource.Id.label_surcharge, Strings.ContractInvoiceSurcharge);

            ValueTerminationFee = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_termination_fee);
            view.SetText(Resource.Id.label_termination_fee, Strings.ContractInvoiceTerminationFee);

            ValuePastDue = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_past_due);
            view.SetText(Resource.Id.label_past_due, Strings.ContractInvoicePastDue);

            ValueTotal = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_total);
            view.SetText(Resource.Id.label_total, Strings.ContractInvoiceTotal);

            ValueRollover = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_rollover);
            view.SetText(Resource.Id.label_rollover, Strings.ContractInvoiceRollover);

            ValuePaid = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_paid);
            view.SetText(Resource.Id.label_paid,Strings.ContractInvoicePaid);

            ButtonsContainer = ViewHelper.FindViewById<LinearLayout>(view, Resource.Id.buttonsContainer);
            ButtonContractInvoiceUsage = ViewHelper.FindViewById<Button>(view, Resource.Id.button_contract_invoice_usage);
            // The caption is the same Strings.ContractsUsage text that the contract card uses for
            // its usage button.
            view.SetText(Resource.Id.button_contract_invoice_usage, Strings.ContractsUsage);
        }
    }
}
