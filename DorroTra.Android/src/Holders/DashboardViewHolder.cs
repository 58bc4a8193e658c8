/*
 * Holds one dashboard tile: its icon, name text, starting text and table row, with Container found
 * by the shared container id. The push-notification service fills the same TvName and TvStarting
 * ids in its custom notification layout.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using DorroTra.Android.Helpers;

namespace DorroTra.Android.Holders
{
    public class DashboardViewHolder : BaseViewHolder
    {
        public TextView TvStarting { get; set; }

        public TextView TvName { get; set; }

        public AppCompatImageView ImageIcon { get; set; }

        public TableRow RowDashboard { get; set; }

        #region Constructors

        public DashboardViewHolder(View view) : base(view,Resource.Id.container)
        {
            ImageIcon = ViewHelper.FindViewById<AppCompatImageView>(view, Resource.Id.imageIcon);
            TvName = ViewHelper.FindViewById<TextView>(view, Resource.Id.TvName);
            TvStarting = ViewHelper.FindViewById<TextView>(view, Resource.Id.TvStarting);
            RowDashboard = ViewHelper.FindViewById<TableRow>(view, Resource.Id.rowDashboard);
        }

        #endregion

    }
}
