/*
 * Base for the app's RecyclerView holders: it wraps an item view and can expose one inner
 * ViewGroup as Container. Each subclass picks a constructor. One finds Container by resource id,
 * one leaves it for the subclass to set, and the height-factor one attaches a layout listener. On
 * each global layout pass, that listener sets Container's height to the item view's measured width
 * times the factor, so the container keeps a fixed height-to-width ratio.
 */
using System;

using Android.App;
using Android.Support.V7.Widget;
using Android.Views;

using DorroTra.Android.Helpers;

namespace DorroTra.Android.Holders
{
    public class BaseViewHolder : RecyclerView.ViewHolder
    {
        public ViewGroup Container { get; set; }

        /// <summary>
        /// Builds a holder around a new, empty view on the application context, so one can exist
        /// without an inflated layout; Container stays null.
        /// </summary>
        public BaseViewHolder() : base(new View(Application.Context))
        {
        }

        public BaseViewHolder(View view, int containerId) : base(view)
        {
            Container = ViewHelper.FindViewById<ViewGroup>(view, containerId);
        }

        public BaseViewHolder(View view) : base(view)
        {
        }

        public BaseViewHolder(View view, double heightFactor) : base(view)
        {
            // This only registers the listener. Container is read later, at layout time, so a
            // subclass may still assign it after this base call returns. Nothing is registered if
            // the view or its observer is null.
            view?.ViewTreeObserver?.AddOnGlobalLayoutListener(new OnGlobalLayoutListener(this,view,heightFactor));
        }

        private class OnGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            private readonly BaseViewHolder _holder;
            private readonly View _view;
            private readonly double _heightFactor;

            public OnGlobalLayoutListener(BaseViewHolder holder, View view, double heightFactor)
            {
                _holder = holder;
                _view = view;
                _heightFactor = heightFactor;
            }

            public void OnGlobalLayout()
            {
                if (_view == null)
                {
                    return;
                }

                var viewWidth = _view.MeasuredWidth;

                if (_holder?.Container == null)
                {
                    return;
                }

                // Resizing happens only when the item view itself is a LinearLayout, since the
                // update goes through its UpdateViewLayout.
                var linearLayout = _view as global::Android.Widget.LinearLayout;

                if (linearLayout == null)
                {
                    return;
                }

                var layoutParams = _holder.Container.LayoutParameters;

                if (layoutParams == null)
                {
                    return;
                }

                // Example: a measured width of 1000 with factor 0.6328125 gives 632.8125, which
                // the cast truncates to 632.
                layoutParams.Height = (int)(viewWidth * _heightFactor);

                linearLayout.UpdateViewLayout(_holder.Container, layoutParams);
            }
        }
    }
}
