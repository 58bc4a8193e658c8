/*
 * Product holder under its own type; every lookup is inherited unchanged.
 */
using Android.Views;

namespace DorroTra.Android.Holders
{
    public class OrderDetailKitViewHolder : OrderDetailProductViewHolder
    {
        public OrderDetailKitViewHolder(View view) : base(view)
        {
        }
    }
}
