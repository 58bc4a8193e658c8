/*
 * Exposes the main activity's drawer layout and support action bar, a setter taking a toolbar for
 * that bar, and keyboard hiding.
 */
using Android.Views;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;


namespace MvvmCrossLib.Droid.Views.Activities
{
    public interface IMainActivity
    {
        DrawerLayout DrawerLayout { get; set; }

        void HideSoftKeyboard();

        ActionBar SupportMainActionBar { get; }

        void SetSupportMainActionBar(Toolbar toolbar);
    }
}
