/*
 * Lists contract usage entries for either the current or the previous period, chosen by IsCurrent,
 * mixing header entries and detail rows in one RecyclerView. GetItemViewType maps each entry to a
 * header or row type, and OnCreateViewHolder inflates the matching layout. OnBindViewHolder first
 * lets the view model load more data when it reports the position needs it, then fills the holder
 * from the chosen list. A change of IsCurrent changes both the count and the content, and
 * RecyclerView only shows that after the adapter is told to refresh.
 */
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using DorroTra.Android.Helpers;
using DorroTra.Android.Holders;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class ContractUsageAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// ViewTypeNone marks a position with no entry. OnCreateViewHolder gives it a plain
        /// BaseViewHolder, and BindViewHolder's switch matches no case for it.
        /// </summary>
        private const int ViewTypeNone = -1;
        private const int ViewTypeHeader = 0;
        private const int ViewTypeRow = 1;

        private readonly ContractUsageViewModel _viewModel;

        public ContractUsageAdapter(ContractUsageViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Any null along the view model and Usage chain gives a count of 0, so an unloaded view
        /// model shows an empty list.
        /// </summary>
        public override int ItemCount => (IsCurrent ? _viewModel?.Usage?.Current?.Count : _viewModel?.Usage?.Previous?.Count) ?? 0;
        public bool IsCurrent { get; set; }

        public override int GetItemViewType(int position)
        {
            var result = ViewTypeNone;
            // The type is read from UsageCurrent or UsagePrevious. ElementAtOrDefault yields null
            // past the end, so an out-of-range position becomes ViewTypeNone instead of throwing.
            var usageDetail =
                IsCurrent ? _viewModel?.UsageCurrent?.ElementAtOrDefault(position) : _viewModel?.UsagePrevious?.ElementAtOrDefault(position);

            if (usageDetail != null)
                result = usageDetail is UsageHeader ? ViewTypeHeader : ViewTypeRow;

            return result;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Without a parent there is no Context to inflate from, so a plain holder is returned.
            if (parent == null) return new BaseViewHolder();

            switch (viewType)
            {
                case ViewTypeHeader:
                    var viewHeader = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.row_contract_usage, parent, false);
                    return new ContractUsageHeaderViewHolder(viewHeader);

                case ViewTypeRow:
                    var viewRow = LayoutInflater.From(parent.Context)
                        ?.Inflate(Resource.Layout.row_contract_usage_item, parent, false);
                    return new ContractUsageRowViewHolder(viewRow);
            }

            return new BaseViewHolder();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (IsCurrent)
            {
                // The load check runs before the entry is bound, so a position the view model
                // flags starts fetching the next data while this row is still drawn.
                if (_viewModel?.NeedLoadMoreCurrentData(position) ?? false)
                    _viewModel?.LoadMoreCurrentData();
                BindCurrent(holder, position);
            }
            else 
            {
                if (_viewModel?.NeedLoadMorePreviousData(position) ?? false)
                    _viewModel?.LoadMorePreviousData();
                BindPrevious(holder, position);
            }
        }

        private void BindPrevious(RecyclerView.ViewHolder holder, int position)
        {
            // ElementAt throws for a position beyond the list. Positions are bounded by ItemCount,
            // which counts this same Previous list.
            var usageDetail = _viewModel?.Usage?.Previous?.ElementAt(position);
            BindViewHolder(holder, usageDetail);
        }

        private void BindCurrent(RecyclerView.ViewHolder holder, int position)
        {
            var usageDetail = _viewModel?.Usage?.Current?.ElementAt(position);
            BindViewHolder(holder, usageDetail);
        }

        private void BindViewHolder(RecyclerView.ViewHolder holder, UsageDetail usageDetail)
        {
            if (usageDetail == null) return;
            if (holder == null) return;

            // Each case needs both the view type and the matching holder class, so a mismatched
            // holder is left unbound. Header fields come from the UsageHeader cast, which gives
            // null for a non-header entry.
            switch (holder.ItemViewType)
            {
                case ViewTypeHeader when holder is ContractUsageHeaderViewHolder row:
                    ViewHelper.SetViewProperty(row.ValueContractUsageTitle, nameof(row.ValueContractUsageTitle.Text),
                        (usageDetail as UsageHeader)?.Title);
                    ViewHelper.SetViewProperty(row.ValueContractUsageSubTotal, nameof(row.ValueContractUsageSubTotal.Text),
                        (usageDetail as UsageHeader)?.SubTotal);
                    break;

                case ViewTypeRow when holder is ContractUsageRowViewHolder row:
                    ViewHelper.SetViewProperty(row.ValueDate, nameof(row.ValueDate.Text), usageDetail.Date);
                    ViewHelper.SetViewProperty(row.ValueCallType, nameof(row.ValueCallType.Text), usageDetail.CallType);
                    ViewHelper.SetViewProperty(row.ValueUsed, nameof(row.ValueUsed.Text), usageDetail.Used);
                    // The called-number row is set to Gone when the number is null or empty, and
                    // to Visible otherwise. Setting it on every bind also resets a recycled holder
                    // that had hidden it.
                    ViewHelper.SetVisibility(row.RowContractUsageCalledNumber, string.IsNullOrEmpty(usageDetail.CalledNumber) ? ViewStates.Gone : ViewStates.Visible);
                    ViewHelper.SetViewProperty(row.ValueCalledNumber, nameof(row.ValueCalledNumber.Text), usageDetail.CalledNumber);
                    ViewHelper.SetViewProperty(row.ValuePrice, nameof(row.ValuePrice.Text), usageDetail.Price);
                    ViewHelper.SetViewProperty(row.ValueTotal, nameof(row.ValueTotal.Text), usageDetail.Total);
                    break;
            }
        }
    }
}
