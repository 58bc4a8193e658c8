// Stand-in for MvvmCross (core): plugins and the core part of the platform setup. Written from this repository's callers; not the real library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Plugin;
using MvvmCross.ViewModels;

namespace MvvmCross.Plugin
{
    public interface IMvxPlugin
    {
        void Load();
    }

    /// <summary>Marks a plugin class to load at setup; not inherited by subclasses.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class MvxPluginAttribute : Attribute
    {
    }

    public static class MvxPluginLoader
    {
        /// <summary>Builds each concrete [MvxPlugin] IMvxPlugin class of the assemblies through the container and calls Load.</summary>
        public static IList<IMvxPlugin> LoadPlugins(IEnumerable<Assembly> assemblies)
        {
            var plugins = assemblies.Distinct()
                .SelectMany(a => a.GetTypes())
                .Where(t => !t.IsAbstract && typeof(IMvxPlugin).IsAssignableFrom(t)
                    && t.GetCustomAttribute<MvxPluginAttribute>(false) != null)
                .Select(t => (IMvxPlugin)Mvx.IoCProvider.IoCConstruct(t))
                .ToList();
            foreach (var plugin in plugins)
                plugin.Load();
            return plugins;
        }
    }
}

namespace MvvmCross.Core
{
    /// <summary>
    /// The core steps of a platform setup, in this order: InitializeIoC, then the platform's own
    /// registrations (views presenter, main-thread dispatcher, ...), MvxPluginLoader.LoadPlugins,
    /// InitializeApp; then resolve IMvxAppStart and Start it.
    /// </summary>
    public static class MvxCoreSetup
    {
        /// <summary>A new container holding a log provider and the navigation service.</summary>
        public static IMvxIoCProvider InitializeIoC()
        {
            var ioc = MvxIoCProvider.Initialize();
            ioc.RegisterSingleton<IMvxLogProvider>(new MvxLogProvider());
            ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            return ioc;
        }

        /// <summary>Builds the app through the container, registers it as IMvxApplication and runs its Initialize.</summary>
        public static IMvxApplication InitializeApp(Type applicationType)
        {
            var app = (IMvxApplication)Mvx.IoCProvider.IoCConstruct(applicationType);
            Mvx.IoCProvider.RegisterSingleton(app);
            app.Initialize();
            return app;
        }
    }
}
