using Android.App;
using MvvmCross;
using MvvmCross.Platforms.Android;

namespace MvvmCrossLib.Droid.Views.Activities
{
    /// <summary>
    /// The activity in the foreground, as MvvmCross's Android side tracks it.
    /// </summary>
    public static class ManagerActivity
    {
        public static Activity CurrentActivity => Mvx.IoCProvider?.Resolve<IMvxAndroidCurrentTopActivity>()?.Activity;
    }
}
