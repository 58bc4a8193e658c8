/*
 * Extension helpers that tolerate nulls, used by the adapters and holders to find views, set text,
 * visibility and any property, manage click handlers, and read integer tags. Null views, failed
 * lookups and unparsable tags become no-ops, null or 0, and errors are logged, so binding code can
 * call them without checks.
 */
using System;
using System.Reflection;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCrossLib.Helper.Logs;

namespace DorroTra.Android.Helpers
{
    public static class ViewHelper
    {
        public static T? FindViewById<T>(View? view, int id) where T : View
        {
            T? result;
            if (view == null) return null;
            try
            {
                result = view.FindViewById<T>(id);
            }
            catch (Exception e)
            {
                Logs.LogError(e.Message, true);
                return null;
            }

            return result;
        }

        public static void SetText(this TextView? view, string? text)
        {
            if (view == null) return;
            view.Text = text;
            try
            {
                view.Text = text;
            }
            catch (Exception e)
            {
                Logs.LogError(e.Message, true);
            }
        }

        public static void SetText(this View? view, int resourceId, string? text)
        {
            SetText(FindViewById<TextView>(view, resourceId), text);
        }

        public static void SetVisibility(this View? parent, int resourceId, ViewStates viewState)
        {
            var view = parent?.FindViewById<View>(resourceId);
            if (view == null) return;

            view.Visibility = viewState;
        }

        public static void SetVisibility(this View? view, ViewStates viewState)
        {
            if (view == null) return;
            view.Visibility = viewState;
        }

        /// <summary>
        /// Looks the property up by name on the view's runtime type through reflection, so
        /// nameof(x.Text) resolves Text. An unknown name is ignored. A value of the wrong type
        /// makes SetValue throw.
        /// </summary>
        public static void SetViewProperty(this View? view, string? propertyName, object? value)
        {
            if (view == null) return;
            if (propertyName == null) return;

            var propertyInfo = view.GetType().GetProperty(propertyName);
            if (null != propertyInfo)
                propertyInfo.SetValue(view, value);
        }

        public static void SetClickEvent(this View? view, EventHandler? eventHandler)
        {
            if (view == null) return;
            if (eventHandler == null) return;

            view.Click += eventHandler;
        }

        /// <summary>
        /// Removal matches by delegate equality, so pass the same method on the same instance that
        /// was added.
        /// </summary>
        public static void UnsetClickEvent(this View? view, EventHandler? eventHandler)
        {
            if (view == null) return;
            if (eventHandler == null) return;

            view.Click -= eventHandler;
        }

        /// <summary>
        /// Simulates a tap by sending a down event and then an up event at 0,0, both stamped with
        /// the current uptime.
        /// </summary>
        public static void TouchView(View? view)
        {
            if (view == null) return;
            view.DispatchTouchEvent(MotionEvent.Obtain(
                SystemClock.UptimeMillis(),
                SystemClock.UptimeMillis(),
                MotionEventActions.Down,
                0,
                0,
                0));
            view.DispatchTouchEvent(MotionEvent.Obtain(
                SystemClock.UptimeMillis(),
                SystemClock.UptimeMillis(),
                MotionEventActions.Up,
                0,
                0,
                0));
        }

        /// <summary>
        /// This overload and the one-argument IdFromSender share the generic Tag key, so one writes
        /// what the other reads.
        /// </summary>
        public static void SetTag(View? view, int id)
        {
            view?.SetTag(Resource.Id.Tag, id);
        }

        public static int IdFromSender(this object sender)
        {
            return IdFromSender(sender, Resource.Id.Tag);
        }

        /// <summary>
        /// Reads a tag by key from a Button and parses its string form. A sender that is not a
        /// button, a missing tag and a non-numeric value all give 0, because TryParse leaves 0 when
        /// it fails.
        /// </summary>
        public static int IdFromSender(object sender, int resourceId)
        {
            if (!(sender is Button button)) return 0;
            var idObject = button.GetTag(resourceId);
            var result = 0;
            try
            {
                int.TryParse(idObject?.ToString(), out result);
            }
            catch (Exception e)
            {
                Logs.LogError(e.Message);
            }

            return result;
        }
    }
}
