/*
 * Manages one app-wide theme manager. Initialize creates it, and Apply forwards views and style
 * names to a platform object resolved from the IoC container. SetThemeFromBundle loads a JSON
 * style dictionary from an embedded resource and hands it, wrapped in a Theme, to that same
 * platform object. The current theme is held by the platform object, not here.
 */
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Exceptions;
using MvvmCrossLib.Helper.Logs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace MvvmCrossLib.Theme
{
    public class ThemeManager : MvxSingleton<IThemeManager>, IThemeManager
    {
        /// <summary>
        /// Resolved once, as the instance is built. If Mvx.IoCProvider is null, the ?. leaves this
        /// null, so the IoC container must exist before Initialize.
        /// </summary>
        private IThemeManagerPlatform _managerPlatform = Mvx.IoCProvider?.Resolve<IThemeManagerPlatform>();

        private static readonly object SyncRoot = new object();

        private Theme Current => _managerPlatform.Current;

        /// <summary>
        /// Call this once before creating the UI
        /// </summary>
        /// <returns></returns>
        public static IThemeManager Initialize()
        {
            // Instance comes from MvxSingleton; a second Initialize throws an MvxException instead
            // of building another manager.
            if (Instance != null)
            {
                throw new MvxException("You should only initialize ThemeManager once");
            }

            return new ThemeManager();
        }

        public ThemeManager()
        {

        }

        public IThemeManager Apply<TKey>(TKey view, string typeViewName, string controlName, string typeControl) where TKey : class
        {
            _managerPlatform.Apply(view, typeViewName, controlName, typeControl);
            // Returns the manager itself so Apply calls can be chained.
            return this;
        }

        public IThemeManager Apply<TKey>(TKey view, string styleName = "") where TKey : class
        {
            _managerPlatform.Apply(view, styleName);
            return this;
        }

        public bool SetThemeFromBundle(Type appType, string fileName)
        {
            var isSetThemeSuccessfully = true;
            try
            {
                Assembly bundleAssembly = appType.GetTypeInfo().Assembly;
                bundleAssembly.GetManifestResourceNames();
                string json;
                // fileName must be the full manifest resource name. A missing one makes
                // GetManifestResourceStream return null and the StreamReader constructor throw, so
                // the method returns false.
                using (StreamReader reader = new StreamReader(bundleAssembly.GetManifestResourceStream(fileName)))
                {
                    json = reader.ReadToEnd();
                }

                var result = new Theme(JsonConvert.DeserializeObject<Dictionary<string, Style>>(json));
                _managerPlatform.SetTheme(result);
            }
            catch (Exception e)
            {
                // A failure in reading, parsing or handing over the theme is logged and reported
                // only through the false return.
                Logs.LogEx(e, "ThemeManager SetThemeFromBundle is failed");
                isSetThemeSuccessfully = false;
            }

            return isSetThemeSuccessfully;
        }
    }
}
