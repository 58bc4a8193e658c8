/*
 * Shows the customer's order list. Prepare loads it only when the customer settings report orders,
 * LoadData fetches the list on a background task, and the OrderList setter keeps the inherited
 * empty-list label in step. Tapping an order runs OpenOrderDetailCommand, which navigates to
 * OrderDetailViewModel with that order's id.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorroTra.Core.ViewModels
{
    public class OrdersViewModel : CustomerBaseViewModel
    {
        private MvxObservableCollection<Order> _orderList = null;

        private IMvxCommand<int> _openOrderDetailCommand;

        public override string ViewTitle => Strings.OrdersTitle;

        public MvxObservableCollection<Order> OrderList
        {
            get => _orderList;
            set
            {
                SetProperty(ref _orderList, value);
                UpdateEmptyListLabelVisible();
            }
        }

        public OrdersViewModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            // Null settings count as no orders. In that case OrderList is set to null, which shows
            // the empty label without making a request.
            if (InstanceApiService.Instance.CustomerSettings?.HasOrder ?? false)
            {
                LoadData();
            }
            else
            {
                OrderList = null;
            }
        }

        public override void LoadData()
        {
            // A load already marked in progress makes this call a no-op.
            if (IsLoading)
            {
                return;
            }

            Task.Run(async () =>
            {
                SetLoadingDelayed(true);

                List<Order> result = await ApiService.List<Order>("https://shop.example/rest_v1/order/list");
                // On a null response the previous list is kept and only the empty label is
                // recomputed.
                if (result != null)
                {
                    OrderList = new MvxObservableCollection<Order>(result);
                }
                else
                {
                    UpdateEmptyListLabelVisible();
                }

                SetLoadingDelayed(false);
            });
        }

        private void UpdateEmptyListLabelVisible()
        {
            EmptyListLabelVisible = (_orderList == null || _orderList.Count <= 0);
        }

        public override string EmptyListLabel => Strings.OrderNoData;

        public IMvxCommand<int> OpenOrderDetailCommand
        {
            get => _openOrderDetailCommand ??
                    (_openOrderDetailCommand = new MvxCommand<int>((int id) =>
                    {
                        // The id travels in NavigationParams.IdModel, which
                        // OrderDetailViewModel.Prepare reads as its order id.
                        ShowViewModel<OrderDetailViewModel, NavigationParams>(new NavigationParams()
                        {
                            IdModel = id
                        });
                    }));

        }
    }
}
