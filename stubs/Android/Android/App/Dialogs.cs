// Stand-in for Android.App dialogs and notifications (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidHost;

namespace Android.App
{
    /// <summary>A window shown over the activity; the phone lists shown dialogs on its screen.</summary>
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; }

        public Window Window { get; }

        internal bool Cancelable { get; set; } = true;

        internal bool IsShowing { get; private set; }

        internal event Action Dismissed;

        public void SetContentView(View view)
        {
            ((ViewGroup)Window.DecorView).RemoveAllViews();
            ((ViewGroup)Window.DecorView).AddView(view);
        }

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void Show()
        {
            if (!IsShowing)
            {
                IsShowing = true;
                // Show never checks the context. Android throws a BadTokenException when a dialog
                // built on a non-activity context is shown.
                Phone.OpenDialog(this);
            }
        }

        public void Dismiss()
        {
            if (IsShowing)
            {
                IsShowing = false;
                Phone.CloseDialog(this);
                Dismissed?.Invoke();
            }
        }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;

        private AlertDialog(Context context) : base(context)
        {
        }

        internal string Title { get; private set; }
        internal string Message { get; private set; }
        internal List<(int Which, string Label, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } = new List<(int, string, EventHandler<DialogClickEventArgs>)>();

        /// <summary>A button click runs its handler and then closes the dialog.</summary>
        internal void ClickButton(int which)
        {
            var button = Buttons.First(b => b.Which == which);
            button.Handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                _dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _dialog.Message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                _dialog.SetContentView(view);
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                _dialog.Cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonPositive, text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonNegative, text, handler);

            private Builder SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.Buttons.RemoveAll(b => b.Which == which);
                _dialog.Buttons.Add((which, text, handler));
                return this;
            }

            /// <summary>
            /// Create returns the same dialog each time it is called, whereas Android's
            /// Builder.Create builds a new AlertDialog on every call.
            /// </summary>
            public AlertDialog Create() => _dialog;
        }
    }

    public enum NotificationImportance
    {
        Default = 3
    }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The importance argument is ignored and not kept, unlike Android's NotificationChannel,
        /// which stores it.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
        public string Description { get; set; }
    }

    public class Notification : Java.Lang.Object
    {
        internal string ChannelId { get; set; }
        internal int SmallIcon { get; set; }
        internal string ContentTitle { get; set; }
        internal string ContentText { get; set; }
        internal RemoteViews ContentView { get; set; }
        internal PendingIntent ContentIntent { get; set; }
        internal bool AutoCancel { get; set; }
    }

    /// <summary>The phone's notification shade: channels and posted notifications by id.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        private readonly List<NotificationChannel> _channels = new List<NotificationChannel>();
        private readonly SortedDictionary<int, Notification> _posted = new SortedDictionary<int, Notification>();

        private NotificationManager()
        {
        }

        internal static NotificationManager Instance { get; } = new NotificationManager();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (_channels)
            {
                // A channel whose id is already registered is ignored entirely. Android updates
                // the existing channel's name and description in that case.
                if (_channels.All(c => c.Id != channel.Id))
                {
                    _channels.Add(channel);
                }
            }
        }

        /// <summary>From API 26 a notification for a channel that was never created is dropped, as on the platform.</summary>
        internal void Notify(int id, Notification notification)
        {
            lock (_channels)
            {
                if ((int)Android.OS.Build.VERSION.SdkInt >= 26 && _channels.All(c => c.Id != notification.ChannelId))
                {
                    Log.Debug("NotificationManager", "No channel " + notification.ChannelId + ": notification dropped");
                    return;
                }

                _posted[id] = notification;
            }
        }

        internal void Cancel(int id)
        {
            lock (_channels)
            {
                _posted.Remove(id);
            }
        }

        internal List<KeyValuePair<int, Notification>> Posted()
        {
            lock (_channels)
            {
                return _posted.ToList();
            }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        UpdateCurrent = 0x08000000
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        private static readonly List<PendingIntent> Active = new List<PendingIntent>();
        private readonly PendingIntentFlags _flags;
        private readonly int _requestCode;
        private bool _sent;

        private PendingIntent(Intent intent, PendingIntentFlags flags, int requestCode)
        {
            Intent = intent;
            _flags = flags;
            _requestCode = requestCode;
        }

        internal Intent Intent { get; private set; }

        /// <summary>
        /// A pending intent still active for the same request code and activity (extras aside) is
        /// returned again with its old extras; UpdateCurrent replaces them with the new intent's.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (Active)
            {
                // Only the request code, component and action are compared. Android's match also
                // covers data, type and categories, so intents that differ only in those share one
                // PendingIntent here.
                var existing = Active.FirstOrDefault(p => p._requestCode == requestCode && p.Intent.ComponentType == intent.ComponentType && p.Intent.Action == intent.Action);
                if (existing == null)
                {
                    existing = new PendingIntent(intent, flags, requestCode);
                    Active.Add(existing);
                }
                else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                {
                    existing.Intent = intent;
                }

                return existing;
            }
        }

        /// <summary>Starts the activity; a OneShot intent can be sent once only (it is then cancelled).</summary>
        public void Send()
        {
            if (_sent && (_flags & PendingIntentFlags.OneShot) != 0)
            {
                throw new Java.Lang.Exception("PendingIntent.CanceledException");
            }

            if ((_flags & PendingIntentFlags.OneShot) != 0)
            {
                lock (Active)
                {
                    Active.Remove(this);
                }
            }

            _sent = true;
            Application.Context.StartActivity(Intent);
        }
    }
}
