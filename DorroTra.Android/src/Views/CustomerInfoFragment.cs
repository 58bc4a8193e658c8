/*
 * Shows customer details as two tabs, personal info and notification, each a button that shows its
 * ScrollView and hides the other, plus a logout button. OnCreateView looks up the views and hands
 * the last tapped tab's button to ViewHelper.TouchView, starting with personal info. Click
 * handlers are attached in OnResume and removed in OnPause. Notification data is initialized on
 * the view model only when its tab is opened and none exists. Logout clears the fragment back
 * stack before running the view model's logout command.
 */
namespace DorroTra.Android.Views
{
    using System;
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Support.V4.App;
    using global::Android.Support.V7.Widget;
    using global::Android.Views;
    using global::Android.Widget;
    using Core.ViewModels;
    using Helpers;
    using MvvmCross.Platforms.Android.Presenters.Attributes;

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = true)]
    [Register("DorroTra.Android.views.CustomerInfoFragment")]
    public class CustomerInfoFragment : BaseFragment<CustomerViewModel>
    {
        /// <summary>
        /// Starts at PersonalInfo, so the first view opens on that tab; nothing resets it, so a
        /// recreated view replays the last tapped tab.
        /// </summary>
        private TordalorButton _buttonClicked = TordalorButton.PersonalInfo;

        private Button _buttonPersonalInfo;
        private Button _buttonNotification;
        private ScrollView _containerPersonalInfo;
        private ScrollView _containerNotification;
        private AppCompatImageButton _buttonLogout;

        protected override int FragmentId => Resource.Layout.fragment_customer_info;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            _buttonPersonalInfo = view?.FindViewById<Button>(Resource.Id.button_personal_info);
            _containerPersonalInfo = view?.FindViewById<ScrollView>(Resource.Id.container_personal_info);

            _buttonNotification = view?.FindViewById<Button>(Resource.Id.button_notification);
            _buttonLogout = view?.FindViewById<AppCompatImageButton>(Resource.Id.button_logout);
            _containerNotification = view?.FindViewById<ScrollView>(Resource.Id.container_customer_notification);

            // Only PersonalInfo and Notification act here; any other value leaves both containers
            // as laid out.
            switch (_buttonClicked)
            {
                case TordalorButton.PersonalInfo:
                    ViewHelper.TouchView(_buttonPersonalInfo);
                    break;
                case TordalorButton.Notification:
                    ViewHelper.TouchView(_buttonNotification);
                    break;
            }

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Attached here and removed in OnPause, so taps are handled only while the fragment is
            // resumed.
            ViewHelper.SetClickEvent(_buttonPersonalInfo, ButtonPersonalInfoOnClick);
            ViewHelper.SetClickEvent(_buttonNotification, ButtonNotificationOnClick);
            ViewHelper.SetClickEvent(_buttonLogout, ButtonLogoutOnClick);
        }

        public override void OnPause()
        {
            ViewHelper.UnsetClickEvent(_buttonPersonalInfo, ButtonPersonalInfoOnClick);
            ViewHelper.UnsetClickEvent(_buttonNotification, ButtonNotificationOnClick);
            ViewHelper.UnsetClickEvent(_buttonLogout, ButtonLogoutOnClick);

            base.OnPause();
        }

        private void ButtonLogoutOnClick(object sender, EventArgs e)
        {
            // A null name with the inclusive flag pops every back stack entry, so those fragments
            // are removed before the logout command runs.
            Activity?.SupportFragmentManager?.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            ViewModel?.LogoutCommand?.Execute();
        }

        private void ButtonPersonalInfoOnClick(object sender, EventArgs e)
        {
            _buttonClicked = TordalorButton.PersonalInfo;
            ViewHelper.SetVisibility(_containerPersonalInfo, ViewStates.Visible);
            _buttonPersonalInfo?.SetBackgroundResource(Resource.Drawable.button_frame_highlighted);

            // Invisible rather than Gone, so the hidden container keeps its layout space.
            ViewHelper.SetVisibility(_containerNotification, ViewStates.Invisible);
            _buttonNotification?.SetBackgroundResource(Resource.Drawable.button_frame_normal);
        }

        private void ButtonNotificationOnClick(object sender, EventArgs e)
        {
            _buttonClicked = TordalorButton.Notification;
            ViewHelper.SetVisibility(_containerPersonalInfo, ViewStates.Invisible);
            _buttonPersonalInfo?.SetBackgroundResource(Resource.Drawable.button_frame_normal);

            ViewHelper.SetVisibility(_containerNotification, ViewStates.Visible);
            _buttonNotification?.SetBackgroundResource(Resource.Drawable.button_frame_highlighted);

            // Notification data is set up on the first opening of this tab while the view model
            // has none; later taps only switch containers.
            if (ViewModel?.Notification == null)
                ViewModel?.InitializeNotification();
        }
    }
}
