/*
 * Lists the customer's shipping entries with name, address and three buttons, edit, delete and set
 * default, each wired to a view model command. Every button carries the entry's Id as a tag. The
 * shared click handlers read it back through IdFromSender and pass it to the command, so one
 * handler per button kind serves all rows. The default entry's set-default button shows the
 * Default text and gets no handler.
 */
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using DorroTra.Android.Holders;
using DorroTra.Android.Helpers;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class ShippingAdapter : RecyclerView.Adapter
    {
        private readonly ShippingsViewModel _viewModel;

        public override int ItemCount => _viewModel?.Shippings?.Count ?? 0;

        public ShippingAdapter(ShippingsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With no parent there is no Context to inflate from; the empty BaseViewHolder is
            // skipped at bind because it is not a ShippingViewHolder.
            if(parent == null)
                return new BaseViewHolder();

            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.row_customer_shipping, parent, false);

            return new ShippingViewHolder(itemView);
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(!(holder is ShippingViewHolder viewHolder)) 
                return;
                
            // Position comes from the RecyclerView and is below ItemCount, so ElementAt picks the
            // matching entry.
            var customerShipping = _viewModel?.Shippings.ElementAt(position);
            
            if(customerShipping == null)
                return;
            
            viewHolder.NameValue.SetText(customerShipping.Name);
            
            viewHolder.AddressValue.SetText(customerShipping.Address);
            
            viewHolder.ButtonEdit.SetVisibility(ViewStates.Visible);
            
            viewHolder.ButtonEdit.SetText(Strings.Edit);
            
            // Each button follows the same order: remove the handler, write the Id tag, add the
            // handler. A recycled row then keeps one subscription, and a tap sends the Id of the
            // entry now bound.
            viewHolder.ButtonEdit.UnsetClickEvent(ButtonEditOnClick);
            
            viewHolder.ButtonEdit.SetTag(Resource.Id.Tag, customerShipping.Id);
            
            viewHolder.ButtonEdit.SetClickEvent(ButtonEditOnClick);
            
            viewHolder.ButtonDelete.SetVisibility(ViewStates.Visible);

            viewHolder.ButtonDelete.SetText(Strings.Delete);
            
            viewHolder.ButtonDelete.UnsetClickEvent(ButtonDeleteOnClick);
            
            viewHolder.ButtonDelete.SetTag(Resource.Id.Tag, customerShipping.Id);
            
            viewHolder.ButtonDelete.SetClickEvent(ButtonDeleteOnClick);
            
            viewHolder.ButtonSetDefault.SetVisibility(ViewStates.Visible);

            // A default entry shows the Default text and any other shows the set-default text,
            // e.g. AsDefault true gives Strings.Default.
            viewHolder.ButtonSetDefault.SetText(customerShipping.AsDefault ? Strings.Default : Strings.SetDefault);

            // The handler is always removed but added back only for a non-default entry, so a
            // recycled row that now shows the default entry cannot run the command.
            viewHolder.ButtonSetDefault.UnsetClickEvent(ButtonSetDefaultOnClick);
            
            viewHolder.ButtonSetDefault.SetTag(Resource.Id.Tag, customerShipping.Id);

            if(!customerShipping.AsDefault)
                viewHolder.ButtonSetDefault.SetClickEvent(ButtonSetDefaultOnClick);

            viewHolder.ButtonSetDefault.SetViewProperty("Enabled", !customerShipping.AsDefault);
        }

        /// <summary>
        /// If the view model or its command is null, the tap does nothing; otherwise the tapped
        /// button's tag supplies the Id for the command.
        /// </summary>
        private void ButtonSetDefaultOnClick(object sender, System.EventArgs eventArgs)
        {
            _viewModel?.SetDefaultCustomerShippingCommand?.Execute(sender.IdFromSender());
        }
        
        private void ButtonDeleteOnClick(object sender, System.EventArgs eventArgs)
        {
            _viewModel?.DeleteCustomerShippingCommand?.Execute(sender.IdFromSender());
        }
        
        private void ButtonEditOnClick(object sender, System.EventArgs eventArgs)
        {
            _viewModel?.OpenCustomerShippingDialogCommand?.Execute(sender.IdFromSender());
        }
    }
}
