/*
 * Fixed colours for tab buttons in selected, normal and disabled states, each a background and
 * label pair; two of them reuse the app's accent and primary colours.
 */
using MvvmCross.UI;

namespace DorroTra.Core.Helpers
{
    /// <summary>
    /// Colours of the order-detail tab buttons.
    /// </summary>
    public static class DeveloperOptions
    {
        public static readonly MvxColor ButtonSelectedBGColor = AppColors.AccentColor;
        public static readonly MvxColor ButtonNormalBGColor = new MvxColor(255, 255, 255);
        /// <summary>
        /// Disabled buttons pair a light grey background with a mid-grey label.
        /// </summary>
        public static readonly MvxColor ButtonDisabledBGColor = new MvxColor(230, 230, 230);
        public static readonly MvxColor ButtonSelectedLabelColor = new MvxColor(255, 255, 255);
        public static readonly MvxColor ButtonNormalLabelColor = AppColors.PrimaryColor;
        public static readonly MvxColor ButtonDisabledLabelColor = new MvxColor(160, 160, 160);
    }
}
