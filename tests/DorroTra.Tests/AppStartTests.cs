// The app assembly under an alias: its DorroTra.Android namespace would hide Android.* in the other tests.
extern alias app;

using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using AndroidHost;
using app::DorroTra.Android;
using app::DorroTra.Android.Adapters;
using app::DorroTra.Android.Holders;
using app::DorroTra.Android.Views;
using DorroTra.Core.Helpers;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;
using DorroTra.Core.ViewModels;
using Xunit;
using static DorroTra.Tests.AppSession;

namespace DorroTra.Tests
{
    /// <summary>The app from its launcher on the stand-in phone, against the backend stand-in.</summary>
    public class AppStartTests : IClassFixture<ApiServerFixture>, IDisposable
    {
        /// <summary>
        /// Asking for the fixture makes xUnit start the server and set the host map before the
        /// first test of this class, and Reset runs before each test because xUnit builds a new
        /// instance for each.
        /// </summary>
        public AppStartTests(ApiServerFixture server)
        {
            AppSession.Reset();
        }

        public void Dispose()
        {
            // Only the phone is reset here; the app state is cleared by the next test's
            // constructor.
            Phone.Reset();
        }

        [Fact]
        public void StartShowsLoginWhereOnlyTheRightPasswordOpensDashboardAndMenu()
        {
            Launch();
            Assert.True(Shows("edit_text_username"));
            Phone.Type("edit_text_username", "demo@example.com");
            // With only the user name filled in, the submit button is listed as disabled, and
            // Phone.Tap on a disabled view is expected to throw.
            Assert.Contains("button_login_submit \"Login\" (disabled)", Phone.Screen());
            Assert.Throws<InvalidOperationException>(() => Phone.Tap("button_login_submit"));

            Phone.Type("edit_text_password", "wrong");
            Phone.Tap("button_login_submit");
            Assert.True(Shows("message: \"Invalid e-mail or password\""));
            // Dismisses the error dialog with its positive button so the password can be retyped.
            Phone.Tap("positive");

            Phone.Type("edit_text_password", "demo1234");
            Phone.Tap("button_login_submit");
            Assert.True(Shows("TvName \"Iridium 9575 Extreme\""));
            var dashboard = Phone.Screen();
            Assert.Contains("TvStarting \"Starting from $1199.00\"", dashboard);
            // Only the prefix is checked, so any image size passes; this proves an icon was set on
            // the row.
            Assert.Contains("imageIcon (image ", dashboard);
            OpenMenu();
            // The drawer header shows the seeded customer's name, which proves the logged-in
            // profile was loaded.
            Assert.Contains("Dana Miller", Phone.Screen());
        }

        [Fact]
        public void DashboardRowReboundToAnotherItemKeepsThatItemsIcon()
        {
            Login();
            Assert.True(Shows("TvName \"Garmin inReach Mini 2\""));
            var cache = Application.Context.CacheDir.AbsolutePath;
            // The test relies on item 0's icon being cached as promo-1.png and item 1's as
            // promo-2.png: item 0 now has to be downloaded, while item 1's file is already there.
            File.Delete(Path.Combine(cache, "promo-1.png"));
            // "second" written as UTF-8 is 6 bytes, the size the final assertion looks for.
            File.WriteAllText(Path.Combine(cache, "promo-2.png"), "second");
            // Gets the dashboard fragment shown in content_frame of the top activity, so the test
            // can reach its view model and list.
            var dashboard = (DashboardFragment)((MainView)Phone.TopActivity).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            // Wraps the first visible row's view in a new holder so it can be bound by hand.
            var row = new DashboardViewHolder(dashboard.View.FindViewById<RecyclerView>(Resource.Id.recyclerViewDashboard).GetChildAt(0));
            // A separate adapter over the same view model binds the row without going through the
            // list's own adapter.
            var adapter = new DashboardAdapter(dashboard.ViewModel, Phone.TopActivity);
            // Both binds run on the UI thread one after the other, so the row is rebound to item 1
            // while item 0's download is still running.
            Phone.TopActivity.RunOnUiThread(() =>
            {
                adapter.OnBindViewHolder(row, 0);
                adapter.OnBindViewHolder(row, 1);
            });
            // Waits until item 0's late download has finished before the screen is checked.
            Assert.True(Phone.WaitFor(() => File.Exists(Path.Combine(cache, "promo-1.png"))));
            // The row still shows 6 bytes, which is item 1's file, so the late icon of item 0 did
            // not replace it.
            Assert.Contains("imageIcon (image 6 bytes)", Phone.Screen());
            // Deletes the prepared file so later tests get a real download.
            File.Delete(Path.Combine(cache, "promo-2.png"));
        }

        [Fact]
        public void RememberMeOpensDashboardAfterRestartWithoutLogin()
        {
            Login(rememberMe: true);
            Phone.Back();
            // Back on the dashboard asks whether to exit, and the positive button confirms it; a
            // null TopActivity means the app has closed.
            Phone.Tap("positive");
            Assert.Null(Phone.TopActivity);

            Launch();
            Assert.True(Shows("recyclerViewDashboard"));
            // The login form must not appear at all on relaunch, not even briefly before the
            // dashboard.
            Assert.DoesNotContain("edit_text_username", Phone.Screen());
        }

        [Fact]
        public void MenuOpensEachScreenAndLogoutReturnsToLogin()
        {
            Login();
            // Each menu item's view id is paired with the fragment type it has to show.
            var screens = new (string Item, Type Fragment)[]
            {
                ("nav_personal_info", typeof(CustomerInfoFragment)), ("nav_orders", typeof(CustomerOrdersFragment)),
                ("nav_contracts", typeof(CustomerContractsFragment)), ("nav_prepaids", typeof(CustomerPrepaidsFragment)),
                ("nav_credit_cards", typeof(CustomerCreditCardsFragment)), ("nav_shipping", typeof(CustomerShippingFragment))
            };
            foreach (var (item, fragment) in screens)
            {
                OpenMenu();
                Phone.Tap(item);
                // Waits until the top activity's fragment manager holds a fragment of exactly that
                // type; the item id is the failure message.
                Assert.True(Phone.WaitFor(() => ((FragmentActivity)Phone.TopActivity).SupportFragmentManager.Fragments.Any(f => f.GetType() == fragment)), item);
            }

            OpenMenu();
            Phone.Tap("nav_logout");
            Assert.True(Shows("edit_text_username"));
            // Assert.Empty needs an empty string here; a null token would throw instead of
            // passing.
            Assert.Empty(Settings.Token);
        }

        [Fact]
        public void TokenTheServerNoLongerKnowsLogsOut()
        {
            // A token unknown to the server, together with remember-me, would otherwise skip the
            // login screen.
            Settings.Token = "token-of-an-earlier-server";
            Settings.RememberMe = true;
            Launch();
            Assert.True(Shows("edit_text_username"));
            // On launch the app must reject the token, show the login form and clear the stored
            // token.
            Assert.Empty(Settings.Token);
        }

        [Fact]
        public void BackClosesDrawerThenAsksToExit()
        {
            Login();
            OpenMenu();
            Phone.Back();
            // The first Back only closes the drawer, so its marker leaves the screen dump while
            // the app keeps running.
            Assert.DoesNotContain("[drawer]", Phone.Screen());
            Phone.Back();
            // The second Back asks for exit confirmation with the app's own resource text.
            Assert.True(Shows(Strings.AreYouSureYouWantToExit));
            Phone.Tap("positive");
            Assert.Null(Phone.TopActivity);
        }
    }
}
