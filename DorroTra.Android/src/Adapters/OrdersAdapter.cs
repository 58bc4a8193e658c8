/*
 * Binds orders from an OrdersViewModel, reached by casting the base class's ViewModel, into
 * RecyclerView rows. Each row shows the formatted id, a detail button, one button per attached
 * file and several description fields. The detail button stores the order Id under
 * Resource.Id.ButtonIdValue. ButtonIdValueOnClick parses that Id back and runs
 * OpenOrderDetailCommand only when it is positive. File buttons are rebuilt from scratch on every
 * bind.
 */
using System;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DorroTra.Android.Helpers;
using DorroTra.Android.Holders;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class OrdersAdapter : BaseAdapter
    {
        /// <summary>
        /// The view model must be an OrdersViewModel, because the direct cast throws otherwise. A
        /// null view model or a null list counts as zero rows.
        /// </summary>
        public override int ItemCount => ((OrdersViewModel) ViewModel)?.OrderList?.Count ?? 0;

        public OrdersAdapter(CustomerBaseViewModel viewModel) : base(viewModel)
        {
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is OrderViewHolder viewHolder))
                return;

            var model = ((OrdersViewModel)ViewModel)?.OrderList.ElementAt(position);

            if (model == null)
                return;

            viewHolder.IdValue.SetText(model.IdFormatted);

            //DET
            if (viewHolder.ButtonIdValue != null)
            {
                // Removing the handler before adding it keeps exactly one subscription on a
                // recycled button. Removing a handler that was never attached does nothing.
                viewHolder.ButtonIdValue.Click -= ButtonIdValueOnClick;
                viewHolder.ButtonIdValue.Text = Strings.OrdersButtonDetail;
                viewHolder.ButtonIdValue.SetTag(Resource.Id.ButtonIdValue, model.Id);
                viewHolder.ButtonIdValue.ContentDescription = model.ButtonDetailAccessibilityId;
                viewHolder.ButtonIdValue.Click += ButtonIdValueOnClick;
            }

            //WORDS
            if (viewHolder.ButtonsContainer != null)
            {
                // The container is cleared so that file buttons from the row's previous order do
                // not remain.
                if (viewHolder.ButtonsContainer.ChildCount > 0)
                    viewHolder.ButtonsContainer.RemoveAllViews();
                
                if (model.Files != null)
                {
                    // Files are walked last to first, so the last file's button is added first.
                    // Null entries are skipped.
                    foreach (var file in Enumerable.Reverse(model.Files))
                    {
                        if (file == null) 
                            continue;
                
                        // If the inflated view is not a Button, that file is skipped without a
                        // button.
                        if (!(LayoutInflater.From(global::Android.App.Application.Context)
                                ?.Inflate(Resource.Layout.itemWordButton, viewHolder.ButtonsContainer, false) is
                            Button buttonOpenPdf)) continue;


                        buttonOpenPdf.Text = file.Name;
                        // The file value travels on the button under the tag key the open handler
                        // reads.
                        buttonOpenPdf.SetTag(Resource.Id.TaggedPdf, file.Value);
                        buttonOpenPdf.Click += ButtonOpenPdfOnClick;
                        viewHolder.ButtonsContainer.AddView(buttonOpenPdf);
                    }
                }
            }

            //DESC
            viewHolder.TotalValue.SetViewProperty("Text", model.TotalFormatted);
            viewHolder.StatusValue.SetViewProperty("Text", model.StatusNameFormatted);
            viewHolder.CreatedValue.SetViewProperty("Text", model.CreatedFormatted);
            viewHolder.OrderTypeValue.SetViewProperty("Text", model.BuyTypeName);
            viewHolder.ShippingMethodValue.SetViewProperty("Text", model.ShippingName);
            viewHolder.ShippingAddressValue.SetViewProperty("Text", model.Address);
            viewHolder.ZipValue.SetViewProperty("Text", model.Zip);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (parent == null)
                return new BaseViewHolder();
            
            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.itemOrder, parent, false);

            return new OrderViewHolder(itemView);
            
        }

        /// <summary>
        /// A sender that is not a Button is ignored.
        /// </summary>
        void ButtonIdValueOnClick(object sender, EventArgs eventArgs)
        {
            if (!(sender is Button button))
                return;
            
            var value = button.GetTag(Resource.Id.ButtonIdValue);

            // id stays 0 unless parsing succeeds. A tag of "42" runs the command with 42, while a
            // null tag becomes an empty string, fails to parse and runs nothing.
            var id = 0;

            try
            {
                int.TryParse(value?.ToString(), out id);
            }
            catch (Exception ex)
            {
                MvvmCrossLib.Helper.Logs.Logs.LogError(ex.Message, false);
            }

            // Only positive ids open the detail view, so unparsed or non-positive tags are
            // dropped.
            if (id > 0)
                ((OrdersViewModel) ViewModel)?.OpenOrderDetailCommand?.Execute(id);
        }
    }
}
