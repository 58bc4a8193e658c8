/*
 * Holds the title and subtotal text views of a contract-usage header row, found once by id. It
 * uses the single-view base constructor, so Container is left null.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Core.Resources;
using DorroTra.Android.Helpers;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Holders
{
    public class ContractUsageHeaderViewHolder : BaseViewHolder
    {
        public TextView ValueContractUsageTitle { get; set; }

        public TextView ValueContractUsageSubTotal { get; set; }

        public ContractUsageHeaderViewHolder(View view) : base(view)
        {
            ValueContractUsageTitle = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_title);
            ValueContractUsageSubTotal = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_contract_usage_sub_total);
        }
    }
}
