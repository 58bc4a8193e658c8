/*
 * Turns each incoming Firebase message into one notification that opens MainView. The title and
 * body come from the notification payload if present, otherwise from the data keys "title" and
 * "message". A second pass reads the data keys "body" and "title" for a dashboard-style layout and
 * copies every data entry into the launch intent as extras. When both dashboard strings are
 * non-empty, the notification uses the holder_dashboard layout as custom content with HTML parsed;
 * otherwise it shows the plain title and body.
 */
using Android.App;
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Firebase.Messaging;
using DorroTra.Android.Views;
using DorroTra.Core.Helpers;

namespace DorroTra.Android.Services
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class TordalorFirebaseMessagingService: FirebaseMessagingService
    {
        const string Tag = "TordalorFirebaseMessagingService";

        public override void OnMessageReceived(RemoteMessage message)
        {
            if (message == null)
            {
                return;
            }

            Log.Debug(Tag, "From: " + message.From);

            SendNotification(message);
        }

        void SendNotification(RemoteMessage message)
        {
            if (message == null)
            {
                return;
            }

            // These defaults show only when neither the notification payload nor the data keys
            // supply a title or body.
            var messageTitle = "FCM Message";
            var messageBody = "FCM Body";

            // A notification payload wins here, and the data keys are then not read for the plain
            // title and body; the second pass below still reads them.
            if (message.GetNotification() != null)
            {
                messageTitle = message.GetNotification().Title;
                messageBody = message.GetNotification().Body;
            }
            else if (message.Data != null)
            {
                // Keys must match exactly and case-sensitively, so "Title" is not picked up.
                foreach (var key in message.Data.Keys)
                {
                    if (key == null)
                        continue;

                    if (key.Equals("title"))
                    {
                        messageTitle = message.Data[key];
                    }

                    if (key.Equals("message"))
                    {
                        messageBody = message.Data[key];
                    }
                }
            }

            var intent = new Intent(this, typeof(MainView));

            // With ClearTop, if MainView is already in the task, the activities above it are
            // closed rather than stacked under a new copy.
            intent.AddFlags(ActivityFlags.ClearTop);

            var messageBodyForDashboard = String.Empty;
            var messageTitleForDashboard = String.Empty;

            if (message.Data != null)
            {
                foreach (var key in message.Data.Keys)
                {
                    if (key == null)
                        continue;

                    if (key.Equals("body"))
                    {
                        messageBodyForDashboard = message.Data[key];
                    }

                    if (key.Equals("title"))
                    {
                        messageTitleForDashboard = message.Data[key];
                    }

                    // Every data entry, including keys not read above, reaches MainView as a
                    // string extra under its own key.
                    intent.PutExtra(key, message.Data[key]);
                }
            }

            // OneShot means the pending intent can be sent only once. The request code is shared
            // with the notification id, so each push gets the same pending intent slot, and
            // UpdateCurrent puts this push's extras into it.
            var pendingIntent = PendingIntent.GetActivity(this, MainView.NotificationId, intent, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);

            var remoteViews = new RemoteViews(PackageName, Resource.Layout.holder_dashboard);

            // The plain title goes in first; it is replaced below by the parsed data title when
            // one exists, which is always true when this layout is actually used.
            remoteViews.SetTextViewText(Resource.Id.TvName, messageTitle);

            if(!String.IsNullOrEmpty(messageBodyForDashboard))
            {
                // From Android N the two-argument FromHtml with legacy mode is used; older
                // versions only have the one-argument overload.
                var html = Build.VERSION.SdkInt >= BuildVersionCodes.N ? Html.FromHtml(messageBodyForDashboard, FromHtmlOptions.ModeLegacy) : Html.FromHtml(messageBodyForDashboard);

                remoteViews.SetTextViewText(Resource.Id.TvStarting, html);
            }

            if (!String.IsNullOrEmpty(messageTitleForDashboard))
            {
                var html = Build.VERSION.SdkInt >= BuildVersionCodes.N ? Html.FromHtml(messageTitleForDashboard, FromHtmlOptions.ModeLegacy) : Html.FromHtml(messageTitleForDashboard);

                remoteViews.SetTextViewText(Resource.Id.TvName, html);
            }

            NotificationCompat.Builder notificationBuilder;

            // Example: data with title "Hi" and body "5 left" takes this branch. Data with title
            // "Hi" and message "x" has no body, so it falls to the plain branch, showing title
            // "Hi" and text "x".
            if (!String.IsNullOrEmpty(messageTitleForDashboard) && !String.IsNullOrEmpty(messageBodyForDashboard))
            {
                notificationBuilder = new NotificationCompat.Builder(this, MainView.ChannelId)
                    .SetSmallIcon(Resource.Drawable.zalrilin_logo_menu)
                    ?.SetAutoCancel(true)
                    ?.SetContentIntent(pendingIntent)
                    ?.SetContent(remoteViews);
            }
            else
            {
                notificationBuilder = new NotificationCompat.Builder(this, MainView.ChannelId)
                    .SetSmallIcon(Resource.Drawable.zalrilin_logo_menu)
                    ?.SetContentTitle(messageTitle)
                    ?.SetContentText(messageBody)
                    ?.SetAutoCancel(true)
                    ?.SetContentIntent(pendingIntent);
            }

            var notificationManager = NotificationManagerCompat.From(this);

            // The fixed id means each new push replaces the previous one in the tray instead of
            // adding another.
            notificationManager?.Notify(MainView.NotificationId, notificationBuilder?.Build());
        }
	}
}
