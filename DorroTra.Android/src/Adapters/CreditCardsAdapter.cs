/*
 * Binds each credit card in the view model's list to a RecyclerView row that shows the holder
 * name, expiry, masked number and type, plus edit, delete and set-default buttons. Every button
 * carries the card Id as a tag under Resource.Id.Tag. The click handlers read that Id back through
 * ViewHelper.IdFromSender and pass it to the matching view-model command. Rows are recycled, so
 * each bind detaches a button's handler before deciding whether to attach it again.
 */
using System;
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
    public class CreditCardsAdapter : RecyclerView.Adapter
    {
        readonly CreditCardsViewModel _viewModel;

        /// <summary>
        /// A null view model or a null list both report zero rows.
        /// </summary>
        public override int ItemCount => _viewModel?.CreditCardList?.Count ?? 0;

        public CreditCardsAdapter(CreditCardsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // A null parent yields a plain BaseViewHolder, which OnBindViewHolder then skips
            // because it is not a CreditCardViewHolder.
            if (parent == null)
                return new BaseViewHolder();
            
            // attachToRoot is false because the RecyclerView adds the row to the parent itself.
            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.itemCreditCard, parent, false);
            
            return new CreditCardViewHolder(itemView);

        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is CreditCardViewHolder viewHolder))
                return;

            var model = _viewModel?.CreditCardList.ElementAt(position);
            
            if (model == null)
                return;

            // The default card gets the red gradient background and every other card gets the
            // white one.
            viewHolder.Container?.SetBackgroundResource(model.AsDefault ? Resource.Drawable.bgRedGradient : Resource.Drawable.bgWhiteGradient);
            viewHolder.HolderName.SetText(model.HolderName);
            // The expiry shows only the month and a two-digit year, separated by a slash.
            viewHolder.Expires.SetText(model.CcExpDate.ToString("MM/yy"));
            viewHolder.Number.SetText(model.FormattedWithLeadingAsterisk);
            viewHolder.Type.SetText(model.CcType);
            
            //EDIT
            viewHolder.ButtonEditCreditCard.SetVisibility(ViewStates.Visible);
            viewHolder.ButtonEditCreditCard.SetText(Strings.Edit);
            // The handler is detached first so that a recycled row keeps no handler from the card
            // it showed before.
            viewHolder.ButtonEditCreditCard.UnsetClickEvent(ButtonEditOnClick);
            viewHolder.ButtonEditCreditCard.SetTag(Resource.Id.Tag, model.Id);
            viewHolder.ButtonEditCreditCard.ContentDescription = $"ButtonEditCreditCardOf{model.HolderNameWoSpaces}";

            // Payment cards get no edit handler, and the next visibility call hides their edit
            // button.
            if (!model.IsPayment)
                viewHolder.ButtonEditCreditCard.SetClickEvent(ButtonEditOnClick);
            
            viewHolder.ButtonEditCreditCard.SetVisibility(model.IsPayment ? ViewStates.Gone : ViewStates.Visible);
            
            //DELETE
            viewHolder.ButtonDelete.SetVisibility(ViewStates.Visible);
            viewHolder.ButtonDelete.SetText(Strings.Delete);
            viewHolder.ButtonDelete.UnsetClickEvent(ButtonDeleteOnClick);
            viewHolder.ButtonDelete.SetTag(Resource.Id.Tag, model.Id);
            viewHolder.ButtonDelete.ContentDescription = $"ButtonDeleteCreditCardOf{model.HolderNameWoSpaces}";

            // Delete follows the same rule: payment cards get no handler and a hidden button.
            if (!model.IsPayment)
                viewHolder.ButtonDelete.SetClickEvent(ButtonDeleteOnClick);
            
            viewHolder.ButtonDelete.SetVisibility(model.IsPayment ? ViewStates.Gone : ViewStates.Visible);
            
            //SET DEFAULT
            viewHolder.ButtonSetDefault.SetVisibility(ViewStates.Visible);
            // The current default card shows the Default label, gets no click handler and is
            // disabled below, so it cannot be set as default again.
            viewHolder.ButtonSetDefault.SetText(model.AsDefault ? Strings.Default : Strings.SetDefault);
            viewHolder.ButtonSetDefault.SetVisibility(ViewStates.Visible);
            viewHolder.ButtonSetDefault.UnsetClickEvent(ButtonSetDefaultOnClick);
            viewHolder.ButtonSetDefault.SetTag(Resource.Id.Tag, model.Id);

            if (!model.AsDefault)
                viewHolder.ButtonSetDefault.SetClickEvent(ButtonSetDefaultOnClick);
            
            viewHolder.ButtonSetDefault.SetViewProperty("Enabled", !model.AsDefault);
        }

        /// <summary>
        /// All three handlers rely on the Id tag set during binding, and they do nothing if the
        /// view model or its command is null.
        /// </summary>
        void ButtonSetDefaultOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel?.SetDefaultCardCommand?.Execute(ViewHelper.IdFromSender(sender));
        }

        void ButtonDeleteOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel?.DeleteCardCommand?.Execute(ViewHelper.IdFromSender(sender));
        }

        void ButtonEditOnClick(object sender, EventArgs eventArgs)
        {
            _viewModel?.OpenCardDialogCommand?.Execute(ViewHelper.IdFromSender(sender));
        }
    }
}
