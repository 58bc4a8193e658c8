/*
 * Lists the order detail's service plans with device, plan name, recurring fee, what is included
 * and total. The rental devices and bundles adapter derives from it, calls this bind first, then
 * hides the recurring fee row and relabels the total. OrderDetailServicePlans feeds both the count
 * and the bind.
 */
using System.Linq;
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
    public class OrderDetailSaleServicePlansAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Private, so the derived adapter keeps its own reference to the view model.
        /// </summary>
        private readonly OrderDetailViewModel _viewModel;

        public override int ItemCount => _viewModel?.OrderDetail?.OrderDetailServicePlans?.Count ?? 0;

        public OrderDetailSaleServicePlansAdapter(OrderDetailViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With no parent there is no Context to inflate from; the empty BaseViewHolder is
            // skipped at bind because it is not an OrderDetailServicePlanViewHolder.
            if(parent == null)
                return new BaseViewHolder();

            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.row_detail_product_order_row3, parent, false);

            return new OrderDetailServicePlanViewHolder(itemView);
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(!(holder is OrderDetailServicePlanViewHolder viewHolder)) 
                return;

            // Position comes from the RecyclerView and is below ItemCount, so ElementAt picks the
            // matching plan.
            var orderDetailServicePlan = _viewModel?.OrderDetail?.OrderDetailServicePlans.ElementAt(position);
            
            if(orderDetailServicePlan == null)
                return;
            
            viewHolder.ValueDevice.SetText(orderDetailServicePlan.Device);
            
            viewHolder.ValuePlanName.SetText(orderDetailServicePlan.PlanName);
            
            // The row is set visible on every bind, so in this adapter it always shows; the
            // derived adapter hides it again after this method returns.
            viewHolder.RowRecurringFee.SetVisibility(ViewStates.Visible);
            
            viewHolder.ValueRecurringFee.SetText(orderDetailServicePlan.RecurringFee);
            
            viewHolder.ValueIncluded.SetText(orderDetailServicePlan.Included);
            
            viewHolder.ValueTotal.SetText(orderDetailServicePlan.Total);
            
            // The label is reset on every bind; the derived adapter overwrites it with the
            // equipment price text.
            viewHolder.LabelTotal.SetText(Strings.Total);
        }
    }
}
