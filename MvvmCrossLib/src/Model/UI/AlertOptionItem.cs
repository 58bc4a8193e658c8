using System;

namespace MvvmCrossLib.Model.UI
{
    /// <summary>
    /// What an alert shows. A null or empty text hides its part; the click delegates are invoked
    /// by the dialog.
    /// </summary>
    public class AlertOptionItem
    {
        public delegate void ClickAction(AlertOptionItem item);

        public string Title { get; set; }
        public string Message { get; set; }
        public string MessageWithLink { get; set; }
        public string MessageForCheck { get; set; }
        public string AcceptButtonTitle { get; set; }
        public string CancelButtonTitle { get; set; }

        public ClickAction OnAcceptClick { get; set; }
        public ClickAction OnCancelClick { get; set; }
        public Action<string> OnLinkClick { get; set; }
        public Action<bool> OnCheckClick { get; set; }
    }
}
