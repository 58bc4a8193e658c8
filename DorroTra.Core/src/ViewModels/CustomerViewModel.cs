/*
 * Backs the account screen, which shows the customer, changes the password and edits the
 * usage-limit notification. The customer and the notification are taken from copies cached on
 * ApiService when present; otherwise they are fetched in the background and stored back on
 * ApiService for other screens. The password fields and the notification each re-announce their
 * submit command when they change, and each command's can-execute check writes the validator's
 * message into ErrorMessage. Submissions run off the calling thread, toggle loading around the
 * request and report the outcome through alerts or ErrorMessage.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;

namespace DorroTra.Core.ViewModels
{
    public class CustomerViewModel : CustomerBaseViewModel
    {
        Customer _customer;
        public Customer Customer
        {
            get => _customer;
            set => SetProperty(ref _customer, value);
        }

        public override string ViewTitle => Strings.AccountTitle;
        /// <summary>
        /// Plain auto-property that raises no notification of its own, so
        /// ChangePasswordActivateBtnAction raises it by hand; it starts true.
        /// </summary>
        public bool ChangePasswordViewHidden { get; set; } = true;

        public CustomerViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public async override Task Initialize()
        {
            // While loading, no fetch is started and only the base initialisation runs.
            if(IsLoading)
            {
                await base.Initialize();
                return;
            }

            if(ApiService.Customer != null)
            {
                Customer = ApiService.Customer;
            }
            else
            {
                // Not awaited, so base.Initialize runs before the customer arrives, and the view
                // picks up Customer through its change notification.
                Task.Run(async () =>
                {
                    SetLoadingDelayed(true);
                    Customer customer =  await ApiService.GetObject<Customer>("https://shop.example/rest_v1/customerDevice/getCustomer");
                    // A null result keeps any earlier Customer, and the cache is then set to
                    // whatever Customer holds, which can still be null.
                    if (customer != null) Customer = customer;
                    SetLoadingDelayed(false);
                    ApiService.Customer = Customer;
                });
            }

            await base.Initialize();
        }

        #region Change Password
        string _oldPassword;
        public string OldPassword
        {
            get => _oldPassword;
            set
            {
                // Each password setter also re-announces SubmitCommand and ErrorMessage, so the
                // button state and the message follow every edit.
                SetProperty(ref _oldPassword, value);
                RaisePropertyChanged(() => SubmitCommand);
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        string _password;
        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value);
                RaisePropertyChanged(() => SubmitCommand);
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        string _repeatedPassword;
        public string RepeatedPassword
        {
            get => _repeatedPassword;
            set
            {
                SetProperty(ref _repeatedPassword, value);
                RaisePropertyChanged(() => SubmitCommand);
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        IMvxCommand _submitCommand;
        public virtual IMvxCommand SubmitCommand => _submitCommand ?? (_submitCommand = new MvxCommand(
               AttemptAction, CanExecuteAction));

        void AttemptAction()
        {
            Task.Run(async () =>
            {
                SetLoadingDelayed(true);
                // Only the old and new passwords are sent; RepeatedPassword takes part only in
                // validation.
                BaseResponse<bool> response = await ApiService.CustomerChangePassword(OldPassword, Password);
                SetLoadingDelayed(false);

                if (response?.Success == true)
                {
                    // Clearing goes through the setters, which re-announce the command and
                    // message, and ErrorMessage is blanked after a 250 ms wait so that a message
                    // set by validating the now empty fields does not remain.
                    OldPassword = string.Empty;
                    Password = string.Empty;
                    RepeatedPassword = string.Empty;
                    // Flips the form's visibility the same way the toggle button does.
                    ChangePasswordActivateBtnAction();

                    Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.NewPasswordSubmitted);

                    await Task.Delay(250);
                    ErrorMessage = string.Empty;
                }
                else if (response?.Error != null)
                {
                    // A server error is shown for 2.5 seconds and then cleared, while a null
                    // response or one without an Error shows nothing.
                    ErrorMessage = response.Error.Message;
                    await Task.Delay(2500);
                    ErrorMessage = string.Empty;
                }
            });
        }

        bool CanExecuteAction()
        {
            // As the can-execute check, it writes the validator's message into ErrorMessage
            // whenever the command state is queried, and only an empty or null message enables the
            // command.
            ErrorMessage = AccountValidator.Validate(OldPassword, Password, RepeatedPassword);
            return string.IsNullOrEmpty(ErrorMessage);
        }
        #endregion

        #region Change Password Button
        IMvxCommand _changePasswordActivateBtnCommand;
        public virtual IMvxCommand ChangePasswordActivateBtnCommand => _changePasswordActivateBtnCommand ?? 
            (_changePasswordActivateBtnCommand = new MvxCommand(ChangePasswordActivateBtnAction));

        void ChangePasswordActivateBtnAction()
        {
            ChangePasswordViewHidden = !ChangePasswordViewHidden;
            RaisePropertyChanged(() => ChangePasswordViewHidden);
        }
        #endregion

        #region UsageLimit
        UsageLimitNotification _notification;
        public UsageLimitNotification Notification
        {
            get => _notification;
            set => SetProperty(ref _notification, value);
        }

        IMvxCommand _submitNotificationCommand;
        public IMvxCommand SubmitNotificationCommand => _submitNotificationCommand ?? (_submitNotificationCommand = new MvxCommand(
                  AttemptSubmitNotificationAction, CanExecuteSubmitNotificationAction));

        bool CanExecuteSubmitNotificationAction()
        {
            ErrorMessage = NotificationValidator.Validate(Notification);
            return string.IsNullOrEmpty(ErrorMessage);
        }

        void AttemptSubmitNotificationAction()
        {
            Task.Run(async () =>
            {
                SetLoadingDelayed(true);
                bool result = await ApiService.UsageLimitNotificationUpdate(Notification);
                SetLoadingDelayed(false);
                // Only a true result gives feedback; false shows nothing.
                if (result)
                    Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.UsageNotificationUpdated);
            });
        }

        public void InitializeNotification()
        {
            // Skipped entirely while loading; validation runs right after the handler is attached,
            // so ErrorMessage reflects the loaded values at once.
            if (IsLoading)
                return;

            if (ApiService.Notification != null)
            {
                Notification = ApiService.Notification;
                Notification.PropertyChanged += Notification_PropertyChanged;
                CanExecuteSubmitNotificationAction();
            }
            else
            {
                Task.Run(async () =>
                {
                    SetLoadingDelayed(true);
                    UsageLimitNotification notification = await ApiService.GetObject<UsageLimitNotification>("https://shop.example/rest_v1/customerDevice/getUsageLimitNotification");
                    // As with the customer, a null fetch keeps the earlier value, and the cache
                    // receives whatever Notification then holds.
                    if (notification != null) Notification = notification;
                    SetLoadingDelayed(false);
                    ApiService.Notification = Notification;

                    // If the fetch failed and nothing was loaded before, Notification is null here
                    // and there is nothing to watch or validate.
                    if (Notification == null)
                        return;

                    Notification.PropertyChanged += Notification_PropertyChanged;
                    CanExecuteSubmitNotificationAction();
                });
            }
        }

        /// <summary>
        /// The notification is cached on the service and outlives this screen, so the screen's
        /// handler leaves it with the screen.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (Notification != null)
                Notification.PropertyChanged -= Notification_PropertyChanged;
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Any change to the notification re-announces the submit command, so bound views re-read
        /// its enabled state.
        /// </summary>
        void Notification_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => SubmitNotificationCommand);
        }
        #endregion
    }
}
