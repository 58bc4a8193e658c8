/*
 * Launcher activity that shows the splash layout while MvvmCross runs Setup.
 */
using Android.App;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace DorroTra.Android.Views
{
    /// <summary>
    /// NoHistory keeps it off the back stack once it is left.
    /// </summary>
    [Activity(Label = "ValvaLix", MainLauncher = true, NoHistory = true, Name = "dorrotra.Android.views.SplashScreen")]
    public class SplashScreen : MvxSplashScreenAppCompatActivity
    {
        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {
            RegisterSetupType<Setup>();
        }
    }
}
