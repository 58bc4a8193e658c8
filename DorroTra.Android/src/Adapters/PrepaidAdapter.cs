/*
 * Lists the view model's prepaid items. Each row has a number, a service end date, a name and two
 * usage blocks, minutes and data, each with included, used and percentage. Every view is checked
 * for null before it is filled, so a row that lacks a view still binds the rest. Labels come from
 * the localized Strings, and numbers are turned into text with ToString.
 */
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using DorroTra.Android.Holders;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class PrepaidAdapter : RecyclerView.Adapter
    {
        private readonly PrepaidsViewModel _viewModel;

        /// <summary>
        /// Zero when the view model or its PrepaidList is null.
        /// </summary>
        public override int ItemCount => _viewModel?.PrepaidList?.Count ?? 0;

        public PrepaidAdapter(PrepaidsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With no parent there is no Context to inflate from; the empty BaseViewHolder is
            // skipped at bind because it is not a PrepaidViewHolder.
            if(parent == null)
                return new BaseViewHolder();

            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.row_prepaid_manual_wifi_item, parent, false);

            return new PrepaidViewHolder(itemView);
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(!(holder is PrepaidViewHolder viewHolder)) 
                return;
                
            // Position comes from the RecyclerView and is below ItemCount, so ElementAt picks the
            // matching item.
            var prepaid = _viewModel?.PrepaidList.ElementAt(position);
            
            if(prepaid == null)
                return;

            if(viewHolder.SpNumberValue != null)
                viewHolder.SpNumberValue.Text = prepaid.ItemSpNumber;

            if(viewHolder.ServiceEndValue != null)
                viewHolder.ServiceEndValue.Text = prepaid.ServiceEndFormatted;

            if(viewHolder.NameValue != null)
                viewHolder.NameValue.Text = prepaid.Name;

            if(viewHolder.InclMinsLabel != null)
                viewHolder.InclMinsLabel.Text = Strings.InclMins;

            if(viewHolder.UsedMinsLabel != null)
                viewHolder.UsedMinsLabel.Text = Strings.UsedMins;

            // The percent sign is a fixed literal, unlike the other labels, which come from
            // Strings.
            if(viewHolder.PercentageMinsLabel != null)
                viewHolder.PercentageMinsLabel.Text = "%";

            // These numbers follow the device's current culture when they are formatted.
            if(viewHolder.InclMinsValue != null)
                viewHolder.InclMinsValue.Text = prepaid.InclMins.ToString();

            if(viewHolder.UsedMinsValue != null)
                viewHolder.UsedMinsValue.Text = prepaid.UsedMins.ToString();

            if(viewHolder.PercentageMinsValue != null)
                viewHolder.PercentageMinsValue.Text = prepaid.UsedMinsPercentage.ToString();

            if(viewHolder.InclDataLabel != null)
                viewHolder.InclDataLabel.Text = Strings.InclData;

            if(viewHolder.UsedDataLabel != null)
                viewHolder.UsedDataLabel.Text = Strings.UsedData;

            if(viewHolder.PercentageDataLabel != null)
                viewHolder.PercentageDataLabel.Text = "%";

            if(viewHolder.InclDataValue != null)
                viewHolder.InclDataValue.Text = prepaid.InclData.ToString();

            // Only UsedData is formatted with the invariant culture, so any decimal separator is a
            // point, as in 1.5, whatever the device language.
            if(viewHolder.UsedDataValue != null)
                viewHolder.UsedDataValue.Text = prepaid.UsedData.ToString(System.Globalization.CultureInfo.InvariantCulture);

            if(viewHolder.PercentageDataValue != null)
                viewHolder.PercentageDataValue.Text = prepaid.UsedDataPercentage.ToString();
        }
    }
}
