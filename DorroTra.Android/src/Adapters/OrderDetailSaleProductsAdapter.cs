/*
 * Lists the order detail's products with name, price, quantity and total, plus an included row
 * shown only when the product lists inclusions. The rental accessories adapter derives from this
 * class without changes, so edits here reach both lists. OrderDetailProducts feeds both the count
 * and the bind.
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
    public class OrderDetailSaleProductsAdapter : RecyclerView.Adapter
    {
        private readonly OrderDetailViewModel _viewModel;

        /// <summary>
        /// Zero when the view model, order detail or product list is null.
        /// </summary>
        public override int ItemCount => _viewModel?.OrderDetail?.OrderDetailProducts?.Count ?? 0;

        public OrderDetailSaleProductsAdapter(OrderDetailViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Inflates the same row layout as the sale kits adapter; with no parent, an empty
        /// BaseViewHolder is returned and skipped at bind.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if(parent == null)
                return new BaseViewHolder();

            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.row_detail_product_order_row2, parent, false);

            return new OrderDetailProductViewHolder(itemView);
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(!(holder is OrderDetailProductViewHolder viewHolder)) 
                return;
                
            // Position comes from the RecyclerView and is below ItemCount, so ElementAt picks the
            // matching product.
            var orderDetailProduct = _viewModel?.OrderDetail?.OrderDetailProducts.ElementAt(position);
            
            if(orderDetailProduct == null)
                return;
            
            viewHolder.ValueName.SetText(orderDetailProduct.Name);
            
            viewHolder.ValuePrice.SetText(orderDetailProduct.Price);
            
            viewHolder.ValueQty.SetText(orderDetailProduct.Qty);
            
            viewHolder.ValueTotal.SetText(orderDetailProduct.Total);

            // The included row is made visible only when Includes has text, and hidden again for a
            // recycled row whose new product has none.
            if(!string.IsNullOrEmpty(orderDetailProduct.Includes))
            {
                viewHolder.RowIncluded.SetVisibility(ViewStates.Visible);
                
                viewHolder.ValueIncludes.SetText(orderDetailProduct.Includes);
            }
            else
            {
                viewHolder.RowIncluded.SetVisibility(ViewStates.Gone);
            }
        }
    }
}
