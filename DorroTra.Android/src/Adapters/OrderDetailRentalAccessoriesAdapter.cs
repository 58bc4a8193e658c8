/*
 * Reuses the sale products adapter unchanged, so it lists the order detail's products in the same
 * rows and with the same binding.
 */
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class OrderDetailRentalAccessoriesAdapter : OrderDetailSaleProductsAdapter
    {
        public OrderDetailRentalAccessoriesAdapter(OrderDetailViewModel viewModel) : base(viewModel)
        {

        }
    }
}
