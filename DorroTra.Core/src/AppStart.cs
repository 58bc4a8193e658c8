/*
 * Starts the app by navigating to MainViewModel. It keeps its own copy of the navigation service,
 * which is also passed to the base class, so that the override can use it.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DorroTra.Core.ViewModels;

namespace DorroTra.Core
{
    public class AppStart : MvxAppStart
    {
        private readonly IMvxNavigationService _mvxNavigationService;
        public AppStart(IMvxApplication app, IMvxNavigationService mvxNavigationService)
            : base(app, mvxNavigationService)
        {
            _mvxNavigationService = mvxNavigationService;
        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            return _mvxNavigationService?.Navigate<MainViewModel>();
        }
    }
}
