/*
 * Shared steps for the UI tests. Reset clears the phone and the app's persisted state before a
 * test. Login launches the app, fills the login form by view id and waits for the dashboard list.
 * Open chains Login, OpenMenu and one menu tap, asserting at each step that the expected text is
 * on screen.
 */
extern alias app;

using AndroidHost;
using app::DorroTra.Android;
using DorroTra.Core.Helpers;
using DorroTra.Core.Services;
using DorroTra.Core.ViewModels;
using Xunit;

namespace DorroTra.Tests
{
    /// <summary>What the app tests share: a fresh phone and app state, the launch, the seed login and the drawer menu.</summary>
    internal static class AppSession
    {
        public static void Reset()
        {
            Phone.Reset();
            // Reset is synchronous and is called from test constructors, so the logout task is
            // waited on.
            InstanceApiService.Instance.Logout().Wait();
            Settings.RememberMe = false;
            // CurrentTab is static, so without this line the tab chosen in one test would carry
            // into the next.
            NavigationCommandsViewModel.CurrentTab = NavTab.Blank;
        }

        public static void Launch() => Phone.Launch(typeof(Setup).Assembly);

        public static bool Shows(string text) => Phone.WaitForText(text);

        public static void Login(bool rememberMe = false)
        {
            Launch();
            // The login form must be on screen before typing; otherwise the test fails here rather
            // than in Type.
            Assert.True(Shows("edit_text_username"));
            Phone.Type("edit_text_username", "demo@example.com");
            Phone.Type("edit_text_password", "demo1234");
            if (rememberMe)
                Phone.Tap("switchRememberMe");
            Phone.Tap("button_login_submit");
            // The dashboard list showing up is the sign that the login succeeded.
            Assert.True(Shows("recyclerViewDashboard"));
        }

        public static void OpenMenu()
        {
            Phone.Tap("toolbar");
            // The logout item is visible only once the drawer is open, so this waits for the
            // drawer.
            Assert.True(Shows("nav_logout"));
        }

        /// <summary>Logs in and opens a screen from the menu.</summary>
        public static void Open(string menuItem, string shown)
        {
            Login();
            OpenMenu();
            Phone.Tap(menuItem);
            // The expected text is also the assertion message, so a failure names the screen that
            // did not appear.
            Assert.True(Shows(shown), shown);
        }
    }
}
