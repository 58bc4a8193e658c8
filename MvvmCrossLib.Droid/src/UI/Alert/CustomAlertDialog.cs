/*
 * Shows an alert dialog, inflated from a layout on the current activity and filled from Item. The
 * title, message, linked message and checkbox each appear only when their text is non-empty. Each
 * user action is passed to the matching callback on Item. Item has to be set before Show. Show
 * keeps the built dialog so that Hide and a link click can dismiss it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android;
using MvvmCrossLib.Droid.Views.Activities;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Model.UI;
using MvvmCrossLib.UI;

namespace MvvmCrossLib.Droid.UI.Alert
{
    public class CustomAlertDialog : IActionSheetCustomDialog
    {
        /// <summary>
        /// The dialog from the most recent Show. Hide and OnClickLink dismiss only this one, and it
        /// is null until the first Show.
        /// </summary>
        private AlertDialog _dialog;

        public AlertOptionItem Item { get; set; }

        public void Hide()
        {
            // Does nothing before the first Show.
            _dialog?.Dismiss();
        }

        public void Show()
        {
            Activity currentActivity = ManagerActivity.CurrentActivity;
            AlertDialog.Builder builder = new AlertDialog.Builder(currentActivity);
            LayoutInflater inflater = currentActivity.LayoutInflater;
            // A fresh view is inflated on each Show, so the link and checkbox handlers are
            // attached once per shown dialog.
            View dialogView = inflater.Inflate(Resource.Layout.custom_alert_dialog, null);
            builder.SetView(dialogView);

            UpdateTitle(dialogView);
            UpdateMessage(dialogView);
            UpdateMessageTextViewLink(dialogView);
            UpdateCheckView(dialogView);

            // The buttons only forward Item to its callbacks; AlertDialog's own button handling
            // closes the dialog after either one.
            builder.SetPositiveButton(Item.AcceptButtonTitle, OnAcceptButtonClick);
            builder.SetNegativeButton(Item.CancelButtonTitle, OnCancelButtonClick);

            _dialog = builder.Create();
            _dialog.Show();

            View decorView = _dialog.Window.DecorView;
            decorView.SetBackgroundResource(Resource.Drawable.roundBlackBorder);
        }

        private void UpdateTitle(View dialogView)
        {
            TextView titleView = dialogView.FindViewById<TextView>(Resource.Id.title);
            if (!String.IsNullOrEmpty(Item.Title))
            {
                titleView.Visibility = ViewStates.Visible;
                titleView.Text = Item.Title;
            }
            else
            {
                titleView.Visibility = ViewStates.Gone;
            }
        }

        private void UpdateMessage(View dialogView)
        {
            TextView messageView = dialogView.FindViewById<TextView>(Resource.Id.messageTextView);
            if (!String.IsNullOrEmpty(Item.Message))
            {
                messageView.Visibility = ViewStates.Visible;
                messageView.Text = Item.Message;
            }
            else
            {
                messageView.Visibility = ViewStates.Gone;
            }
        }

        private void UpdateMessageTextViewLink(View dialogView)
        {
            TextViewWithLink messageView = dialogView.FindViewById<TextViewWithLink>(Resource.Id.messageTextViewWithLink);
            if (!String.IsNullOrEmpty(Item.MessageWithLink))
            {
                messageView.Visibility = ViewStates.Visible;
                messageView.Text = Item.MessageWithLink;
                messageView.OnClickLinkAction += OnClickLink;
            }
            else
            {
                messageView.Visibility = ViewStates.Gone;
            }
        }

        private void OnClickLink(string link)
        {
            Item.OnLinkClick?.Invoke(link);
            // A link click runs neither the accept nor the cancel callback: the link goes to
            // OnLinkClick, and then the dialog is closed.
            _dialog.Dismiss();
        }

        private void UpdateCheckView(View dialogView)
        {
            CheckBox checkBoxView = dialogView.FindViewById<CheckBox>(Resource.Id.checkBox);
            if (!String.IsNullOrEmpty(Item.MessageForCheck))
            {
                checkBoxView.Visibility = ViewStates.Visible;
                checkBoxView.Text = Item.MessageForCheck;
                checkBoxView.CheckedChange += OnCheckClick;
            }
            else
            {
                checkBoxView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Every checked state change is reported, so the callback sees each toggle, not only the
        /// state at the moment a button is pressed.
        /// </summary>
        private void OnCheckClick(object sender, CompoundButton.CheckedChangeEventArgs evt)
        {
            Item.OnCheckClick?.Invoke(evt.IsChecked);
        }

        private void OnAcceptButtonClick(object sender, DialogClickEventArgs e)
        {
            Item.OnAcceptClick?.Invoke(Item);
        }

        private void OnCancelButtonClick(object sender, DialogClickEventArgs e)
        {
            Item.OnCancelClick?.Invoke(Item);
        }
    }
}
