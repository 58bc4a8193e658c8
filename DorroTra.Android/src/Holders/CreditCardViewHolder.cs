/*
 * Holds a saved credit card's text views and its edit, delete and set-default buttons. It uses the
 * base height-factor constructor, so the container's height follows the row's width.
 */
using System;
using Android.Views;
using Android.Widget;

namespace DorroTra.Android.Holders
{
    public class CreditCardViewHolder : BaseViewHolder
    {
        public TextView HolderName { get; set; }

        public TextView Expires { get; set; }

        public TextView Number { get; set; }

        public TextView Type { get; set; }

        public Button ButtonEditCreditCard { get; set; }

        public Button ButtonDelete { get; set; }

        public Button ButtonSetDefault { get; set; }

        public CreditCardViewHolder(View view) : base(view, 0.6328125)
        {
            if (view == null)
            {
                return;
            }

            // This is set after the base call registered the layout listener, which reads
            // Container only when layout runs. Example: a 1024-pixel-wide row gets a 648-pixel
            // container (1024 × 0.6328125).
            Container = view.FindViewById<RelativeLayout>(Resource.Id.container);

            HolderName = view.FindViewById<TextView>(Resource.Id.value_name);
            Expires = view.FindViewById<TextView>(Resource.Id.value_expires);
            Number = view.FindViewById<TextView>(Resource.Id.value_number);
            Type = view.FindViewById<TextView>(Resource.Id.value_type);
            ButtonEditCreditCard = view.FindViewById<Button>(Resource.Id.button_edit_credit_card);
            ButtonDelete = view.FindViewById<Button>(Resource.Id.button_delete);
            ButtonSetDefault = view.FindViewById<Button>(Resource.Id.button_set_default);
        }
    }
}
