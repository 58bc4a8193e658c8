/*
 * The two platforms that IPlatformDetails.Os can report: Android and iOS.
 */
namespace MvvmCrossLib.Helper.Logs.QuasaVik
{
    public enum OsEnum
    {
        ANDROID,
        IOS
    }
}
