/*
 * Lists the order detail's kits, one row each with name, price, quantity and total. It inflates
 * the same row layout as the sale products adapter but uses its own holder type. OrderDetailKits
 * feeds both the count and the bind, so a null list gives no rows.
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
    public class OrderDetailSaleKitsAdapter : RecyclerView.Adapter
    {
        private readonly OrderDetailViewModel _viewModel;

        public override int ItemCount => _viewModel?.OrderDetail?.OrderDetailKits?.Count ?? 0;

        public OrderDetailSaleKitsAdapter(OrderDetailViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With no parent there is no Context to inflate from; the empty BaseViewHolder is
            // skipped at bind because it is not an OrderDetailKitViewHolder.
            if(parent == null)
                return new BaseViewHolder();

            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.row_detail_product_order_row2, parent, false);

            return new OrderDetailKitViewHolder(itemView);
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(!(holder is OrderDetailKitViewHolder viewHolder)) 
                return;
                
            // Position comes from the RecyclerView and is below ItemCount, so ElementAt picks the
            // matching kit.
            var orderDetailKit = _viewModel?.OrderDetail?.OrderDetailKits.ElementAt(position);
            
            if(orderDetailKit == null)
                return;
            
            // The four values are set as they come from the model, so any formatting of price,
            // quantity or total is already done there.
            viewHolder.ValueName.SetText(orderDetailKit.Name);
            
            viewHolder.ValuePrice.SetText(orderDetailKit.Price);
            
            viewHolder.ValueQty.SetText(orderDetailKit.Qty);
            
            viewHolder.ValueTotal.SetText(orderDetailKit.Total);
        }
    }
}
