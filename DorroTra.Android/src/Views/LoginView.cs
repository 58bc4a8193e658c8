/*
 * Login screen shown in the main content frame without being added to the back stack. It keeps
 * Settings.RememberMe in step with a remember-me switch. The flag is reset to false each time the
 * view is created. The switch's change handler is attached in OnResume and detached in OnPause, so
 * only toggles made while the screen is active are written.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using DorroTra.Core.Helpers;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Views
{
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.content_frame,
        false,
        AddToBackStack = false)]
    [global::Android.Runtime.Register("DorroTra.Android.views.LoginView")]
    public class LoginView : BaseFragment<LoginViewModel>
    {
        private SwitchCompat _switchRememberMe;
        protected override int FragmentId => Resource.Layout.fragment_login;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Any earlier remember-me choice is cleared here, so the flag is true only if the
            // switch is turned on during this display.
            Settings.RememberMe = false;
            // A missing view or switch leaves _switchRememberMe null, and the resume and pause
            // hooks then do nothing.
            _switchRememberMe = view?.FindViewById<SwitchCompat>(Resource.Id.switchRememberMe);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            if (_switchRememberMe != null)
            {
                _switchRememberMe.CheckedChange += SwitchRememberMeOnCheckedChange;
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            if (_switchRememberMe != null)
            {
				_switchRememberMe.CheckedChange -= SwitchRememberMeOnCheckedChange;
            }
        }

        private void SwitchRememberMeOnCheckedChange(object sender, global::Android.Widget.CompoundButton.CheckedChangeEventArgs args)
        {
            // Null event args count as unchecked.
            Settings.RememberMe = args?.IsChecked ?? false;
        }
    }
}
