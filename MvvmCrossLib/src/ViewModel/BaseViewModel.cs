/*
 * Base for the library's view models on top of MvvmCross navigation. It resolves a log provider
 * and dialogs from the IoC container, wraps the navigation service in ShowViewModel and Close
 * helpers, and builds alert dialogs from AlertOptionItem. The view lifecycle drives the event
 * hooks: each appearance calls OnShowView, which may check the network and calls SubscribeEvents
 * once. ViewDestroy calls UnSubscribeEvents and clears the flag, so the next appearance subscribes
 * again. The generic subclasses add the Prepare hook for a navigation parameter and the completion
 * source used to return a result.
 */
using MvvmCross;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Model.UI;
using MvvmCrossLib.Net.Network;
using MvvmCrossLib.UI;
using System;
using System.Threading.Tasks;

namespace MvvmCrossLib.ViewModel
{
    public class BaseViewModel : MvxNavigationViewModel
    {
        protected readonly IMvxNavigationService _navigationService;

        public IMvxNavigationService Navigation => _navigationService;

        protected bool IsCheckNetworkConnection = false;   

        /// <summary>
        /// Mvx.IoCProvider is used here without a null check, so the container must exist before
        /// any view model is built.
        /// </summary>
        public BaseViewModel(IMvxNavigationService navigationService) : base(Mvx.IoCProvider.Resolve<IMvxLogProvider>(), navigationService)
        {
            _navigationService = navigationService;

        }

        private bool _isLoading;
        /// <summary>
        /// Raises a change on every set, even when the value is unchanged.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public override async Task Initialize()
        {
            await base.Initialize();
        }

        #region Alert(Plugin Dialog)
        /// <summary>
        /// Show Alert with "OK" Button
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public void ShowAlert(string title, string message)
        {
            // Only CancelButtonTitle is set, to "OK", and no click handler is attached.
            AlertOptionItem item = new AlertOptionItem();
            item.Title = title;
            item.Message = message;
            item.CancelButtonTitle = "OK";
            IActionSheetDialog dialog = Mvx.IoCProvider?.Resolve<IActionSheetDialog>();
            dialog.Item = item;
            dialog.Show();
        }


        /// <summary>
        /// Show alert with "OK" button and action event
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="cancelAction"></param>
        public void ShowAlert(string title, string message, AlertOptionItem.ClickAction cancelAction)
        {
            AlertOptionItem options = new AlertOptionItem();
            options.Title = title;
            options.Message = message;
            options.CancelButtonTitle = "OK";
            // A null action leaves OnCancelClick untouched.
            if (cancelAction != null)
            {
                options.OnCancelClick += cancelAction;
            }
            IActionSheetDialog dialog = Mvx.IoCProvider?.Resolve<IActionSheetDialog>();
            dialog.Item = options;
            dialog.Show();
        }

        /// <summary>
        /// Show alert with many button
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="acceptButtonTitle"></param>
        /// <param name="cancelButtonTitle"></param>
        /// <param name="acceptAction"></param>
        /// <param name="cancelAction"></param>
        public void ShowAlert(string title, string message, string acceptButtonTitle, string cancelButtonTitle,
           AlertOptionItem.ClickAction acceptAction, AlertOptionItem.ClickAction cancelAction)
        {
            // A fresh item is built for each call, so the handlers attached below belong to this
            // dialog only.
            AlertOptionItem item = new AlertOptionItem()
            {
                Title = title,
                Message = message,
                AcceptButtonTitle = acceptButtonTitle,
                CancelButtonTitle = cancelButtonTitle
            };
            if (acceptButtonTitle != null)
            {
                item.OnAcceptClick += acceptAction;
            }

            if (cancelAction != null)
            {
                item.OnCancelClick += cancelAction;
            }
            IActionSheetDialog dialog = Mvx.IoCProvider?.Resolve<IActionSheetDialog>();
            dialog.Item = item;
            dialog.Show();
        }

        #endregion

        /// <summary>
        /// Show menu
        /// </summary>
        public virtual void ShowMenu()
        {

        }


