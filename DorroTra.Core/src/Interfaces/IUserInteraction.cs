using System;

namespace DorroTra.Core.Interfaces
{
    /// <summary>
    /// Dialogs and keyboard of the platform UI.
    /// </summary>
    public interface IUserInteraction
    {
        void Alert(string message);
        void Alert(string message, Action done, string title, string okButton, Action cancel, string cancelButton);
        void HideKeyboard();
    }
}
