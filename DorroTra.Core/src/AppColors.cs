/*
 * Holds the app's shared primary and accent colors as RGB values.
 */
using MvvmCross.UI;

namespace DorroTra.Core
{
    public static class AppColors
    {
        public static MvxColor PrimaryColor = new MvxColor(26,26,26);
        public static MvxColor AccentColor = new MvxColor(193,39,44);
    }
}
