/*
 * Backs an order-detail screen. Prepare takes the order id from the navigation parameters and sets
 * the title, Initialize fetches the order in the background, and assigning OrderDetail raises
 * change notifications for every computed property bound to it. The view switches between four
 * tabs, "info", "plans", "products" and "additional", through SetCurrentInfoBlockCommand, which
 * refuses a tab whose list is empty. Tab state lives in one string, and each IsActive flag,
 * background color and label color is derived from that string and from whether the matching list
 * has items. For that reason all of them are re-raised together whenever the tab or the order
 * changes.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.UI;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models.OrderDetail;
using DorroTra.Core.Resources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorroTra.Core.ViewModels
{
    public class OrderDetailViewModel : NavigationCommandsViewModel
    {
        /// <summary>
        /// Order id taken from NavigationParams.IdModel; it stays 0 if Prepare gets no parameter.
        /// </summary>
        int _idOrder;
        private OrderDetail _orderDetail = null;
        private string _pageTitle = null;
        /// <summary>
        /// Selected tab key. It starts on "info", which SetCurrentInfoBlockAction never refuses
        /// because it has no availability check for that key.
        /// </summary>
        private string _currentInfoBlock = "info";
        private IMvxCommand _changeCurrentInfoBlockCommand;

        public OrderDetail OrderDetail
        {
            get => _orderDetail;
            // The totals, visibility, tab-style and list properties are computed from the order
            // rather than stored, so the setter raises their names itself; without these calls
            // bound views would keep showing values from the previous order.
            set
            {
                SetProperty(ref _orderDetail, value);
                RaisePropertyChanged("OrderTotalLabel0");
                RaisePropertyChanged("OrderTotalValue0");
                RaisePropertyChanged("OrderTotalLabel1");
                RaisePropertyChanged("OrderTotalValue1");
                RaisePropertyChanged("OrderTotalLabel2");
                RaisePropertyChanged("OrderTotalValue2");
                RaisePropertyChanged("OrderTotalLabel3");
                RaisePropertyChanged("OrderTotalValue3");

                RaisePropertyChanged("CanPlansVisible");
                RaisePropertyChanged("CanProductsVisible");
                RaisePropertyChanged("CanAdditionalVisible");

                RaiseOrderDetailProperties();
                RaisePropertyChanged("OrderDetailPlans");
                RaisePropertyChanged("OrderDetailProducts");
                RaisePropertyChanged("OrderDetailAdditional");
            }
        }

        /// <summary>
        /// These pass straight through to the order's lists, so they return null until an order
        /// with those lists is set, and they are re-raised by the OrderDetail setter.
        /// </summary>
        public List<OrderDetailServicePlan> OrderDetailPlans
        {
            get
            {
                return OrderDetail?.OrderDetailServicePlans;
            }
        }

        public List<OrderDetailProduct> OrderDetailProducts
        {
            get
            {
                return OrderDetail?.OrderDetailProducts;
            }
        }

        public List<OrderDetailAdditional> OrderDetailAdditional
        {
            get
            {
                return OrderDetail?.OrderDetailAdditionals;
            }
        }


        public OrderDetailViewModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
        }

        public string PageTitle
        {
            get => _pageTitle;
            set
            {
                SetProperty(ref _pageTitle, value);
            }
        }

        public override void Prepare(NavigationParams parameter)
        {
            if (parameter != null)
            {
                _idOrder = parameter.IdModel;
            }
            // A null resource format falls back to an empty string so that string.Format gets a
            // non-null format; with no parameter the title is formatted with id 0.
            PageTitle = string.Format(Strings.OrderDetailTitle ?? string.Empty, _idOrder);
            // Assigned to the field directly, so no change notifications fire here; the bindable
            // properties read this placeholder until Initialize replaces it.
            _orderDetail = new OrderDetail();
        }

        public override Task Initialize()
        {
            SetLoadingDelayed(true);

            // The fetch is started without awaiting it, so base.Initialize returns at once and the
            // screen can appear while the request runs; the loading state is cleared when the
            // request completes.
            Task.Run(async () => 
            {
                OrderDetail orderDetail = await ApiService.OrderDetail(_idOrder);
            
                // A null response skips the assignment, so the placeholder from Prepare stays and
                // no notifications are raised.
                if (orderDetail != null)
                {
                    OrderDetail = orderDetail;
                }
                SetLoadingDelayed(false);
            });

            return base.Initialize();            
        }

        #region Getters

        /// <summary>
        /// The totals are exposed in reverse: suffix 3 reads index 0 and suffix 0 reads index 3,
        /// and a slot with no matching row returns null. With two totals, for example,
        /// Label3/Value3 show row 0, Label2/Value2 show row 1, and Label1, Value1, Label0 and
        /// Value0 are null.
        /// </summary>
        public string OrderTotalLabel3
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 0)
                    ? _orderDetail.OrderDetailTotal[0].Label
                    : null;
            }
        }

        public string OrderTotalValue3
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 0)
                   ? _orderDetail.OrderDetailTotal[0].Value
                   : null;
            }
        }

        public string OrderTotalLabel2
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 1)
                    ? _orderDetail.OrderDetailTotal[1].Label
                    : null;
            }
        }

        public string OrderTotalValue2
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 1)
                   ? _orderDetail.OrderDetailTotal[1].Value
                   : null;
            }
        }

        public string OrderTotalLabel1
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 2)
                    ? _orderDetail.OrderDetailTotal[2].Label
                    : null;
            }
        }

        public string OrderTotalValue1
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 2)
                   ? _orderDetail.OrderDetailTotal[2].Value
                   : null;
            }
        }

        public string OrderTotalLabel0
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 3)
                    ? _orderDetail.OrderDetailTotal[3].Label
                    : null;
            }
        }

        public string OrderTotalValue0
        {
            get
            {
                return (_orderDetail.OrderDetailTotal.Count > 3)
                   ? _orderDetail.OrderDetailTotal[3].Value
                   : null;
            }
        }

        #endregion

        /// <summary>
        /// Every IsActive flag and color derives from this one string, so setting it re-raises all
        /// of them.
        /// </summary>
        public string CurrentInfoBlock
        {
            get => _currentInfoBlock;
            set
            {
                SetProperty(ref _currentInfoBlock, value);
                RaiseOrderDetailProperties();
            }
        }

        /// <summary>
        /// Property names are passed as plain strings here, so they must match exactly; a renamed
        /// property would stop updating in the view.
        /// </summary>
        private void RaiseOrderDetailProperties()
        {
            RaisePropertyChanged("IsActiveInfoBlock");
            RaisePropertyChanged("IsActivePlansBlock");
            RaisePropertyChanged("IsActiveProductsBlock");
            RaisePropertyChanged("IsActiveAdditionalBlock");
            RaisePropertyChanged("InfoBGColor");
            RaisePropertyChanged("PlansBGColor");
            RaisePropertyChanged("ProductsBGColor");
            RaisePropertyChanged("AdditionalBGColor");
            RaisePropertyChanged("InfoLabelColor");
            RaisePropertyChanged("PlansLabelColor");
            RaisePropertyChanged("ProductsLabelColor");
            RaisePropertyChanged("AdditionalLabelColor");
        }

        public bool IsActiveInfoBlock
        {
            get => _currentInfoBlock.Equals("info");
        }

        public bool IsActivePlansBlock
        {
            get => _currentInfoBlock.Equals("plans");
        }


        public bool IsActiveProductsBlock
        {
            get => _currentInfoBlock.Equals("products");
        }

        public bool IsActiveAdditionalBlock
        {
            get => _currentInfoBlock.Equals("additional");
        }

        /// <summary>
        /// Created on first access and then cached, so every binding gets the same command
        /// instance; its parameter is the tab key string.
        /// </summary>
        public virtual IMvxCommand SetCurrentInfoBlockCommand
        {
            get => _changeCurrentInfoBlockCommand ??
                   (_changeCurrentInfoBlockCommand = new MvxCommand<string>(SetCurrentInfoBlockAction));
        }

        private void SetCurrentInfoBlockAction(string obj)
        {
            // && binds tighter than ||, so this reads as three alternatives: the request is
            // ignored when it names plans, products or additional and that list has no items. Any
            // other key is passed through to CurrentInfoBlock.
            if (obj.Equals("plans")
                && !(CanPlansVisible) ||
                (obj.Equals("products")
                    && !(CanProductsVisible)
                || (obj.Equals("additional")
                    && !(CanAdditionalVisible))))
            {
                return;
            }


            CurrentInfoBlock = obj;
        }

        #region Getters

        /// <summary>
        /// Info has no availability check, so it is either selected or normal.
        /// </summary>
        public MvxColor InfoBGColor
        {
            get
            {
                return (IsActiveInfoBlock)
                    ? DeveloperOptions.ButtonSelectedBGColor
                    : DeveloperOptions.ButtonNormalBGColor;
            }
        }

        public MvxColor PlansBGColor
        {
            get
            {
                // Selected is tested first, so an active tab keeps its selected color even if its
                // list is empty; otherwise an empty or missing list gives the disabled color.
                if (IsActivePlansBlock)
                {
                    return DeveloperOptions.ButtonSelectedBGColor;
                }
                else if (!(CanPlansVisible))
                {
                    return DeveloperOptions.ButtonDisabledBGColor;
                }
                return DeveloperOptions.ButtonNormalBGColor;
            }
        }

        public MvxColor ProductsBGColor
        {
            get
            {
                if (IsActiveProductsBlock)
                {
                    return DeveloperOptions.ButtonSelectedBGColor;
                }
                else if (!(CanProductsVisible))
                {
                    return DeveloperOptions.ButtonDisabledBGColor;
                }
                return DeveloperOptions.ButtonNormalBGColor;
            }
        }

        public MvxColor AdditionalBGColor
        {
            get
            {
                if (IsActiveAdditionalBlock)
                {
                    return DeveloperOptions.ButtonSelectedBGColor;
                }
                else if (!(CanAdditionalVisible))
                {
                    return DeveloperOptions.ButtonDisabledBGColor;
                }
                return DeveloperOptions.ButtonNormalBGColor;
            }
        }

        public MvxColor InfoLabelColor
        {
            get
            {
                return (IsActiveInfoBlock)
                    ? DeveloperOptions.ButtonSelectedLabelColor
                    : DeveloperOptions.ButtonNormalLabelColor;
            }
        }

        /// <summary>
        /// Same order as PlansBGColor: selected first, then disabled when there are no plans, else
        /// normal.
        /// </summary>
        public MvxColor PlansLabelColor
        {
            get
            {
                if (IsActivePlansBlock)
                {
                    return DeveloperOptions.ButtonSelectedLabelColor;
                }
                else if (!(CanPlansVisible))
                {
                    return DeveloperOptions.ButtonDisabledLabelColor;
                }
                return DeveloperOptions.ButtonNormalLabelColor;
            }
        }

        /// <summary>
        /// Two states only: selected or normal.
        /// </summary>
        public MvxColor ProductsLabelColor
        {
            get
            {
                return (IsActiveProductsBlock)
                    ? DeveloperOptions.ButtonSelectedLabelColor
                    : DeveloperOptions.ButtonNormalLabelColor;
            }
        }

        public MvxColor AdditionalLabelColor
        {
            get
            {
                return (IsActiveAdditionalBlock)
                    ? DeveloperOptions.ButtonSelectedLabelColor
                    : DeveloperOptions.ButtonNormalLabelColor;
            }
        }

        /// <summary>
        /// Null-conditional access yields a null count when the order or its list is missing, and
        /// null &gt; 0 evaluates to false, so a tab counts as available only with at least one
        /// item.
        /// </summary>
        public bool CanPlansVisible
        {
            get
            {
                return _orderDetail?.OrderDetailServicePlans?.Count > 0;
            }
        }
        public bool CanProductsVisible
        {
            get
            {
                return _orderDetail?.OrderDetailProducts?.Count > 0;
            }
        }

        public bool CanAdditionalVisible
        {
            get
            {
                return _orderDetail?.OrderDetailAdditionals?.Count > 0;
            }
        }

        #endregion
    }
}
