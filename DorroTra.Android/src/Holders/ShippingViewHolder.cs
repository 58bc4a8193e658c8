/*
 * Holds a shipping address entry: name and address text plus edit, delete and set-default buttons,
 * found with the view's own FindViewById. Container comes from the base constructor; a null view
 * leaves everything else null.
 */
using Android.Views;
using Android.Widget;

namespace DorroTra.Android.Holders
{
    public class ShippingViewHolder : BaseViewHolder
    {
        public TextView NameValue { get; set; }

        public TextView AddressValue { get; set; }

        public Button ButtonEdit { get; set; }

        public Button ButtonDelete { get; set; }

        public Button ButtonSetDefault { get; set; }

        public ShippingViewHolder(View view) : base(view, Resource.Id.container)
        {
            if (view == null)
            {
                return;
            }
            NameValue = view.FindViewById<TextView>(Resource.Id.value_name);
            AddressValue = view.FindViewById<TextView>(Resource.Id.value_address);
            ButtonEdit = view.FindViewById<Button>(Resource.Id.button_edit);
            ButtonDelete = view.FindViewById<Button>(Resource.Id.button_delete);
            ButtonSetDefault = view.FindViewById<Button>(Resource.Id.button_set_default);
        }
    }
}
