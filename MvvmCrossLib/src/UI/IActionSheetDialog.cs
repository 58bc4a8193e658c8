/*
 * Dialogs shown from an AlertOptionItem; the custom kind can also be hidden.
 */
using MvvmCrossLib.Model.UI;

namespace MvvmCrossLib.UI
{
    public interface IActionSheetDialog
    {
        AlertOptionItem Item { get; set; }

        void Show();
    }

    public interface IActionSheetCustomDialog : IActionSheetDialog
    {
        void Hide();
    }
}
