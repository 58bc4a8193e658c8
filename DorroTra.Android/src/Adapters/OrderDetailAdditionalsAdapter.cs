/*
 * Lists the additional charges of the view model's order detail, one row each with name and price.
 * Count and bind both read OrderDetail.OrderDetailAdditionals, so a null view model, order detail
 * or list gives no rows.
 */
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using DorroTra.Android.Holders;
using DorroTra.Android.Helpers;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models.OrderDetail;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class OrderDetailAdditionalsAdapter : RecyclerView.Adapter
    {
        private readonly OrderDetailViewModel _viewModel;

        public override int ItemCount => _viewModel?.OrderDetail?.OrderDetailAdditionals?.Count ?? 0;

        public OrderDetailAdditionalsAdapter(OrderDetailViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With no parent there is no Context to inflate from; the empty BaseViewHolder is
            // skipped at bind because it is not an OrderDetailAdditionalViewHolder.
            if(parent == null)
                return new BaseViewHolder();

            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.row_order_additionals_name, parent, false);

            return new OrderDetailAdditionalViewHolder(itemView);
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(!(holder is OrderDetailAdditionalViewHolder viewHolder)) 
                return;
                
            // Position comes from the RecyclerView and is below ItemCount, so ElementAt picks the
            // matching charge.
            var orderDetailAdditional = _viewModel?.OrderDetail?.OrderDetailAdditionals.ElementAt(position);
            
            if(orderDetailAdditional == null)
                return;
            
            viewHolder.ValueName.SetText(orderDetailAdditional.Name);
            
            viewHolder.ValuePrice.SetText(orderDetailAdditional.Price);
        }
    }
}
