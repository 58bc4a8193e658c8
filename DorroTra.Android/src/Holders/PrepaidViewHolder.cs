/*
 * Holds a prepaid plan card: number, service end and name, then included, used and percentage for
 * both minutes and data. Each of those six is kept as a label view and a value view. Unlike the
 * holders that fill labels from Strings, this one sets no text and keeps the label views too. All
 * label text therefore comes from the layout or from code that binds the holder. Lookups use the
 * view's own FindViewById rather than the ViewHelper wrapper.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Core.Resources;
using DorroTra.Android.Helpers;

namespace DorroTra.Android.Holders
{
    public class PrepaidViewHolder : BaseViewHolder
    {
        public TextView SpNumberValue { get; set; }

        public TextView ServiceEndValue { get; set; }

        public TextView NameValue { get; set; }

        public TextView InclMinsLabel { get; set; }

        public TextView UsedMinsLabel { get; set; }

        public TextView PercentageMinsLabel { get; set; }

        public TextView InclMinsValue { get; set; }

        public TextView UsedMinsValue { get; set; }

        public TextView PercentageMinsValue { get; set; }

        public TextView InclDataLabel { get; set; }

        public TextView UsedDataLabel { get; set; }

        public TextView PercentageDataLabel { get; set; }

        public TextView InclDataValue { get; set; }

        public TextView UsedDataValue { get; set; }

        public TextView PercentageDataValue { get; set; }

        public PrepaidViewHolder(View view) : base(view, Resource.Id.container)
        {
            if (view == null)
            {
                // Reached only after the base constructor has already run with the same view;
                // returning here leaves every property null.
                return;
            }

            SpNumberValue = view.FindViewById<TextView>(Resource.Id.sp_number_value);
            ServiceEndValue = view.FindViewById<TextView>(Resource.Id.service_end_value);
            NameValue = view.FindViewById<TextView>(Resource.Id.value_name);
            // Minutes and data follow the same pattern, a label then a value for included, used
            // and percentage, so another metric would fit as three more label and value pairs.
            InclMinsLabel = view.FindViewById<TextView>(Resource.Id.incl_mins_label);
            UsedMinsLabel = view.FindViewById<TextView>(Resource.Id.used_mins_label);
            PercentageMinsLabel = view.FindViewById<TextView>(Resource.Id.percentage_mins_label);
            InclMinsValue = view.FindViewById<TextView>(Resource.Id.incl_mins_value);
            UsedMinsValue = view.FindViewById<TextView>(Resource.Id.used_mins_value);
            PercentageMinsValue = view.FindViewById<TextView>(Resource.Id.percentage_mins_value);
            InclDataLabel = view.FindViewById<TextView>(Resource.Id.incl_data_label);
            UsedDataLabel = view.FindViewById<TextView>(Resource.Id.used_data_label);
            PercentageDataLabel = view.FindViewById<TextView>(Resource.Id.percentage_data_label);
            InclDataValue = view.FindViewById<TextView>(Resource.Id.incl_data_value);
            UsedDataValue = view.FindViewById<TextView>(Resource.Id.used_data_value);
            PercentageDataValue = view.FindViewById<TextView>(Resource.Id.percentage_data_value);
        }
    }
}
