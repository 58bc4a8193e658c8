/*
 * Holds one product line of an order detail: name, price, quantity, total and includes values,
 * with each label filled from Strings here. The kit holder inherits this constructor, so any
 * change here also changes kit rows.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Android.Helpers;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Holders
{
    public class OrderDetailProductViewHolder : BaseViewHolder
    {
        public TextView ValueIncludes { get; set; }

        public TableRow RowIncluded { get; set; }

        public TextView ValueTotal { get; set; }

        public TextView ValueQty { get; set; }

        public TextView ValuePrice { get; set; }

        public TextView ValueName { get; set; }

        public OrderDetailProductViewHolder(View view) : base(view,Resource.Id.container)
        {
            view.SetText(Resource.Id.orderDetailLbName, Strings.Name);
            ValueName = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValName);

            view.SetText(Resource.Id.orderDetailLbPrice, Strings.Price);
            ValuePrice = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValPrice);

            view.SetText(Resource.Id.orderDetailLbQty, Strings.Qty);
            ValueQty = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValQty);

            view.SetText(Resource.Id.orderDetailLbTotal, Strings.Total);
            ValueTotal = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValTotal);

            view.SetText(Resource.Id.orderDetailLbIncludes, Strings.Includes);
            ValueIncludes = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValIncludes);
            // The row around the includes value is kept so the whole includes line can be handled
            // as one view, not just its text.
            RowIncluded = ViewHelper.FindViewById<TableRow>(view, Resource.Id.rowOrderDetailIncluded);
        }
    }
}
