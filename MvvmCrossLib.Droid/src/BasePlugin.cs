/*
 * Registers the Android implementations of the library's shared interfaces as singletons in the
 * MvvmCross IoC container when the plugin loads. Each service is built eagerly inside Load, so one
 * instance answers every later resolve. Load is virtual so a derived plugin can run it first and
 * then add its own registrations. One dialog instance is registered under two interfaces, which
 * depends on the order of registrations inside Load.
 */
using System;
using MvvmCross;
using MvvmCross.Plugin;
using MvvmCrossLib.Droid.Net.HttpClient;
using MvvmCrossLib.Droid.IO;
using MvvmCrossLib.Droid.DataBase;
using MvvmCrossLib.DataBase;
using MvvmCrossLib.IO;
using MvvmCrossLib.Droid.Helper;
using MvvmCrossLib.Helper;
using MvvmCrossLib.Droid.UI.Alert;
using MvvmCrossLib.UI;
using MvvmCrossLib.Droid.Theme;
using MvvmCrossLib.Theme;
using MvvmCrossLib.Net.Cache;
using MvvmCrossLib.Droid.Net.Cache;
using MvvmCrossLib.Droid.Net.Network;
using MvvmCrossLib.Net.Network;
using MvvmCrossLib.Net.HttpClient;

namespace MvvmCrossLib.Droid
{
    [MvxPlugin]
    public class BasePlugin : IMvxPlugin
    {
        public BasePlugin()
        {

        }

        public virtual void Load()
        {
            Console.WriteLine("Loading mvvmcross lib base plugin");
            Mvx.IoCProvider.RegisterSingleton<IHttpHelper>(new HttpHelper());
            Mvx.IoCProvider?.RegisterSingleton<IFileManager>(new FileManager());
            Mvx.IoCProvider?.RegisterSingleton<ISqLite>(new SqLite());
            Mvx.IoCProvider?.RegisterSingleton<IDeviceHelper>(new DeviceHelper());
            Mvx.IoCProvider?.RegisterSingleton<IPlatformDetails>(new PlatformDetails());
            Mvx.IoCProvider?.RegisterSingleton<IThemeManagerPlatform>(new ThemeManagerPlatform());
            Mvx.IoCProvider?.RegisterSingleton<IThemeManager>(new ThemeManager());
            Mvx.IoCProvider?.RegisterSingleton<ICacheManager>(new CacheManager());
            Mvx.IoCProvider?.RegisterSingleton<IActionSheetCustomDialog>(new CustomAlertDialog());
            // Resolves the instance registered on the line above, so the same dialog object
            // answers both interfaces; this line must stay after that registration.
            Mvx.IoCProvider?.RegisterSingleton<IActionSheetDialog>(Mvx.IoCProvider.Resolve<IActionSheetCustomDialog>());
            Mvx.IoCProvider?.RegisterSingleton<INetwork>(new ExtNetwork());
        }
    }
}
