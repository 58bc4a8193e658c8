/*
 * Registers AppStart as the custom start that picks the first screen.
 */
using MvvmCross.ViewModels;

namespace DorroTra.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            RegisterCustomAppStart<AppStart>();
        }
    }
}
