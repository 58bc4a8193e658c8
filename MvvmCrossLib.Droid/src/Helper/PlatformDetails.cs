/*
 * Reports the platform as Android, both as the OsEnum value and as a lowercase name string.
 */
using MvvmCrossLib.Helper;
using MvvmCrossLib.Helper.Logs.QuasaVik;

namespace MvvmCrossLib.Droid.Helper
{
    public class PlatformDetails : IPlatformDetails
    {
        public OsEnum Os
        {
            get
            {
                return OsEnum.ANDROID;
            }
        }

        public string GetNameOS()
        {
            return "android";
        }
    }
}
