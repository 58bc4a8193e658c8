/*
 * Runs ApiService against ApiServer.Program started inside the test process. A class fixture
 * starts the server on a free loopback port and puts a host map in the environment that points
 * both host names at it. Before each test a new container is filled by BasePlugin and the shared
 * service is logged out, so each test logs in or sets a token itself before calling the endpoints.
 */
extern alias app;

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using app::DorroTra.Android.Helpers;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Services;
using Microsoft.AspNetCore.Builder;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCrossLib.Droid;
using Xunit;

namespace DorroTra.Tests
{
    /// <summary>The backend stand-in on a free port; the phone's network points both hosts at it.</summary>
    public sealed class ApiServerFixture : IDisposable
    {
        /// <summary>
        /// Base address without a trailing slash; tests append paths that begin with a slash.
        /// </summary>
        public string Url { get; }
        private readonly WebApplication _app;

        public ApiServerFixture()
        {
            // Port 0 makes the OS choose a free port; the probe is stopped at once so the server
            // can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The returned WebApplication is kept only so Dispose can stop it.
            _app = ApiServer.Program.Start("--urls", Url, "--Logging:LogLevel:Default=Warning");
            // Environment variables are process-wide, so code in this test process that reads the
            // map afterwards sends requests for both hosts to this server.
            Environment.SetEnvironmentVariable("ANDROID_HOST_MAP", $"api.example={Url};shop.example={Url}");
        }

        public void Dispose()
        {
            // Dispose is synchronous, so it blocks until the server has stopped.
            _app.StopAsync().GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// xUnit builds a new instance for every test, so InitializeAsync rebuilds the container and
    /// logs out before each one, while the server fixture is shared by the whole class.
    /// </summary>
    public class ApiServiceTests : IClassFixture<ApiServerFixture>, IAsyncLifetime
    {
        /// <summary>
        /// Shop endpoints are this base plus a path such as prepaid/list.
        /// </summary>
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
            // Replaces Mvx.IoCProvider with an empty container, so registrations made by an
            // earlier test, such as the file manager below, do not carry over.
            MvxIoCProvider.Initialize();
            // Load is called directly, not through MvxPluginLoader, so only this plugin's
            // registrations are added.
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
            // Success is read through ?., so a null response gives a null bool?, and Assert.True
            // fails on null as well as on false.
            Assert.True((await _api.Login("demo@example.com", "demo1234"))?.Success);
        }

        [Fact]
        public async Task PrepaidReloadBecomesAnOrderAndExtendsTheLine()
        {
            await LoginAsync();
            Prepaid prepaid = (await _api.List<Prepaid>(Shop + "prepaid/list"))[0];
            Reload reload = await _api.LoadReload(prepaid.ReloadId);
            int card = (await _api.List<CreditCard>(Shop + "creditCard/list"))[0].Id;

            // Pays the first prepaid line's reload with the first stored card.
            RefObject order = await _api.CreateOrderFromReload(prepaid.ReloadId, card);

            Prepaid after = (await _api.List<Prepaid>(Shop + "prepaid/list"))[0];
            // The reload's minutes are added to the line's minutes, for example 100 before plus 50
            // in the reload gives 150 after, and the line's service end takes the reload's end.
            Assert.Equal(prepaid.InclMins + reload.InclMins, after.InclMins);
            Assert.Equal(reload.ServiceEnd, after.ServiceEnd);
            Assert.Contains(await _api.List<Order>(Shop + "order/list"), o => o.Id == order.Id);
            // Card id -1 matches no stored card, so the call is expected to return null rather
            // than throw.
            Assert.Null(await _api.CreateOrderFromReload(prepaid.ReloadId, -1));
        }

        [Fact]
        public async Task TokenTheServerForgotReachesTheListenerOnce()
        {
            var listener = new CountingListener();
            _api.ApiListener = listener;
            // No login happens here, so every request carries a token the server does not know.
            Settings.Token = "token-of-an-earlier-server";

            Assert.Null(await _api.CreditCard(1));
            // Exactly one call: the failed request must not notify the listener again, for example
            // through a retry.
            Assert.Equal(1, listener.Calls);
        }

        [Fact]
        public async Task MissingFileIsNotCached()
        {
            var files = new FileManagerDroid();
            // RegisterSingleton replaces any earlier file manager, so CacheFile works with this
            // instance and the test can check its paths.
            Mvx.IoCProvider.RegisterSingleton<IFileManagerTordalor>(files);
            // A GUID in the "N" format is 32 hex digits with no hyphens, so the name matches no
            // file on the server and none left in the cache by an earlier run.
            string name = Guid.NewGuid().ToString("N") + ".pdf";

            Assert.Null(await _api.CacheFile(_server.Url + "/rest_v1/file/" + name));
            Assert.False(File.Exists(files.GetPathFileFromName(name, true)));
        }

        private class CountingListener : IApiListener
        {
            /// <summary>
            /// Counted by OnInvalidAuthentication and read by the test after the call has finished.
            /// </summary>
            public int Calls;

            public void OnInvalidAuthentication()
            {
                Calls++;
            }
        }
    }
}
