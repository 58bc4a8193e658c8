/*
 * Binds service plan rows as the base adapter does, then turns each into a price row. The
 * recurring fee row is hidden, the price row is shown with the plan's Price, and the total label
 * gets the equipment price text.
 */
using Android.Support.V7.Widget;
using Android.Views;
using DorroTra.Android.Holders;
using DorroTra.Android.Helpers;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models.OrderDetail;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class OrderDetailRentalDevicesAndBundlesAdapter : OrderDetailSaleServicePlansAdapter
    {
        /// <summary>
        /// The base class keeps its view model private, so this adapter holds its own reference to
        /// the same instance.
        /// </summary>
        private readonly OrderDetailViewModel _viewModel;
        
        public OrderDetailRentalDevicesAndBundlesAdapter(OrderDetailViewModel viewModel) : base(viewModel)
        {
            _viewModel = viewModel;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The base bind runs first and the lines below override part of it; for example, it
            // makes RowRecurringFee visible, and it is hidden again here.
            base.OnBindViewHolder(holder, position);

            if(!(holder is OrderDetailServicePlanViewHolder viewHolder))
                return;

            viewHolder.RowRecurringFee.SetVisibility(ViewStates.Gone);
            
            viewHolder.RowPrice.SetVisibility(ViewStates.Visible);

            // Same position as the base bind, so the Price comes from the plan the base just
            // filled in.
            var orderDetailServicePlan = _viewModel?.OrderDetail?.OrderDetailServicePlans?.ElementAt(position);
            
            viewHolder.ValuePrice.SetText(orderDetailServicePlan?.Price);

            viewHolder.LabelTotal.SetText(Strings.EquipPrice);
        }
    }
}
