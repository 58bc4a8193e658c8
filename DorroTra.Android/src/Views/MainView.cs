/*
 * Single-task host activity for the main view model. It owns the drawer layout and decides what
 * the back button does. On creation it sets up the layout, registers as a back-stack listener,
 * creates a notification channel when Google Play Services is available, and logs any launch
 * intent extras. It also offers helpers that fragments can call: a write-storage permission
 * request whose result goes to one stored callback, and hiding the soft keyboard.
 */
using Android.App;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Android.OS;
using MvvmCross.ViewModels;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using MvvmCross;
using Java.Lang;

namespace DorroTra.Android.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "ValvaLix", Theme = "@style/AppTheme", LaunchMode = LaunchMode.SingleTask, Name = "dorrotra.Android.views.MainView")]
    public class MainView : MvxAppCompatActivity<MainViewModel>, global::Android.Support.V4.App.FragmentManager.IOnBackStackChangedListener
    {
        internal static readonly string ChannelId = "tordalor_notification_channel";
        internal static readonly int NotificationId = 100;

        public DrawerLayout DrawerLayout { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_main);

            DrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);

            // The listener's OnBackStackChanged body is empty, so registering it currently has no
            // effect.
            SupportFragmentManager?.AddOnBackStackChangedListener(this);

            // The channel is only set up when Play Services reports success; any other result
            // skips it.
            if (IsPlayServicesAvailable())
            {
                CreateNotificationChannel();
            }

            if (Intent?.Extras != null)
            {
                // Each extra is read with GetString, so a non-string value logs as null.
                foreach (var key in Intent.Extras.KeySet())
                {
                    var value = Intent.Extras.GetString(key);
                    Log.Debug(Tag, "Key: {0} Value: {1}", key, value);
                }
            }
        }

        public void OnBackStackChanged()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // A null item is reported as handled so the base class never sees it.
            if (item == null)
                return true;

            switch (item.ItemId)
            {
                case Resource.Id.action_settings:
                    DrawerLayout?.OpenDrawer(GravityCompat.Start);
                    return true;
            }

            Logs.Log($"MainView.OnOptionsItemSelected: unknown case {item.ItemId}");
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // Back first closes an open drawer and does nothing else.
            if (DrawerLayout != null && DrawerLayout.IsDrawerOpen(GravityCompat.Start))
            {
                DrawerLayout.CloseDrawers();
                return;
            }

            var currentFragment = SupportFragmentManager?.FindFragmentById(Resource.Id.content_frame);
            // The login screen is never on the back stack, so popping there would have no useful
            // target. Exiting is offered instead.
            if (currentFragment is LoginView)
            {
                AskToExit();
                return;
            }

            // With one entry left, a default pop would leave an empty content frame, so exit is
            // offered. If SupportFragmentManager is null, the comparison is false and the base
            // handles back.
            if (1 == SupportFragmentManager?.BackStackEntryCount)
            {
                AskToExit();
                return;
            }

            base.OnBackPressed();
        }

        private void AskToExit()
        {
            Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(
                Strings.AreYouSureYouWantToExit,
                () =>
                {
                    // The current tab is reset to Customer before the activity finishes. Cancel is
                    // an empty action, so it only dismisses the alert.
                    NavigationCommandsViewModel.CurrentTab = NavTab.Customer;
                    Finish();
                },
                null,
                Strings.Yes,
                () => { },
                Strings.Cancel);
        }

        public const int RequestCodeWriteExternalStorage = 10101;
        private const string Tag = "MainView";
        private ActivityCompat.IOnRequestPermissionsResultCallback _callback;

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Results go to whichever callback the latest RequestWritePermission stored, whatever
            // the request code.
            _callback?.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public void RequestWritePermission(ActivityCompat.IOnRequestPermissionsResultCallback callback)
        {
            // Only one callback is kept, so a second request before the first result replaces the
            // first callback.
            _callback = callback;

            string[] permissions = { global::Android.Manifest.Permission.WriteExternalStorage };
            // Uses the platform RequestPermissions, which needs API 23.
            RequestPermissions(permissions, RequestCodeWriteExternalStorage);
        }

        public void HideSoftKeyboard()
        {
            if (CurrentFocus == null)
                return;
            var inputMethodManager = GetSystemService(InputMethodService) as InputMethodManager;
            // CurrentFocus is read again here in case focus changed after the first check.
            if (inputMethodManager != null && CurrentFocus != null)
                inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);

            CurrentFocus?.ClearFocus();
        }

        private bool IsPlayServicesAvailable()
        {
            // Null when GoogleApiAvailability.Instance is null, which counts as unavailable.
            var resultCode = GoogleApiAvailability.Instance?.IsGooglePlayServicesAvailable(this);
            if (resultCode == null)
                return false;
            if (resultCode != ConnectionResult.Success)
            {
                // User-resolvable errors log the library's error text; all other failures log a
                // generic message.
                Log.Debug(Tag, GoogleApiAvailability.Instance.IsUserResolvableError(resultCode.Value) ? GoogleApiAvailability.Instance.GetErrorString(resultCode.Value) : "This device is not supported");
                return false;
            }
            else
            {
                Log.Debug(Tag, "Google Play Services is available.");
                return true;
            }
        }

        private void CreateNotificationChannel()
        {
            // Notification channels exist only from API 26 (Android 8.0); older versions return
            // without one.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                return;
            }

            var channel = new NotificationChannel(ChannelId,
                "FCM Notifications",
                NotificationImportance.Default)
            {
                Description = "Firebase Cloud Messages appear in this channel"
            };

            if (GetSystemService(NotificationService) is NotificationManager notificationManager)
            {
                notificationManager.CreateNotificationChannel(channel);
            }
        }
    }
}
