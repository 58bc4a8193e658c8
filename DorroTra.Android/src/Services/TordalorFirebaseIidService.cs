/*
 * Handles a refreshed Firebase instance-ID token by logging it, storing it in Settings.PushToken
 * and setting PushTokenNeedToBeUpdated; those two settings are the only state it changes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Firebase.Iid;
using DorroTra.Core.Helpers;

namespace DorroTra.Android.Services
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
	public class TordalorFirebaseIidService : FirebaseInstanceIdService
    {
        public override void OnTokenRefresh()
        {
            // If the instance is null, the stored token is null, yet the update flag is still set.
            var refreshedToken = FirebaseInstanceId.Instance?.Token;

            Log.Debug(nameof(TordalorFirebaseIidService), "Refreshed token: " + refreshedToken);

            Settings.PushToken = refreshedToken;
            Settings.PushTokenNeedToBeUpdated = true;
        }
    }
}
