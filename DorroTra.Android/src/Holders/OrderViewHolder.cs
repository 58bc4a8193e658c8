/*
 * Holds the views of one order row. The constructor writes the localized captions into the fixed
 * title labels once, because they are the same for every order and survive recycling. It then
 * looks up the value fields, the id button and the button container for later binding. A lookup
 * that misses leaves its property null, and the ViewHelper setters accept that.
 */
using Android.Views;
using Android.Widget;
using DorroTra.Android.Helpers;
using DorroTra.Core.Resources;

namespace DorroTra.Android.Holders
{
    public class OrderViewHolder : BaseViewHolder
    {
        /// <summary>
        /// The base constructor receives the IdTitle resource id together with the view.
        /// </summary>
        public OrderViewHolder(View view) : base(view, Resource.Id.IdTitle)
        {
            ViewHelper.SetText(view, Resource.Id.CreateTitle, Strings.Created);
            ViewHelper.SetText(view, Resource.Id.OrderTypeTitle, Strings.OrderType);
            ViewHelper.SetText(view, Resource.Id.ShippingTitle, Strings.Shipping);
            ViewHelper.SetText(view, Resource.Id.ShippingAddressTitle, Strings.ShippingAddress);
            ViewHelper.SetText(view, Resource.Id.ZipTitle, Strings.Zip);

            // Each lookup goes through ViewHelper.FindViewById, which gives null when the view is
            // null or the lookup throws, instead of failing the construction.
            IdValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueId);
            TotalValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueOrder);
            StatusValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueStatus);
            CreatedValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueCreated);
            OrderTypeValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueOrderType);
            ShippingMethodValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueShipping);
            ShippingAddressValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueShippingAddress);
            ZipValue = ViewHelper.FindViewById<TextView>(view, Resource.Id.ValueZip);

            ButtonIdValue = ViewHelper.FindViewById<Button>(view, Resource.Id.ButtonId);
            ButtonsContainer = ViewHelper.FindViewById<LinearLayout>(view, Resource.Id.ButtonsContainer);
        }

        /// <summary>
        /// Declared non-null, yet any of these properties can hold null when the inflated layout
        /// lacks its id, so binders should use the null-tolerant helpers.
        /// </summary>
        public Button ButtonIdValue { get; set; }

        public TextView StatusValue { get; set; }

        public TextView TotalValue { get; set; }

        public TextView IdValue { get; set; }

        public TextView CreatedValue { get; set; }

        public TextView OrderTypeValue { get; set; }

        public TextView ShippingMethodValue { get; set; }

        public TextView ShippingAddressValue { get; set; }

        public TextView ZipValue { get; set; }

        public LinearLayout ButtonsContainer { get; set; }


    }
}
