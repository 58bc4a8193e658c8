/*
 * Exercises the MvvmCrossLib.Droid services end to end on the Android host. Each test calls
 * LibDroid.Load to set the dispatcher, fill the IoC container and load the plugin, then resolves a
 * service such as IHttpHelper, ICacheManager, IFileManager, ISqLite, IDeviceHelper or
 * IThemeManager from Mvx.IoCProvider. HTTP tests start a LocalServer, which points a host name at
 * a loopback listener through the ANDROID_HOST_MAP environment variable, so requests and uploads
 * can be checked byte for byte. TransportResource tests use a raw TcpListener to check its
 * length-prefixed framing and connection events. All tests in the assembly share the one data
 * folder chosen when the module loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.IoC;
using AndroidHost;
using MvvmCross.Platforms.Android;
using MvvmCrossLib.DataBase;
using MvvmCrossLib.Droid;
using MvvmCrossLib.Droid.Net.Socket;
using MvvmCrossLib.Helper;
using MvvmCrossLib.IO;
using MvvmCrossLib.Net.Cache;
using MvvmCrossLib.Net.HttpClient;
using MvvmCrossLib.Droid.Theme;
using MvvmCrossLib.Theme;
using MvvmCrossLib.ViewModel;
using SQLite;
using Xunit;
using HttpStatusCode = MvvmCrossLib.Net.HttpClient.HttpStatusCode;

namespace DorroTra.Tests
{
    /// <summary>The MvvmCrossLib.Droid library loaded as the app's Android setup loads it, on a stand-in phone with its own data folder.</summary>
    internal static class LibDroid
    {
        /// <summary>
        /// Runs once when the test assembly loads, before any test, and points ANDROID_DATA_DIR at
        /// a new temp folder named with a fresh GUID, so data left by an earlier run is not seen by
        /// this one.
        /// </summary>
        [ModuleInitializer]
        internal static void UseFreshPhoneData() =>
            Environment.SetEnvironmentVariable("ANDROID_DATA_DIR", Path.Combine(Path.GetTempPath(), "android-tests-" + Guid.NewGuid().ToString("N")));

        /// <summary>
        /// Called at the start of each test that uses the library. The dispatcher is set and the
        /// log provider, Android globals and top-activity tracker are registered before the
        /// plugin's Load, so they are already in the container when the plugin loads. Passing null
        /// loads a plain BasePlugin.
        /// </summary>
        internal static void Load(BasePlugin plugin = null)
        {
            MvvmCross.Base.MvxMainThreadDispatcher.Instance = new MvxAndroidMainThreadDispatcher();
            var ioc = MvxIoCProvider.Initialize();
            ioc.RegisterSingleton<MvvmCross.Logging.IMvxLogProvider>(new MvvmCross.Logging.MvxLogProvider());
            ioc.RegisterSingleton<IMvxAndroidGlobals>(new MvxAndroidGlobals(Android.App.Application.Context));
            ioc.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            (plugin ?? new BasePlugin()).Load();
        }

        /// <summary>
        /// Polls condition every 20 ms and returns true once it holds, or false once more than ms
        /// milliseconds have passed. The condition is tested before the first delay, so one that is
        /// already true returns at once; with the default 5000 ms that is at most about 250 polls.
        /// </summary>
        internal static async Task<bool> WaitFor(Func<bool> condition, int ms = 5000)
        {
            for (var start = DateTime.UtcNow; !condition(); await Task.Delay(20))
            {
                if (DateTime.UtcNow - start > TimeSpan.FromMilliseconds(ms))
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>An HTTP/1.1 responder on a free loopback port that the phone reaches as <c>host</c> through ANDROID_HOST_MAP.</summary>
    internal sealed class LocalServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free loopback port, which the constructor reads back from
        /// LocalEndpoint.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        /// <param name="respond">Gets the request head (request line and headers) and body, returns the response body.</param>
        public LocalServer(string host, Func<string, string, string> respond)
        {
            _listener.Start();
            // Each entry pairs a host name with a base address. The second entry sends the given
            // host to this listener's port, and the first sends another host name to loopback port
            // 1, where the failed-download test expects no answer. Setting the variable replaces
            // any map a previous server left.
            Environment.SetEnvironmentVariable("ANDROID_HOST_MAP", $"other.example=http://127.0.0.1:1;{host}=http://127.0.0.1:{((IPEndPoint)_listener.LocalEndpoint).Port}");
            // Serves connections one at a time on a background task, so the constructor returns
            // without waiting for any request.
            Task.Run(async () =>
            {
                while (true)
                {
                    // The using disposes the client after one answer, which matches the
                    // Connection: close header; every request therefore needs its own connection.
                    using var client = await _listener.AcceptTcpClientAsync();
                    var stream = client.GetStream();
                    var raw = new List<byte>();
                    // Reads one byte at a time until the blank line that ends the head, so no body
                    // byte is consumed here.
                    while (!Encoding.ASCII.GetString(raw.ToArray()).Contains("\r\n\r\n"))
                    {
                        raw.Add((byte)stream.ReadByte());
                    }

                    var head = Encoding.ASCII.GetString(raw.ToArray());
                    // Substring(15) skips the 15 characters of "Content-Length:", and int.Parse
                    // accepts the space after it, so "Content-Length: 42" gives 42. With no such
                    // header FirstOrDefault gives 0 and the body is empty.
                    var length = head.Split("\r\n").Where(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        .Select(l => int.Parse(l.Substring(15))).FirstOrDefault();
                    var body = new byte[length];
                    // Reads exactly the announced number of body bytes before answering, so the
                    // respond callback sees the whole body.
                    stream.ReadExactly(body);
                    // The test thread reads Requests while this task appends to it, hence the
                    // lock.
                    lock (Requests)
                    {
                        // Keeps the request target, the second space-separated token of the
                        // request line: "GET /ping HTTP/1.1" records "/ping".
                        Requests.Add(head.Split(' ')[1]);
                    }

                    var answer = Encoding.UTF8.GetBytes(respond(head, Encoding.UTF8.GetString(body)));
                    // Content-Length is the UTF-8 byte count of the answer, not its character
                    // count, so non-ASCII answers are framed correctly.
                    stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {answer.Length}\r\nConnection: close\r\n\r\n"));
                    stream.Write(answer);
                }
            });
        }

        /// <summary>
        /// Request targets in arrival order. Tests compare its Count before and after a call to see
        /// whether the network was used.
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        public void Dispose()
        {
            // Clears the host map so the mapped host names stop resolving to this listener.
            Environment.SetEnvironmentVariable("ANDROID_HOST_MAP", null);
            _listener.Stop();
        }
    }

    public class LibDroidHttpTests
    {
        /// <summary>
        /// Records each listener callback as text so the whole sequence can be compared in one
        /// assertion. Progress reports are written as total/progress.
        /// </summary>
        private class Progress : IHttpHelperListener
        {
            public readonly List<string> Calls = new List<string>();
            public void OnStart() => Calls.Add("start");
            public void OnProgress(long total, long progress) => Calls.Add($"{total}/{progress}");
            public void OnFinish(HttpStatusCode status) => Calls.Add("finish " + status);
        }

        [Fact]
        public async Task ClientReachesMappedHostAndUploadSendsTextAndFileParts()
        {
            LibDroid.Load();
            string received = null;
            // The server returns the request head as the response body and keeps the request body
            // in received, so the test can check both the request line and what was sent.
            using var server = new LocalServer("api.example", (head, body) =>
            {
                received = body;
                return head;
            });
            var http = Mvx.IoCProvider.Resolve<IHttpHelper>();

            // Because the answer is the request head itself, this checks the request line and that
            // the Host header carries the mapped name rather than the loopback address.
            Assert.Matches("^GET /ping HTTP/1.1\r\nHost: api.example\r\n", await http.CreateClient().GetStringAsync("http://api.example/ping"));

            var fileBytes = Encoding.ASCII.GetBytes(new string('x', 5000));
            // The file part is read from a real file saved through IFileManager. At 5000 bytes it
            // is long enough to be reported in several progress steps.
            var path = Mvx.IoCProvider.Resolve<IFileManager>().SaveFile("upload.png", fileBytes);
            var fields = new List<HttpContent>
            {
                new HttpContent("name", "Ann"),
                new HttpContent("photo", "a.png") { FileType = ContentFileType.Png, FilePath = path }
            };
            var progress = new Progress();

            var response = await http.UploadFile("http://api.example/upload", fields, progress);

            Assert.Equal(HttpStatusCode.OK, response.Status);
            // response.Response is the echoed head of the upload request, which must declare
            // multipart/form-data with a boundary.
            Assert.Matches("^POST /upload HTTP/1.1\r\n(.+\r\n)*Content-Type: multipart/form-data;boundary=", response.Response);
            Assert.Contains("name=\"name\"\r\n\r\nAnn\r\n", received);
            Assert.Contains("name=\"photo\";filename=\"a.png\"\r\nContent-Type: image/png\r\n\r\n" + new string('x', 5000) + "\r\n", received);
            // The body must close with the final boundary, ending in "--" and CRLF.
            Assert.EndsWith("--\r\n", received);
            // The expected reports grow in 2048-byte steps on top of the 3 seen in the first
            // report: 3+2048=2051, 2051+2048=4099, and 3+5000=5003 once the whole file is sent.
            // The total of 5000 appears from the second report on.
            Assert.Equal(new[] { "start", "0/3", "5000/2051", "5000/4099", "5000/5003", "finish OK" }, progress.Calls);
        }

        [Fact]
        public async Task CacheDownloadsOnceAndServesTheSecondCallFromDisk()
        {
            LibDroid.Load();
            // Every request gets the same short text, so the content of the cached file can be
            // checked.
            using var server = new LocalServer("files.example", (head, body) => "invoice 42");
            var cache = Mvx.IoCProvider.Resolve<ICacheManager>();

            var first = await cache.GetPathFileFromUrl("http://files.example/docs/invoice.pdf", "invoice.pdf");
            // The count after the first call is the baseline. The second call must not raise it,
            // which shows the file came from disk.
            var requests = server.Requests.Count;
            var second = await cache.GetPathFileFromUrl("http://files.example/docs/invoice.pdf", "invoice.pdf");

            Assert.True(requests > 0);
            Assert.Equal(requests, server.Requests.Count);
            // Both calls return the same path, and its file holds the downloaded text.
            Assert.Equal(first, second);
            Assert.Equal("invoice 42", File.ReadAllText(second));
        }

        [Fact]
        public async Task UploadSendsAnAudioPartAfterABlankLineAndTextInUtf8()
        {
            LibDroid.Load();
            string received = null;
            // The assignment both records the body and returns it as the response.
            using var server = new LocalServer("api.example", (head, body) => received = body);
            var path = Mvx.IoCProvider.Resolve<IFileManager>().SaveFile("voice.3gp", Encoding.ASCII.GetBytes("voice data"));
            // The text value contains a non-ASCII letter. The server decodes the body as UTF-8, so
            // the assertion below matches only if the library sent UTF-8.
            var fields = new List<HttpContent>
            {
                new HttpContent("city", "Zürich"),
                new HttpContent("voice", "a.3gp") { FileType = ContentFileType.Audio3GP, FilePath = path }
            };

            var response = await Mvx.IoCProvider.Resolve<IHttpHelper>().UploadFile("http://api.example/upload", fields);

            Assert.Equal(HttpStatusCode.OK, response.Status);
            Assert.Contains("name=\"city\"\r\n\r\nZürich\r\n", received);
            // For an Audio3GP part the expected text has no Content-Type line: the blank line
            // comes straight after the Content-Disposition header.
            Assert.Contains("name=\"voice\";filename=\"a.3gp\"\r\n\r\nvoice data\r\n", received);
        }

        [Fact]
        public async Task CacheKeepsAnEmptyDocumentAndGivesNoPathWhenTheDownloadFails()
        {
            LibDroid.Load();
            // An empty response body still counts as a successful download.
            using var server = new LocalServer("files.example", (head, body) => "");
            var cache = Mvx.IoCProvider.Resolve<ICacheManager>();

            var empty = await cache.GetPathFileFromUrl("http://files.example/docs/empty.pdf", "empty.pdf");
            // This host name maps to loopback port 1, so the download is expected to fail, and the
            // cache then returns an empty string instead of a path.
            var failed = await cache.GetPathFileFromUrl("http://other.example/docs/offline.pdf", "offline.pdf");

            // The empty document is kept as an existing file with no content.
            Assert.Equal("", File.ReadAllText(empty));
            Assert.Equal("", failed);
        }
    }

    public class LibDroidStorageTests
    {
        /// <summary>
        /// PrimaryKey with AutoIncrement makes SQLite give the two inserts into the new table Ids 1
        /// and 2, which the query below relies on.
        /// </summary>
        private class Note
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string Text { get; set; }
        }

        [Fact]
        public void FileManagerSavesReadsSizesAndDeletes()
        {
            LibDroid.Load();
            var files = Mvx.IoCProvider.Resolve<IFileManager>();

            // SaveFile takes a file name and returns a full path. IsExistsFile and DeleteFile take
            // the name, while GetBytesFromPath and GetSizeFile take the path.
            var path = files.SaveFile("note.txt", Encoding.UTF8.GetBytes("hello"));

            Assert.StartsWith(Android.Content.Context.DataDirectory, path);
            Assert.True(files.IsExistsFile("note.txt"));
            Assert.Equal("hello", Encoding.UTF8.GetString(files.GetBytesFromPath(path)));
            Assert.Equal(5, files.GetSizeFile(path));
            files.DeleteFile("note.txt");
            Assert.False(files.IsExistsFile("note.txt"));
            // Asking for the size of a deleted file gives 0 rather than an exception.
            Assert.Equal(0, files.GetSizeFile(path));
        }

        [Fact]
        public void SqLiteConnectionCreatesInsertsAndQueries()
        {
            LibDroid.Load();
            var dbPath = Path.Combine(Android.Content.Context.DataDirectory, "notes.db");

            // The first connection is disposed before the second opens, so the query reads what
            // was written to the database file.
            using (var db = Mvx.IoCProvider.Resolve<ISqLite>().GetConnection(dbPath))
            {
                db.CreateTable<Note>();
                db.Insert(new Note { Text = "first" });
                db.Insert(new Note { Text = "second" });
            }

            using var again = Mvx.IoCProvider.Resolve<ISqLite>().GetConnection(dbPath);
            // Only the second row has an Id above 1.
            Assert.Equal(new[] { "second" }, again.Table<Note>().Where(n => n.Id > 1).Select(n => n.Text).ToArray());
        }
    }

    public class LibDroidDeviceTests
    {
        [Fact]
        public void DeviceInfoMeasuresTheScreenInDpAndInchesFromThePhonesMetrics()
        {
            LibDroid.Load();
            var metrics = Android.App.Application.Context.Resources.DisplayMetrics;

            var info = Mvx.IoCProvider.Resolve<IDeviceHelper>().GetDeviceInfo();

            // Width in dp is pixels divided by density; for example, 1080 px at density 3.0 gives
            // 360. Inches divide pixels by the dots per inch on the same axis; for example, 1080
            // px at 480 xdpi gives 2.25.
            Assert.Equal(metrics.WidthPixels / metrics.Density, info.ScreenWidth);
            Assert.Equal(metrics.HeightPixels / metrics.Density, info.ScreenHeight);
            Assert.Equal(metrics.WidthPixels / metrics.Xdpi, info.WidthInches);
            Assert.Equal(metrics.HeightPixels / metrics.Ydpi, info.HeightInches);
        }
    }

    public class TransportResourceTests
    {
        /// <summary>
        /// Blocks until exactly count bytes have arrived, since a single read can return fewer when
        /// data comes in pieces.
        /// </summary>
        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            stream.ReadExactly(buffer);
            return buffer;
        }

        [Fact]
        public async Task SendsAndReceivesFramesAndReportsThePeersClose()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Host and Port are set before ConnectAsync, and the port is the one the OS gave the
            // listener.
            var transport = new TransportResource { Host = "localhost", Port = ((IPEndPoint)listener.LocalEndpoint).Port };
            var received = new TaskCompletionSource<string>();
            var states = new List<bool>();
            var error = new TaskCompletionSource<bool>();
            transport.DataReceived += data => received.TrySetResult(Encoding.UTF8.GetString(data));
            transport.Connection += state => states.Add(state);
            // Captures IsConnected at the moment the error is raised, so the test can check it is
            // already false.
            transport.ConnectionError += () => error.TrySetResult(transport.IsConnected);

            await transport.ConnectAsync();
            using var peer = await listener.AcceptTcpClientAsync();
            var stream = peer.GetStream();
            await transport.SendData(Encoding.UTF8.GetBytes("hello"));

            // A frame is "#", the payload length as eight zero-padded digits, "#", then the
            // payload: 1+8+1+5 = 15 bytes for "hello".
            Assert.Equal("#00000005#hello", Encoding.ASCII.GetString(ReadExactly(stream, 15)));

            // The frame arrives in two writes that split the payload. The handler must still fire
            // once with the whole 6-byte "world!".
            stream.Write(Encoding.UTF8.GetBytes("#00000006#wor"));
            stream.Write(Encoding.UTF8.GetBytes("ld!"));
            Assert.Equal("world!", await received.Task.WaitAsync(TimeSpan.FromSeconds(5)));

            // Closing the peer ends the connection from the other side. The transport must then
            // raise ConnectionError with IsConnected already false and report Connection(false)
            // after the earlier true.
            listener.Stop();
            peer.Close();
            Assert.False(await error.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            Assert.Equal(new[] { true, false }, states);
        }

        [Fact]
        public async Task ReceivesWhatThePeerSendsRightAfterConnectAndLogsOut()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var transport = new TransportResource { Host = "localhost", Port = ((IPEndPoint)listener.LocalEndpoint).Port };
            var received = new TaskCompletionSource<string>();
            var states = new List<bool>();
            transport.DataReceived += data => received.TrySetResult(Encoding.UTF8.GetString(data));
            // A handler that takes a moment, so the greeting has arrived before ConnectAsync is done.
            transport.Connection += state => { states.Add(state); Thread.Sleep(300); };
            // The peer writes a full frame as soon as it accepts, so data reaches the transport
            // while its Connection handler is still sleeping.
            var peer = Task.Run(async () =>
            {
                var client = await listener.AcceptTcpClientAsync();
                client.GetStream().Write(Encoding.UTF8.GetBytes("#00000005#hello"));
                return client;
            });

            await transport.ConnectAsync();
            using var accepted = await peer;

            Assert.Equal("hello", await received.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            // Logout disconnects and raises Connection(false), which gives the states true then
            // false.
            await transport.Logout();
            Assert.False(transport.IsConnected);
            Assert.Equal(new[] { true, false }, states);
            listener.Stop();
        }
    }

    public class LibDroidUiTests
    {
        [Fact]
        public void ThemeFromBundleStylesAViewWithItsMostSpecificStyle()
        {
            LibDroid.Load();
            var theme = Mvx.IoCProvider.Resolve<IThemeManager>();
            var ok = new Android.Widget.Button(Android.App.Application.Context) { Text = "OK" };
            var cancel = new Android.Widget.Button(Android.App.Application.Context);

            // A theme resource that does not exist makes SetThemeFromBundle return false rather
            // than throw.
            Assert.False(theme.SetThemeFromBundle(typeof(LibDroidUiTests), "Missing.json"));
            Assert.True(theme.SetThemeFromBundle(typeof(LibDroidUiTests), "LibDroidTheme.json"));
            // Apply returns the theme manager, so calls chain. Each call passes a screen name, a
            // control name and a type name; the two buttons share a screen and a type but end with
            // different backgrounds, so the style for the named control wins.
            theme.Apply(ok, "LoginView", "okButton", "Button").Apply(cancel, "LoginView", "cancelButton", "Button");
            ok.Background.Draw(new Android.Graphics.Canvas());

            // Apply installs a ThemeDrawable as the view's background, and its StyleDrawable holds
            // the resolved style values.
            var okStyle = Assert.IsType<ThemeDrawable<Android.Widget.Button>>(ok.Background).StyleDrawable;
            var cancelStyle = Assert.IsType<ThemeDrawable<Android.Widget.Button>>(cancel.Background).StyleDrawable;
            Assert.Equal(("#00FF00", 2f, 4f), (okStyle.BackgroundColor, okStyle.BorderSize, okStyle.CornerRadius));
            Assert.Equal(("#112233", 2f), (cancelStyle.BackgroundColor, cancelStyle.BorderSize));
            // The theme's text colour is set on the button itself and compared as an ARGB int.
            Assert.Equal(Android.Graphics.Color.ParseColor("#FF0000").ToArgb(), ok.CurrentTextColor);
        }

        /// <summary>A control with text that, unlike a TextView, does not draw it itself.</summary>
        private class Label : Android.Views.View
        {
            public Label() : base(Android.App.Application.Context)
            {
            }

            public string Text { get; set; }
        }

        [Fact]
        public void ThemeDrawsTextCentredInTheTextColourOnlyOnControlsThatDoNotDrawTheirOwn()
        {
            LibDroid.Load();
            var theme = Mvx.IoCProvider.Resolve<IThemeManager>();
            var ok = new Android.Widget.Button(Android.App.Application.Context) { Text = "OK" };
            var label = new Label { Text = "Hi" };
            var canvas = new Android.Graphics.Canvas();

            Assert.True(theme.SetThemeFromBundle(typeof(LibDroidUiTests), "LibDroidTheme.json"));
            // The same style goes on both controls. The button draws its own text, so the only
            // text recorded on the canvas is the label's.
            theme.Apply(ok, "Base").Apply(label, "Base");
            ok.Background.Draw(canvas);
            label.Background.Draw(canvas);

            // The stand-in's label is 0 wide and one line high; "Hi" at the paint's 12 px is 12 high.
            Assert.Equal(new[] { ("Hi", 0f, 6f, "#FFFF0000") }, canvas.Texts.Select(t => (t.Text, t.X, t.Y, t.Color.ToString())));
        }

        [Fact]
        public void ShowAlertShowsTheCustomDialogAndRunsTheChosenAction()
        {
            LibDroid.Load();
            // Clears what the phone shows from earlier tests. The activity is then marked as the
            // top one, where the dialog appears.
            Phone.Reset();
            var activity = new Android.App.Activity();
            MvxAndroidCurrentTopActivity.OnFront(activity);
            var clicks = new List<string>();
            var viewModel = new BaseViewModel(null);
            try
            {
                viewModel.ShowAlert("Card", "Delete the card?", "Yes", "No", item => clicks.Add("accept " + item.Title), item => clicks.Add("cancel"));
                // The screen is captured while the first dialog is open, before any tap.
                var screen = Phone.Screen();
                Phone.Tap("positive");
                viewModel.ShowAlert("Card", "Delete the card?", "Yes", "No", item => clicks.Add("accept " + item.Title), item => clicks.Add("cancel"));
                // The second dialog is closed through the button captioned No. Each button's
                // action gets the item whose Title is the dialog title.
                Phone.Tap("No");

                Assert.Contains("\"Delete the card?\"", screen);
                Assert.Contains("(positive) \"Yes\"  (negative) \"No\"", screen);
                Assert.Equal(new[] { "accept Card", "cancel" }, clicks);
                Assert.DoesNotContain("[dialog]", Phone.Screen());
            }
            finally
            {
                // Removes the activity from the top, so later tests do not show dialogs on it.
                MvxAndroidCurrentTopActivity.OnGone(activity);
            }
        }
    }
}
