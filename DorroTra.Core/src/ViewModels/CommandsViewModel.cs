/*
 * Gives view models two close commands. The first closes right away. The second asks for
 * confirmation when ModelChanged is set, then closes and passes back an empty alert message.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;

namespace DorroTra.Core.ViewModels
{

    public abstract class CommandsViewModel : TORDALORBaseViewModel
    {
        private IMvxCommand _closeCommand;
        private IMvxCommand _closeWithParamsCommand;

        protected CommandsViewModel()
        {
        }

        protected CommandsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }


        public virtual bool ModelChanged { get; set; }
        
        public double ModelHash { get; set; }
        /// <summary>
        /// The command is created on first access and the same instance is reused afterwards.
        /// </summary>
        public IMvxCommand CloseCommand => _closeCommand ?? (_closeCommand = new MvxCommand(AttemptCloseCommand));

        private void AttemptCloseCommand()
        {
            Close(this);
        }
        public IMvxCommand CloseWithParamsCommand => _closeWithParamsCommand ?? (_closeWithParamsCommand = new MvxCommand(AttemptCloseWithParamsCommand, () => true));

        private void AttemptCloseWithParamsCommand()
        {
            if (ModelChanged)
            {
                var ui = MvvmCross.Mvx.IoCProvider?.Resolve<IUserInteraction>();
                // The alert gets CloseWithParams and a no-op action, so only the first of these
                // closes the view model. Nothing is shown if the IoC provider is null.
                ui?.Alert(Resources.Strings.AreYouSureYouWantToExitWithoutSaving, CloseWithParams, null,
                    Resources.Strings.Yes, () => { return; }, Resources.Strings.Cancel);
            }
            else
            {
                CloseWithParams();
            }
        }
        private void CloseWithParams()
        {
            // Closing runs on a thread-pool task that is not awaited, so this method returns
            // before navigation completes.
            Task.Run(async () =>
            {
                await _navigationService.Close(this, new NavigationBackParams() {AlertMessage = string.Empty});
            });
        }
    }
}
