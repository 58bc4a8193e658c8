// Stand-in for MvvmCross's Android setup and splash screen (MvvmCross.Droid.Support.V7.AppCompat): written from this repository's callers; not the real library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using MvvmCross.Base;
using MvvmCross.Core;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    /// <summary>
    /// Builds the container, the Android services, the presenter for the views of the setup's
    /// assembly, loads the [MvxPlugin] plugins of the assemblies it references, then the app.
    /// </summary>
    public abstract class MvxAndroidSetup
    {
        protected abstract Type ApplicationType { get; }

        public virtual void Initialize(Context applicationContext)
        {
            var ioc = MvxCoreSetup.InitializeIoC();
            ioc.RegisterSingleton<IMvxAndroidGlobals>(new MvxAndroidGlobals(applicationContext));
            ioc.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            var dispatcher = new MvxAndroidMainThreadDispatcher();
            MvxMainThreadDispatcher.Instance = dispatcher;
            ioc.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
            var assemblies = AppAssemblies();
            ioc.RegisterSingleton<IMvxViewPresenter>(new MvxAppCompatViewPresenter(assemblies));
            MvxPluginLoader.LoadPlugins(assemblies);
            MvxCoreSetup.InitializeApp(ApplicationType);
            InitializeLastChance();
        }

        /// <summary>The app's own registrations, after plugins and app.</summary>
        protected virtual void InitializeLastChance()
        {
        }

        /// <summary>The setup's assembly and the project assemblies it references, loaded if not yet.</summary>
        private List<Assembly> AppAssemblies()
        {
            var found = new List<Assembly>();
            var next = new Stack<Assembly>();
            next.Push(GetType().Assembly);
            while (next.Count > 0)
            {
                var assembly = next.Pop();
                if (found.Contains(assembly))
                    continue;
                found.Add(assembly);
                foreach (var name in assembly.GetReferencedAssemblies().Where(n => !IsFramework(n.Name)))
                    next.Push(Assembly.Load(name));
            }
            return found;
        }

        private static bool IsFramework(string name)
        {
            return name.StartsWith("System") || name.StartsWith("Microsoft") || name == "netstandard" || name == "mscorlib";
        }
    }

    public abstract class MvxAppCompatSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication
    {
        protected override Type ApplicationType => typeof(TApplication);
    }

    /// <summary>Shows its layout, runs the registered setup and starts the app's first view model.</summary>
    public abstract class MvxSplashScreenAppCompatActivity : AppCompatActivity
    {
        private readonly int _resourceId;
        private Type _setupType;

        protected MvxSplashScreenAppCompatActivity(int resourceId)
        {
            _resourceId = resourceId;
        }

        protected void RegisterSetupType<TSetup>() where TSetup : MvxAndroidSetup, new()
        {
            _setupType = typeof(TSetup);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(_resourceId);
            // A launch into an empty task starts the app afresh: new container, plugins, app and app start.
            if (!MvxAndroidCurrentTopActivity.Activities.Any(a => a is IMvxAndroidView))
                ((MvxAndroidSetup)Activator.CreateInstance(_setupType)).Initialize(Application.Context);
            MvxAndroidCurrentTopActivity.OnFront(this);
            Mvx.IoCProvider.Resolve<IMvxAppStart>().Start();
        }

        protected override void OnDestroy()
        {
            MvxAndroidCurrentTopActivity.OnGone(this);
            base.OnDestroy();
        }
    }
}
