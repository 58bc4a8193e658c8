/*
 * Shows alert dialogs and hides the soft keyboard on the activity that MvvmCross reports as
 * top-most. Alert posts the dialog building to the main looper, so it can be called from any
 * thread. The dialog cannot be dismissed without a button, and shows a cancel button only when
 * cancelButton is given. Java errors while building or showing are logged, not thrown.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views.InputMethods;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Resources;

namespace DorroTra.Android.Helpers
{
    public class UserInteraction : IUserInteraction
    {
        public void Alert(string message)
        {
            // One OK button, no callback and an empty title.
            Alert(message, null, string.Empty, Strings.Ok, null, null);
        }

        public void Alert(string message,
            Action done,
            string? title,
            string okButton,
            Action? cancel,
            string? cancelButton)
        {
            using var handler = new Handler(Looper.MainLooper);
            handler.Post(() =>
            {
                try
                {
                    var dialog = new AlertDialog.Builder(
                        Mvx.IoCProvider?.Resolve<IMvxAndroidCurrentTopActivity>()?.Activity)
                        ?.SetMessage(message)
                        ?.SetTitle(title!)
                        ?.SetCancelable(false)
                        ?.SetPositiveButton(okButton, delegate { done?.Invoke(); });
                    if (cancelButton != null)
                        dialog?.SetNegativeButton(cancelButton, delegate { cancel?.Invoke(); });
                    dialog?.Create()?.Show();
                }
                catch (Java.Lang.Throwable e)
                {
                    Logs.LogError(e.Message);
                }
            });
        }

        public void HideKeyboard()
        {
            var activity = Mvx.IoCProvider?.Resolve<IMvxAndroidCurrentTopActivity>()?.Activity;
            if (!(activity?.GetSystemService(Context.InputMethodService) is InputMethodManager inputMethodManager)) return;

            // The decor view's token stands for the whole window, so the keyboard hides whichever
            // view has focus.
            var currentFocus = activity.Window?.DecorView;
            if (currentFocus == null) return;

            inputMethodManager.HideSoftInputFromWindow(currentFocus.WindowToken, HideSoftInputFlags.None);
        }
    }
}
