/*
 * Holds the fields of one contract-usage row. Each value text view is found by id, and its
 * matching label gets fixed localized text from Strings here, so binding code only has to fill the
 * values. Container is found by the shared container id through the base constructor.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Core.Resources;
using DorroTra.Android.Helpers;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Holders
{
    public class ContractUsageRowViewHolder : BaseViewHolder
    {
        public TextView ValueDate { get; set; }

        public TextView ValueCallType { get; set; }

        public TextView ValueUsed { get; set; }

        public TextView ValueCalledNumber { get; set; }
        /// <summary>
        /// The whole table row around the called number is kept, not only its value, so code
        /// holding this holder can act on that row as a unit.
        /// </summary>
        public TableRow RowContractUsageCalledNumber { get; set; }

        public TextView ValuePrice { get; set; }

        public TextView ValueTotal { get; set; }
        public ContractUsageRowViewHolder(View view) : base(view, Resource.Id.container)
        {
            ValueDate = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_date);
            // Labels are filled once and are not kept as properties; only the value views are
            // stored.
            view.SetText(Resource.Id.label_contract_usage_date, Strings.ContractUsageDate);

            ValueCallType = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_call_type);
            view.SetText(Resource.Id.label_contract_usage_call_type, Strings.ContractUsageCallType);

            ValueUsed = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_used);
            view.SetText(Resource.Id.label_contract_usage_used, Strings.ContractUsageUsed);

            ValueCalledNumber = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_called_number);
            RowContractUsageCalledNumber = ViewHelper.FindViewById<TableRow>(view, Resource.Id.row_contract_usage_called_number);
            view.SetText(Resource.Id.label_contract_usage_called_number, Strings.ContractUsageCalledNumber);

            ValuePrice = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_price);
            view.SetText(Resource.Id.label_contract_usage_price, Strings.ContractUsagePrice);

            ValueTotal = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_total);
            view.SetText(Resource.Id.label_contract_usage_total, Strings.ContractUsageTotal);
        }
    }
}
