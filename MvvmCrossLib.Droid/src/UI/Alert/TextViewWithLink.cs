using System;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Widget;

namespace MvvmCrossLib.Droid.UI.Alert
{
    /// <summary>
    /// Text that holds a link (an href or a plain http address); a tap on it hands the link to
    /// OnClickLinkAction instead of opening it.
    /// </summary>
    public class TextViewWithLink : TextView
    {
        private static readonly Regex LinkPattern = new Regex("href=[\"']([^\"']+)[\"']|https?://[^\\s<\"']+", RegexOptions.IgnoreCase);

        public TextViewWithLink(Context context) : base(context)
        {
        }

        public event Action<string> OnClickLinkAction;

        public override bool PerformClick()
        {
            Match link = LinkPattern.Match(Text ?? "");
            if (!link.Success)
            {
                return base.PerformClick();
            }

            OnClickLinkAction?.Invoke(link.Groups[1].Success ? link.Groups[1].Value : link.Value);
            return true;
        }
    }
}
