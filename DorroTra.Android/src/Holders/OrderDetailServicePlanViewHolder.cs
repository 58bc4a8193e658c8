/*
 * Holds a service-plan line of an order detail: device, plan name, recurring fee, included, price
 * and total. Labels for device, plan name, recurring fee, included and price get their text from
 * Strings. The price and total labels, the price value and the price and recurring-fee rows are
 * also kept, so later code can change more than just the values.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Android.Helpers;
using DorroTra.Core.Resources;

namespace DorroTra.Android.Holders
{
    public class OrderDetailServicePlanViewHolder : BaseViewHolder
    {
        public TextView ValueTotal { get; set; }

        public TextView ValueIncluded { get; set; }

        public TextView ValueRecurringFee { get; set; }

        public TextView ValuePlanName { get; set; }

        public TextView ValueDevice { get; set; }

        public TableRow RowPrice { get; set; }

        public TextView LabelPrice { get; set; }

        public TextView LabelTotal { get; set; }
        public TextView ValuePrice { get; set; }

        public TableRow RowRecurringFee { get; set; }

        public OrderDetailServicePlanViewHolder(View view) : base(view,Resource.Id.container)
       {
            view.SetText(Resource.Id.orderDetailLbDevice, Strings.Device);
            ValueDevice = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValDevice);

            view.SetText(Resource.Id.orderDetailLbPlanName, Strings.PlanName);
            ValuePlanName = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValPlanName);

            view.SetText(Resource.Id.orderDetailLbRecurringFee, Strings.RecurringFee);
            ValueRecurringFee = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValRecurringFee);


            view.SetText(Resource.Id.orderDetailLbIncluded, Strings.Included);
            ValueIncluded = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValIncluded);

            // This sets the price label's text once. LabelPrice below holds the same view, so any
            // later text set through LabelPrice replaces this string.
            view.SetText(Resource.Id.orderDetailLbPrice, Strings.Price);
            ValueTotal = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValTotal);

            RowPrice = ViewHelper.FindViewById<TableRow>(view, Resource.Id.rowOrderDetailPrice);
            LabelPrice = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailLbPrice);
            ValuePrice = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailValPrice);
            RowRecurringFee = ViewHelper.FindViewById<TableRow>(view, Resource.Id.rowOrderDetailRecurringFee);
            // This constructor gives the total label no text; it keeps whatever the layout gives
            // it until something is set through LabelTotal.
            LabelTotal = ViewHelper.FindViewById<TextView>(view, Resource.Id.orderDetailLbTotal);
        }
    }
}
