/*
 * Holds a name and price pair for an additional order-detail line; labels are filled from Strings
 * and only the value views are kept. It uses the same label and value ids as the product holder.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Android.Helpers;
using DorroTra.Core.Resources;

namespace DorroTra.Android.Holders
{
    public class OrderDetailAdditionalViewHolder : BaseViewHolder
    {
        public TextView ValuePrice { get; set; }

        public TextView ValueName { get; set; }

        public OrderDetailAdditionalViewHolder(View view) : base(view,Resource.Id.container)
        {
            view.SetText(Resource.Id.orderDetailLbName, Strings.Name);
            ValueName = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValName);

            view.SetText(Resource.Id.orderDetailLbPrice, Strings.Price);
            ValuePrice = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValPrice);

        }
    }
}
