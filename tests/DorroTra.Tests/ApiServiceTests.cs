using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using DorroTra.Core;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Models.OrderDetail;
using DorroTra.Core.Services;
using Microsoft.AspNetCore.Builder;
using MvvmCross.IoC;
using MvvmCrossLib.Droid;
using Xunit;

namespace DorroTra.Tests
{
    /// <summary>The backend stand-in on a free port; the phone's network points both hosts at it.</summary>
    public sealed class ApiServerFixture : IDisposable
    {
        public string Url { get; }
        private readonly WebApplication _app;

        public ApiServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _app = ApiServer.Program.Start("--urls", Url, "--Logging:LogLevel:Default=Warning");
            Environment.SetEnvironmentVariable("ANDROID_HOST_MAP", $"api.example={Url};shop.example={Url}");
        }

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
        }
    }

    public class ApiServiceTests : IClassFixture<ApiServerFixture>, IAsyncLifetime
    {
        private const string Shop = "https://shop.example/rest_v1/";
        private readonly ApiServerFixture _server;
        private ApiService _api;

        public ApiServiceTests(ApiServerFixture server)
        {
            _server = server;
        }

        /// <summary>As the app starts: BasePlugin's registrations, then a fresh service singleton whose client they build.</summary>
        public async Task InitializeAsync()
        {
            MvxIoCProvider.Initialize();
            new BasePlugin().Load();
            await InstanceApiService.Instance.Logout();
            Settings.PushTokenNeedToBeUpdated = false;
            _api = InstanceApiService.Instance;
        }

        public Task DisposeAsync()
        {
            return Task.CompletedTask;
        }

        private async Task LoginAsync()
        {
            Assert.True((await _api.Login("demo@example.com", "demo1234"))?.Success);
        }

        [Fact]
        public async Task LoginStoresTokenOnlyForRightPassword()
        {
            var wrong = await _api.Login("demo@example.com", "nope");
            Assert.False(wrong.Success);
            Assert.Equal("Invalid e-mail or password", wrong.Error.Message);
            Assert.True(string.IsNullOrEmpty(Settings.Token));

            await LoginAsync();
            Assert.False(string.IsNullOrEmpty(Settings.Token));
        }

        [Fact]
        public async Task CustomerAndStateComeFromTheSeed()
        {
            await LoginAsync();
            var customer = await _api.GetObject<Customer>(Shop + "customerDevice/getCustomer");
            var state = await _api.GetObject<CustomerSettings>(Shop + "customerDevice/getCustomerState");

            Assert.Equal("demo@example.com", customer.Email);
            Assert.Equal("Dana Miller", customer.FullName);
            Assert.True(state.HasContract && state.HasInvoice && state.HasOrder && state.HasPrepaid && state.HasCreditCard && state.HasShippingAddress);
        }

        [Fact]
        public async Task CardsKeepOneDefaultThroughCreateUpdateSetDefaultAndDelete()
        {
            await LoginAsync();
            var invalid = await _api.CreditCardCreate(new CreditCard { HolderName = "Ann Lee", CcNum = "4000000000000002", Cvv = "" });
            Assert.False(invalid.Success);

            var card = new CreditCard { HolderName = "Ann Lee", CcNum = "4000000000000002", Cvv = "123", Month = "05", Year = "2027", AsDefault = true };
            Assert.True((await _api.CreditCardCreate(card)).Success);
            List<CreditCard> cards = await _api.List<CreditCard>(Shop + "creditCard/list");
            CreditCard created = cards.Last();
            Assert.Equal(new[] { created.Id }, cards.Where(c => c.AsDefault).Select(c => c.Id));

            CreditCard edit = await _api.CreditCard(created.Id);
            edit.HolderName = "Ann B. Lee";
            edit.Cvv = "321";
            Assert.True((await _api.CreditCardUpdate(edit)).Success);
            Assert.Equal("Ann B. Lee", (await _api.CreditCard(created.Id)).HolderName);

            int other = cards.First(c => c.Id != created.Id && !c.IsPayment).Id;
            Assert.True((await _api.CreditCardDefault(other)).Success);
            Assert.True((await _api.CreditCardDelete(other)).Success);
            cards = await _api.List<CreditCard>(Shop + "creditCard/list");
            Assert.DoesNotContain(cards, c => c.Id == other);
            Assert.Single(cards, c => c.AsDefault);
            Assert.Null(await _api.CreditCard(other));
        }

        [Fact]
        public async Task AddressesKeepOneDefaultThroughCreateUpdateSetDefaultAndDelete()
        {
            await LoginAsync();
            var address = new CustomerShipping
            {
                ShipFirstName = "Ann", ShipLastName = "Lee", ShipCompany = "", ShipPhone = "5551234567", ShipAddressType = 1,
                ShipZip = "10001", ShipCity = "New York", ShipAddress1 = "1 Main St", ShipAddress2 = ""
            };
            var created = await _api.CustomerShippingCreate(address);
            Assert.False(created.Data.AsDefault);

            address.Id = created.Data.Id;
            address.ShipCity = "Albany";
            Assert.True((await _api.CustomerShippingUpdate(address)).Success);
            Assert.Equal("Albany", (await _api.CustomerShipping(address.Id)).ShipCity);

            Assert.True((await _api.CustomerShippingDefault(address.Id)).Success);
            Assert.True((await _api.CustomerShippingDelete(address.Id)).Success);
            List<CustomerShipping> list = await _api.List<CustomerShipping>(Shop + "shipping/list");
            Assert.DoesNotContain(list, a => a.Id == address.Id);
            Assert.Single(list, a => a.AsDefault);

            address.ShipPhone = "";
            Assert.False((await _api.CustomerShippingCreate(address)).Success);
        }

        [Fact]
        public async Task OrdersListAndDetail()
        {
            await LoginAsync();
            List<Order> orders = await _api.List<Order>(Shop + "order/list");
            Assert.True(orders.Count >= 2);
            Order rental = orders.First(o => o.BuyTypeName == "Rental");
            Assert.StartsWith(_server.Url, rental.InvoiceUrl);

            OrderDetail detail = await _api.OrderDetail(rental.Id);
            Assert.True(detail.IsRent);
            Assert.NotEmpty(detail.OrderDetailTotal);
            Assert.False((await _api.OrderDetail(orders.First(o => o.BuyTypeName == "Sale").Id)).IsRent);
            Assert.Null(await _api.OrderDetail(-5));
        }

        [Fact]
        public async Task PrepaidReloadBecomesAnOrderAndExtendsTheLine()
        {
            await LoginAsync();
            Prepaid prepaid = (await _api.List<Prepaid>(Shop + "prepaid/list"))[0];
            Reload reload = await _api.LoadReload(prepaid.ReloadId);
            int card = (await _api.List<CreditCard>(Shop + "creditCard/list"))[0].Id;

            RefObject order = await _api.CreateOrderFromReload(prepaid.ReloadId, card);

            Prepaid after = (await _api.List<Prepaid>(Shop + "prepaid/list"))[0];
            Assert.Equal(prepaid.InclMins + reload.InclMins, after.InclMins);
            Assert.Equal(reload.ServiceEnd, after.ServiceEnd);
            Assert.Contains(await _api.List<Order>(Shop + "order/list"), o => o.Id == order.Id);
            Assert.Null(await _api.CreateOrderFromReload(prepaid.ReloadId, -1));
        }

        [Fact]
        public async Task ContractsAndInvoicesWithPagedUsage()
        {
            await LoginAsync();
            List<Contract> contracts = await _api.List<Contract>(Constants.BaseUrl + "contract/listContractItem");
            List<Invoice> invoices = await _api.List<Invoice>(Constants.BaseUrl + "contract/listInvoice");
            Assert.True(contracts.Count >= 2 && invoices.Count >= 2);
            Assert.NotEmpty(invoices[0].InvoiceUrl);

            Usage usage = await _api.GetObject<Usage>(invoices[0].Buttons.UsageButton);
            UsageHeader header = usage.CurrentHeader.First(h => h.TotalRows > 100);
            var rows = new List<UsageDetail>();
            List<UsageDetail> page;
            do
            {
                page = await _api.List<UsageDetail>(header.UsageDetailUrl + "&limit=100&offset=" + rows.Count);
                rows.AddRange(page);
            }
            while (page.Count == 100);
            Assert.Equal(header.TotalRows, rows.Count);
        }

        [Fact]
        public async Task ChangePasswordChecksTheCurrentOne()
        {
            await LoginAsync();
            var wrong = await _api.CustomerChangePassword("nope", "secret99");
            Assert.False(wrong.Success);
            Assert.NotEmpty(wrong.Error.Message);

            Assert.True((await _api.CustomerChangePassword("demo1234", "secret99")).Data);
            Assert.True((await _api.Login("demo@example.com", "secret99")).Success);
            Assert.True((await _api.CustomerChangePassword("secret99", "demo1234")).Data);
        }

        [Fact]
        public async Task NotificationSettingsAreReadAndWritten()
        {
            await LoginAsync();
            var notification = await _api.GetObject<UsageLimitNotification>(Shop + "customerDevice/getUsageLimitNotification");
            notification.UsageLimitNotificationContract = true;
            notification.ContractPercentLimitAlarm = 80;
            notification.RentSumLimitAlarm = 12.5f;
            Assert.True(await _api.UsageLimitNotificationUpdate(notification));

            var stored = await _api.GetObject<UsageLimitNotification>(Shop + "customerDevice/getUsageLimitNotification");
            Assert.True(stored.UsageLimitNotificationContract);
            Assert.Equal(80, stored.ContractPercentLimitAlarm);
            Assert.Equal(12.5f, stored.RentSumLimitAlarm);

            notification.RentPercentLimitAlarm = 101;
            Assert.False(await _api.UsageLimitNotificationUpdate(notification));
        }

        [Fact]
        public async Task PendingPushTokenIsSentOnceLoggedIn()
        {
            Settings.PushToken = "fcm-token-1";
            Assert.False(await _api.UpdatePushToken(Settings.PushToken));

            await LoginAsync();
            Settings.PushTokenNeedToBeUpdated = true;
            await _api.DashboardItems();
            Assert.False(Settings.PushTokenNeedToBeUpdated);
        }

        [Fact]
        public async Task TokenTheServerForgotReachesTheListenerOnce()
        {
            await LoginAsync();
            var listener = new CountingListener();
            _api.ApiListener = listener;
            using (var client = new HttpClient())
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["token"] = Settings.Token });
                (await client.PostAsync(_server.Url + "/rest_v1/rest/logout", form)).EnsureSuccessStatusCode();
            }

            Assert.Null(await _api.CreditCard(1));
            Assert.Equal(1, listener.Calls);
        }

        private class CountingListener : IApiListener
        {
            public int Calls;

            public void OnInvalidAuthentication()
            {
                Calls++;
            }
        }
    }
}
