/*
 * Fills a RecyclerView with the view model's dashboard items. Each row shows a name, a starting
 * name and an icon loaded in the background, and a tap on the row opens the item's Url in an app
 * that can view it. ItemCount and OnBindViewHolder both read DashboardItems, so the list must not
 * change between count and bind without the adapter being told. The Url is stored on the row as a
 * view tag at bind time and read back by RowDashboardOnClick, so one shared handler serves every
 * row.
 */
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross;
using DorroTra.Android.Holders;
using DorroTra.Android.Helpers;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;
using DorroTra.Core.ViewModels;
using Task = System.Threading.Tasks.Task;

namespace DorroTra.Android.Adapters
{
    public class DashboardAdapter : RecyclerView.Adapter
    {
        private readonly DashboardViewModel _viewModel;
        
        private readonly Context _viewContext;

        /// <summary>
        /// Zero when the view model or its list is null, which leaves the RecyclerView empty.
        /// </summary>
        public override int ItemCount => _viewModel?.DashboardItems?.Count ?? 0;

        public DashboardAdapter(DashboardViewModel viewModel, Context context)
        {
            _viewModel = viewModel;

            _viewContext = context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With no parent there is no Context to inflate from, so an empty BaseViewHolder is
            // returned; OnBindViewHolder skips it because it is not a DashboardViewHolder.
            if(parent == null)
                return new BaseViewHolder();

            var itemView = LayoutInflater
                .From(parent.Context)
                ?.Inflate(Resource.Layout.row_dashboard_name, parent, false);

            return new DashboardViewHolder(itemView);
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(!(holder is DashboardViewHolder viewHolder)) 
                return;
                
            // Position comes from the RecyclerView and is below ItemCount, so ElementAt finds the
            // matching item.
            var dashboardItem = _viewModel?.DashboardItems.ElementAt(position);
            
            if(dashboardItem == null)
                return;

            if(viewHolder.ImageIcon != null)
            {
                // The icon file is fetched and decoded off the UI thread. The bitmap is then
                // posted through the application's synchronization context, because views may only
                // be touched on the main thread. The icon is tagged with the Image it waits for, so a
                // load that ends after the row was bound to another item leaves the icon alone.
                viewHolder.ImageIcon.SetTag(Resource.Id.item_tag, dashboardItem.Image);

                Task.Run(async () =>
                {
                    // CacheFile yields a local file path for the item's Image;
                    // BitmapFactory.DecodeFile gives null when the file cannot be decoded, and
                    // that null is then set on the icon.
                    var cachedFile = await InstanceApiService.Instance.CacheFile(dashboardItem.Image);

                    // Argb8888 asks for four bytes per pixel with a full alpha channel.
                    var options = new BitmapFactory.Options
                    {
                        InPreferredConfig = Bitmap.Config.Argb8888
                    };
                    
                    var bitmap = BitmapFactory.DecodeFile(cachedFile, options);
                    
                    global::Android.App.Application.SynchronizationContext?.Post(_ =>
                    {
                        if((string) viewHolder.ImageIcon.GetTag(Resource.Id.item_tag) == dashboardItem.Image)
                            viewHolder.ImageIcon.SetImageBitmap(bitmap);
                    }, null);
                });
            }
            
            viewHolder.TvName.SetText(dashboardItem.Name);
            
            viewHolder.TvStarting.SetText(dashboardItem.StartingFullName);

            // The handler is removed before it is added again, so a recycled row that is bound
            // many times keeps one subscription and a tap opens one viewer.
            viewHolder.RowDashboard.UnsetClickEvent(RowDashboardOnClick);
            
            // The tag is written before the handler is attached, and the handler reads it at tap
            // time, so a tap opens the item now bound, not the one the row first showed.
            viewHolder.RowDashboard?.SetTag(Resource.Id.item_tag, dashboardItem.Url);
            
            viewHolder.RowDashboard.SetClickEvent(RowDashboardOnClick);
        }

        /// <summary>
        /// Reads the Url back from the tapped row's tag and does nothing when it is missing;
        /// otherwise it asks the system to view the Url and shows the no-browser alert when nothing
        /// can.
        /// </summary>
        private void RowDashboardOnClick(object sender, System.EventArgs eventArgs)
        {
            if(!(sender is TableRow rowDashboard)) 
                return;

            var url = (string) rowDashboard.GetTag(Resource.Id.item_tag);
            
            if(url == null)
                return;

            var browserIntent = new Intent(Intent.ActionView);
            
            browserIntent.SetData(Uri.Parse(url));

            // ResolveActivity returns null when no installed app handles the intent; that case
            // gets an alert instead of a start call. Any exception from StartActivity is written
            // to the console.
            if(browserIntent.ResolveActivity(_viewContext?.PackageManager) != null)
                try
                {
                    _viewContext?.StartActivity(browserIntent);
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine(e);
                }
            else
                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.DashboardAlertNoBrowser);
        }
    }
}
