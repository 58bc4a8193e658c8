/*
 * Registers Android implementations of two core interfaces with the MvvmCross container during app
 * setup.
 */
using DorroTra.Android.Helpers;
using DorroTra.Core.Interfaces;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace DorroTra.Android
{
    public class Setup : MvxAppCompatSetup<Core.App>
    {
        protected override void InitializeLastChance()
        {
            // Each resolve builds a new UserInteraction.
            Mvx.IoCProvider.RegisterType<IUserInteraction, UserInteraction>();
            Mvx.IoCProvider.RegisterSingleton<IFileManagerTordalor>(new FileManagerDroid());
        }
    }
}