        /// <summary>
        /// On view appering
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // Runs each time the view appears; SubscribeEvents runs once until the view is destroyed.
            OnShowView();
        }

        /// <summary>
        /// True from the first OnShowView until ViewDestroy. It keeps SubscribeEvents from adding
        /// handlers again on later appearances.
        /// </summary>
        private bool _isSubscribed;

        /// <summary>
        /// Appearing, disappearing and appearing again gives two network checks but one
        /// SubscribeEvents call. An override that skips base skips both.
        /// </summary>
        public virtual void OnShowView()
        {
            if (IsCheckNetworkConnection)
            {
                CheckInternetConnection();
            }
            if (!_isSubscribed)
            {
                _isSubscribed = true;
                SubscribeEvents();
            }
        }

        /// <summary>
        /// NOTE: you should follow: if inheritating viewmodel should be called set IsCheckNetworkConnection = true
        /// </summary>
        protected void CheckInternetConnection()
        {
            //For checking network
            if (!Mvx.IoCProvider.Resolve<INetwork>().IsConnected)
            {
                // Runs on every appearance while the device reports no connection, so each
                // appearance shows a new alert.
                ShowAlertWrongConnect();
            }
        }

        /// <summary>
        /// Sets AcceptButtonTitle, unlike ShowAlert, which sets CancelButtonTitle, and attaches no
        /// handler.
        /// </summary>
        private void ShowAlertWrongConnect()
        {
            AlertOptionItem item = new AlertOptionItem();
            item.Title = "";
            item.Message = "Internet connection is not available. Please check your connect";
            item.AcceptButtonTitle = "OK";
            IActionSheetDialog dialog = Mvx.IoCProvider.Resolve<IActionSheetDialog>();
            dialog.Item = item;
            dialog.Show();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            // Runs the OnDisapperingView hook after the base class has handled the disappearance.
            OnDisapperingView();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Unsubscribing and clearing the flag before the base call means a view model shown
            // again later subscribes afresh.
            UnSubscribeEvents();
            _isSubscribed = false;
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// On view going to disappear
        /// </summary>
        public virtual void OnDisapperingView()
        {

        }

        /// <summary>
        /// To handling event
        /// </summary>
        protected virtual void SubscribeEvents()
        {

        }

        /// <summary>
        /// to Unsubscribe event
        /// </summary>
        protected virtual void UnSubscribeEvents()
        {

        }

        /// <summary>
        /// Show view model with param and without namespace(inheritance)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="Tparam"></typeparam>
        /// <param name="param"></param>
        public async void ShowViewModel<T, TParam>(TParam param) where T : IMvxViewModel<TParam> where TParam : class
        {
            // As async void, this gives the caller no task, so the navigation cannot be awaited
            // and its result is not seen.
            await _navigationService.Navigate<T, TParam>(param);
        }

        /// <summary>
        /// Show viewmodel without param
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public async void ShowViewModel<T>() where T : MvxViewModel
        {
            await _navigationService.Navigate<T>();
        }

        /// <summary>
        /// Close this view model
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        public async void Close<T>(T model) where T : IMvxViewModel
        {
            // Also async void: the close is started, but the caller cannot await it.
            await _navigationService.Close(model);
        }

        /// <summary>
        /// close this viewmodel
        /// </summary>
        public virtual void Close()
        {
            // Passes this view model, so the navigation service closes this one.
            Close(this);
        }
    }

    /// <summary>
    /// Prepare receives the navigation parameter, and MvvmCross calls it before Initialize.
    /// </summary>
    public abstract class BaseViewModel<TParameter> : BaseViewModel, IMvxViewModel<TParameter>
        where TParameter : class
    {
        public BaseViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {

        }

        public virtual void Prepare(TParameter parameter)
        {

        }
    }

    public abstract class BaseViewModel<TParameter, TReturn> : BaseViewModel<TParameter>, IMvxViewModel<TParameter, TReturn>
        where TParameter : class
        where TReturn : class
    {       
        public BaseViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
        /// <summary>
        /// Required by IMvxViewModel&lt;TParameter, TReturn&gt;; the navigation service uses it to
        /// deliver the TReturn result to the caller that navigated here.
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }
    }
}
