/*
 * Base for customer screens that show an empty-list label. It keeps the visible and hidden flags
 * in step, and in Prepare registers itself as the API service's listener so that an authentication
 * failure runs LogoutCommand.
 */
using MvvmCross.Navigation;
using DorroTra.Core.Models.ResponseModels;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;
using System.Linq.Expressions;

namespace DorroTra.Core.ViewModels
{
    public abstract class CustomerBaseViewModel : NavigationCommandsViewModel, IApiListener
    {
        private bool _emptyListVisible;

        public bool EmptyListLabelVisible
        {
            get => _emptyListVisible;
            set
            {
                SetProperty(ref _emptyListVisible, value);
                // EmptyListLabelHidden is computed from the same field, so it is raised by hand
                // each time the visible flag is set.
                RaisePropertyChanged(() => EmptyListLabelHidden);
            }
        }

        public bool EmptyListLabelHidden => !_emptyListVisible;

        public virtual string EmptyListLabel => Strings.NoData;

        protected CustomerBaseViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            ApiService.ApiListener = this;
        }

        /// <summary>
        /// Called through the listener registered in Prepare; the null check skips logout when no
        /// command exists.
        /// </summary>
        public void OnInvalidAuthentication()
        {
            LogoutCommand?.Execute();
        }

        public void ProcessApiError(BaseResponse response, string error)
        {
            var errorResponse = response?.Error;
        }
    }
}
