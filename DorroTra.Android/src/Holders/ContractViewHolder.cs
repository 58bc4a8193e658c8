/*
 * Holds one contract card: name, included, device, monthly, optional, surcharge and total values,
 * plus a usage button. Each label gets its localized text from Strings once here, and only the
 * value views and the button are kept for binding. Container comes from the base constructor using
 * the shared container id.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using DorroTra.Core.Resources;
using DorroTra.Android.Helpers;
using DorroTra.Core.ViewModels;
using Android.Content;
using Android.Support.V4.App;

namespace DorroTra.Android.Holders
{
    public class ContractViewHolder : BaseViewHolder
    {
        public TextView ValueName { get; set; }

        public TextView ValueIncluded { get; set; }

        public TextView ValueDevice { get; set; }

        public TextView ValueMonthly { get; set; }

        public TextView ValueOptional { get; set; }

        public TextView ValueSurcharge { get; set; }

        public TextView ValueTotal { get; set; }

        public Button ButtonContractUsage { get; set; }

        public ContractViewHolder(View view) : base(view,Resource.Id.container)
        {
            // The base constructor has already run by this point; a null view leaves every
            // property here null rather than reaching the lookups below.
            if (view == null)
            {
                return;
            }

            // The name has no label set in this constructor; only its value view is kept.
            ValueName = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_name);


            view.SetText(Resource.Id.label_included, Strings.Included);
            ValueIncluded = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_included);

            view.SetText(Resource.Id.label_device, Strings.Device);
            ValueDevice = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_device);

            view.SetText(Resource.Id.label_monthly, Strings.Monthly);
            ValueMonthly = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_monthly);

            view.SetText(Resource.Id.label_optional, Strings.Optional);
            ValueOptional = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_optional);

            view.SetText(Resource.Id.label_surcharge, Strings.Surcharge);
            ValueSurcharge = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_surcharge);

            view.SetText(Resource.Id.label_total, Strings.Total);
            ValueTotal = ViewHelper.FindViewById<TextView>(view, Resource.Id.value_total);

            ButtonContractUsage = ViewHelper.FindViewById<Button>(view, Resource.Id.button_contract_usage);
            // The button's caption goes through the same SetText helper as the labels, after the
            // button itself has been stored.
            view.SetText(Resource.Id.button_contract_usage, Strings.ContractsUsage);
        }
    }
}
