/*
 * Drives the app's screens on the Android host against a backend run by ApiServerFixture. Each
 * test starts from AppSession.Reset and opens a drawer item with Open and a text to wait for. It
 * then taps, types and scrolls through Phone and checks Phone.Screen, a text dump whose lines hold
 * a view id or type with its quoted text. An id with a suffix such as #0 or #1 picks a row by
 * index. Phone is reset after every test, and documents are checked through the [opened] line that
 * a chooser intent leaves on the screen.
 */
extern alias app;

using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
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
    /// <summary>The app's screens, each reached from the drawer menu on the stand-in phone against the backend stand-in.</summary>
    public class ScreensTests : IClassFixture<ApiServerFixture>, IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the session is reset before each one. The
        /// fixture argument only makes the class share one backend server.
        /// </summary>
        public ScreensTests(ApiServerFixture server)
        {
            AppSession.Reset();
        }

        public void Dispose() => Phone.Reset();

        private static string Opened(string file) => $"[opened] android.intent.action.CHOOSER content://{Application.Context.PackageName}.provider/{file}";

        [Fact]
        public void AccountShowsCustomerAndLogoutReturnsToLogin()
        {
            Open("nav_personal_info", "value_name \"Dana Miller\"");
            var screen = Phone.Screen();
            Assert.Contains("value_company \"Miller Expeditions LLC\"", screen);
            Assert.Contains("value_email2 \"dana.miller@example.org\"", screen);
            Assert.Contains("value_phone \"(415)-555-0123\"", screen);
            Assert.Contains("value_industry \"Travel & Expeditions\"", screen);

            Phone.Tap("button_logout");
            // Logout goes back to the login form and clears the saved token.
            Assert.True(Shows("edit_text_username"));
            Assert.Empty(Settings.Token);
        }

        [Fact]
        public void ChangePasswordShowsValidatorAndServerMessagesThenSaves()
        {
            Open("nav_personal_info", "button_change_password");
            Assert.DoesNotContain("edit_text_old_password", Phone.Screen());
            Phone.Tap("button_change_password");
            Phone.Type("edit_text_old_password", "wrong");
            Phone.Type("edit_text_new_password", "demo1234");
            Assert.Contains("text_view_error \"Passwords do not match\"", Phone.Screen());
            // Tap throws InvalidOperationException while the form is invalid, here because the
            // repeat field is still empty.
            Assert.Throws<InvalidOperationException>(() => Phone.Tap("button_password_submit"));

            Phone.Type("edit_text_new_password_repeat", "demo1234");
            Phone.Tap("button_password_submit");
            // The new passwords now match, so the request reaches the server, which rejects the
            // wrong current password.
            Assert.True(Shows("text_view_error \"Current password is incorrect\""));

            Phone.Type("edit_text_old_password", "demo1234");
            Phone.Tap("button_password_submit");
            Assert.True(Shows(Strings.NewPasswordSubmitted));
            Phone.Tap("positive");
            // Confirming the success alert closes the password form.
            Assert.DoesNotContain("edit_text_old_password", Phone.Screen());
        }

        [Fact]
        public async Task NotificationSettingsAreValidatedAndSubmitted()
        {
            Open("nav_personal_info", "button_notification");
            Phone.Tap("button_notification");
            Assert.True(Shows("edit_text_email \"demo@example.com\""));
            // The notification form replaces the account details.
            Assert.DoesNotContain("value_name", Phone.Screen());

            Phone.Type("et_rent_percentage_alarm", "150");
            // 150 is over the limit of 100, so the error shows and submit is refused.
            Assert.Contains("text_view_notification_error \"Rent percentage alarm must be less or equal to 100\"", Phone.Screen());
            Assert.Throws<InvalidOperationException>(() => Phone.Tap("button_notification_submit"));

            Phone.Type("et_rent_percentage_alarm", "50");
            Phone.Tap("check_rent");
            Phone.Tap("button_notification_submit");
            Assert.True(Shows(Strings.UsageNotificationUpdated));
            // Reads the settings back from the backend to confirm what was submitted.
            var saved = await InstanceApiService.Instance.GetObject<DorroTra.Core.Models.UsageLimitNotification>(
                "https://shop.example/rest_v1/customerDevice/getUsageLimitNotification");
            Assert.Equal(50, saved.RentPercentLimitAlarm);
            Assert.True(saved.UsageLimitNotificationRent);
        }

        [Fact]
        public void ContractsListContractsWithTheirUsage()
        {
            Open("nav_contracts", "value_name \"Iridium 100 minutes monthly\"");
            var screen = Phone.Screen();
            Assert.Contains("value_device \"Iridium 9575 Extreme\"", screen);
            Assert.Contains("value_total \"$96.40\"", screen);
            Assert.Contains("value_name \"inReach Safety\"", screen);

            Phone.Tap("button_contract_usage#0");
            // The usage screen is titled with the contract's name.
            Assert.True(Shows("toolbar_title \"Usage for Iridium 100 minutes monthly\""));
        }

        [Fact]
        public void InvoicesTabListsInvoicesWithFileAndUsageButtons()
        {
            Open("nav_contracts", "buttonInvoices");
            Phone.Tap("buttonInvoices");
            Assert.True(Shows("value_total \"$216.40\""));
            var screen = Phone.Screen();
            Assert.Contains("value_for_month \"Nov 2026\"", screen);
            Assert.Contains("value_paid \"Open\"", screen);
            Phone.Tap("Line Usage");
            Assert.True(Shows(Opened("invoice-61-usage.pdf")));

            Phone.Tap("button_contract_invoice_usage#0");
            Assert.True(Shows("toolbar_title \"Detailed line usage for contract #51\""));
        }

        [Fact]
        public void ReloadOnInvoicesTabFetchesTheInvoices()
        {
            Open("nav_contracts", "buttonInvoices");
            Phone.Tap("buttonInvoices");
            Assert.True(Shows("value_total \"$216.40\""));
            // References taken before the reload tell a replaced list from the same instance:
            // Invoices must change, while ContractList stays the same object.
            var fragment = (CustomerContractsFragment)((MainView)Phone.TopActivity).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            var invoices = fragment.ViewModel.Invoices;
            var contracts = fragment.ViewModel.ContractList;
            Phone.Tap("refresher");
            Assert.True(Phone.WaitFor(() => fragment.ViewModel.Invoices != invoices));
            Assert.Same(contracts, fragment.ViewModel.ContractList);
        }

        [Fact]
        public void UsageShowsPeriodsAndLoadsMoreRowsAsTheListIsScrolled()
        {
            Open("nav_contracts", "button_contract_usage");
            Phone.Tap("button_contract_usage#0");
            Assert.True(Shows("value_contract_usage_sub_total \"$1188.00\""));
            var screen = Phone.Screen();
            Assert.Contains("TextView \"$1237.50\"", screen);
            Assert.Contains("value_contract_usage_called_number \"+1 415 555 1000\"", screen);

            // The first page holds 100 of the 150 voice rows; binding row 90 while scrolling fetches the next (row 100 is dated 2026-12-20 11:40).
            Phone.ScrollToEnd("recyclerviewCurrent");
            Assert.True(Shows("value_contract_usage_date \"2026-12-20 11:40\""));

            // Switching to the previous period shows its own sub-total and rows, and the current
            // period's list leaves the screen.
            Phone.Tap("buttonCurrent");
            Phone.Tap("buttonPrevious");
            Assert.True(Shows("value_contract_usage_sub_total \"$950.40\""));
            Assert.True(Shows("value_contract_usage_date \"2026-11-01 06:00\""));
            Assert.DoesNotContain("recyclerviewCurrent", Phone.Screen());
        }

        [Fact]
        public void OrdersListOrdersWithTheirButtons()
        {
            Open("nav_orders", "ValueId \"# 32\"");
            var screen = Phone.Screen();
            Assert.Contains("ValueOrder \"$1,387.40\"", screen);
            Assert.Contains("ValueStatus \"Shipped\\nto\\ncustomer\"", screen);
            Assert.Contains("ValueCreated \"Oct 14, 2026\"", screen);
            Assert.Contains("ValueShippingAddress \"100 Market St Suite 400\"", screen);
            Assert.Contains("Button \"Final\"", screen);
            // Two orders are listed, each with a Detail button.
            Assert.Equal(2, screen.Split('\n').Count(l => l.Contains("ButtonId \"Detail\"")));
        }

        [Fact]
        public void OrderDetailShowsSaleOrRentalSectionsAndTotals()
        {
            Open("nav_orders", "ValueId \"# 31\"");
            Phone.Tap("ButtonId#1");
            Assert.True(Shows("toolbar_title \"Order #31\""));
            Assert.True(Shows("textview_value \"$1,387.40\""));
            var sale = Phone.Screen();
            Assert.Contains("orderDetailValName \"Car charger kit\"", sale);
            Assert.Contains("orderDetailValRecurringFee \"$89.00\"", sale);
            Assert.Contains("orderDetailValName \"Shipping: FedEx 2Day\"", sale);
            // A sale order has no accessories section.
            Assert.DoesNotContain("layout_accessories", sale);
            Phone.Tap("buttonAdditionals");
            // buttonAdditionals scrolls to that section; buttonInfo scrolls back, and the scroll
            // note goes away.
            Assert.Contains("ScrollView scroll (scrolled to layout_additionals)", Phone.Screen());
            Phone.Tap("buttonInfo");
            Assert.DoesNotContain("scrolled to", Phone.Screen());

            // Back from another screen builds the detail's view again from the loaded order.
            OpenMenu();
            Phone.Tap("nav_prepaids");
            Assert.True(Shows("sp_number_value"));
            Phone.Back();
            Assert.True(Shows("orderDetailValName \"Car charger kit\""));
            Assert.Contains("buttonKits \"Kits\"", Phone.Screen());
            var saleDetail = (OrderDetailFragment)((MainView)Phone.TopActivity).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            // The rebuilt sale detail still has no rental accessories.
            Assert.Equal(0, saleDetail.View.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_rental_accessories).ChildCount);

            Phone.Back();
            // Back leads to the order list. The first row is the rental order, which shows a
            // deposit and has no kits or recurring fee.
            Phone.Tap("ButtonId#0");
            Assert.True(Shows("textview_label \"Deposit\""));
            var rental = Phone.Screen();
            Assert.Contains("orderDetailLbTotal \"Equipment price\"", rental);
            Assert.Contains("orderDetailValName \"Waterproof case\"", rental);
            Assert.DoesNotContain("buttonKits", rental);
            Assert.DoesNotContain("rowOrderDetailRecurringFee", rental);
        }

        [Fact]
        public void ProductRowReboundToAProductWithoutIncludesHidesThem()
        {
            Open("nav_orders", "ValueId \"# 31\"");
            Phone.Tap("ButtonId#1");
            Assert.True(Shows("orderDetailValIncludes \"Battery, charger, holster\""));
            var detail = (OrderDetailFragment)((MainView)Phone.TopActivity).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            var row = detail.View.FindViewById<RecyclerView>(Resource.Id.recyclerview_order_detail_sale_products).GetChildAt(0);
            // Binds the first row's view holder to the second product on the UI thread, as the
            // list does when it reuses a row. The holder must hide the includes text it showed
            // before, and WaitIdle lets the UI thread finish before the screen is read.
            Phone.TopActivity.RunOnUiThread(() => new OrderDetailSaleProductsAdapter(detail.ViewModel).OnBindViewHolder(new OrderDetailProductViewHolder(row), 1));
            Phone.WaitIdle();
            Assert.DoesNotContain("Battery, charger, holster", Phone.Screen());
        }

        [Fact]
        public void DocumentIsDownloadedOnceAndOpenedOrRefusedWithoutPermission()
        {
            Open("nav_orders", "Button \"Final\"");
            Phone.Tap("Final");
            Assert.True(Shows(Opened("order-31-final.pdf")));
            // The document is cached in the app's cache folder under its own file name.
            var cached = Path.Combine(Application.Context.CacheDir.AbsolutePath, "order-31-final.pdf");
            Assert.StartsWith("%PDF", File.ReadAllText(cached));

            // Overwriting the cached copy shows whether a second tap downloads again. The file
            // must be opened twice while still holding "kept".
            File.WriteAllText(cached, "kept");
            Phone.Tap("Final");
            Assert.True(Phone.WaitFor(() => Phone.Screen().Split('\n').Count(l => l.Contains("order-31-final.pdf")) == 2));
            Assert.Equal("kept", File.ReadAllText(cached));

            // With permissions denied, the app shows the permission alert instead of opening the
            // invoice.
            Phone.DenyPermissions = true;
            Phone.Tap("Invoice#0");
            Assert.True(Shows(Strings.OrdersAlertPermission));
            Assert.DoesNotContain("invoice.pdf", Phone.Screen());
        }

        [Fact]
        public void DocumentThatCannotBeSavedOrFetchedIsNotOpened()
        {
            // The host map is saved here and restored in finally, so later tests get the same
            // mapping back.
            var hosts = Environment.GetEnvironmentVariable("ANDROID_HOST_MAP");
            var cache = Application.Context.CacheDir.AbsolutePath;
            File.Delete(Path.Combine(cache, "order-32-line-usage.pdf"));
            File.Delete(Path.Combine(cache, "order-31-invoice.pdf"));
            // Both cached copies are removed so each document has to be fetched. A folder placed
            // at the invoice's cache path means the fetched invoice cannot be written there.
            Directory.CreateDirectory(Path.Combine(cache, "order-31-invoice.pdf"));
            try
            {
                // A second server serves only the list and the invoice tap. The line-usage tap
                // that follows its disposal is expected to fail to fetch.
                using (new ApiServerFixture())
                {
                    Open("nav_orders", "Button \"Final\"");
                    Phone.Tap("Invoice#1");
                    Assert.True(Shows(Strings.SomethingWentWrong));
                    Phone.Tap("positive");
                }

                Phone.Tap("Line Usage");
                Assert.True(Shows(Strings.SomethingWentWrong));
                // Neither failure opens a document, and the loading flag is cleared afterwards.
                Assert.DoesNotContain("[opened]", Phone.Screen());
                var orders = (CustomerOrdersFragment)((MainView)Phone.TopActivity).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
                Assert.False(orders.ViewModel.IsLoading);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ANDROID_HOST_MAP", hosts);
                // Removes the folder so later tests can cache that invoice.
                Directory.Delete(Path.Combine(cache, "order-31-invoice.pdf"));
            }
        }

        [Fact]
        public void PrepaidsListMinutesAndData()
        {
            Open("nav_prepaids", "sp_number_value \"+8707 6431 2207\"");
            var screen = Phone.Screen();
            Assert.Contains("service_end_value \"Jan 31, 2027\"", screen);
            Assert.Contains("value_name \"Iridium prepaid 500\"", screen);
            Assert.Contains("percentage_mins_value \"27\"", screen);
            Assert.Contains("used_data_value \"12.5\"", screen);
            Assert.Contains("percentage_data_value \"25\"", screen);
        }

        [Fact]
        public async Task ReloadFetchesTheListsAgain()
        {
            // Ordering a prepaid reload (API only) changes both the prepaid and the order list on the server.
            Open("nav_prepaids", "incl_mins_value \"500\"");
            // Changes the server's data outside the app. The screen keeps the old value until the
            // list is refreshed.
            await InstanceApiService.Instance.CreateOrderFromReload(41, 11);
            Assert.DoesNotContain("incl_mins_value \"1000\"", Phone.Screen());
            Phone.Tap("refresher");
            Assert.True(Shows("incl_mins_value \"1000\""));

            Phone.Tap("toolbar");
            Phone.Tap("nav_orders");
            Assert.True(Shows("ValueOrderType \"Prepaid reload\""));
            // The new order's Id is known only from the call's result, so its row is looked for by
            // that number.
            var order = await InstanceApiService.Instance.CreateOrderFromReload(42, 11);
            Assert.DoesNotContain("# " + order.Id, Phone.Screen());
            Phone.Tap("refresher");
            Assert.True(Shows("ValueId \"# " + order.Id + "\""));
        }
    }
}
