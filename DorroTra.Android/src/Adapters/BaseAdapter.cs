/*
 * A base RecyclerView adapter that shows no rows by itself. Subclasses supply the count, the
 * holders and the binding, and reuse the shared PDF click handler. That handler reads the PDF
 * value tagged on the clicked button and passes it to MainView's write-permission request.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DorroTra.Android.Holders;
using DorroTra.Android.Views;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Adapters
{
    public class BaseAdapter : RecyclerView.Adapter
    {
        public BaseAdapter(CustomerBaseViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// The owner sets this after construction. When it is null or not a MainView, a PDF click
        /// does nothing.
        /// </summary>
        public Context? ViewContext;
        protected readonly CustomerBaseViewModel ViewModel;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new BaseViewHolder();
        }

        public override int ItemCount => 0;


        protected void ButtonOpenPdfOnClick(object? sender, EventArgs eventArgs)
        {
            if (!(sender is Button senderButton)) return;

            var taggedPdf = (string) senderButton.GetTag(Resource.Id.TaggedPdf);
            // A button with no TaggedPdf tag, or an empty one, is ignored.
            if (string.IsNullOrEmpty(taggedPdf)) return;

            if (ViewContext is MainView mainView)
                mainView.RequestWritePermission(new OnRequestPermissionsResultCallback { Tag = taggedPdf, ViewContext = ViewContext, ViewModel = ViewModel });
        }
    }
}
