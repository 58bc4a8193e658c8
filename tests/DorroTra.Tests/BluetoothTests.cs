/*
 * Drives the Droid Bluetooth plugin against the test phone's simulated radio and checks discovery,
 * connecting, disconnecting and reading pulse, SpO2 and PI values. Every test starts from an
 * enabled radio with no registered devices: the constructor sets this up before loading the
 * plugin, and Dispose restores it afterwards. Tests reach the plugin only through the
 * IBluetoothAdapter resolved from the MvvmCross container. Connect subscribes to DeviceConnected
 * before asking to connect and then waits for that exact device. Read builds on Connect by running
 * StartUpdateValue on a worker task until enough distinct readings arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AndroidHost;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCrossLib.Droid;
using MvvmCrossLib.Model;
using MvvmCrossLib.Service;
using MvvmCrossLib.Service.Interface;
using MvvmCrossLib.ViewModel;
using Xunit;
using Radio = Android.Bluetooth.BluetoothAdapter;

namespace DorroTra.Tests
{
    /// <summary>The Bluetooth plugin of MvvmCrossLib.Droid on the stand-in phone's simulated radio.</summary>
    public class BluetoothTests : IDisposable
    {
        private readonly Radio _radio = Radio.DefaultAdapter;

        public BluetoothTests()
        {
            // Clearing devices first keeps devices added by an earlier test out of this test's
            // scans, and enabling undoes a radio that was left off.
            _radio.RemoveDevices();
            _radio.Enable();
            // The plugin is loaded only after the radio is prepared, so it starts against an
            // empty, enabled radio.
            LibDroid.Load(new BluetoothPlugin());
        }

        public void Dispose()
        {
            // The radio is restored here too, because the discovery test turns it off partway
            // through and a failed assert can leave it that way.
            _radio.RemoveDevices();
            _radio.Enable();
        }

        private static IBluetoothAdapter Adapter => Mvx.IoCProvider.Resolve<IBluetoothAdapter>();

        /// <summary>Connects the device at <paramref name="address"/> with the given reader (id 7) and waits until it is reported connected.</summary>
        private static async Task<BluetoothDevice> Connect(string address, IDeviceProcessing reader)
        {
            // InnerDeviceId 7 is the id that Read later passes to StartUpdateValue to reach this
            // device's reader. A null reader is passed by tests that only connect.
            var device = new BluetoothDevice { Address = address, NativeDevice = Radio.DefaultAdapter.GetRemoteDevice(address), InnerDeviceId = 7, DeviceProcessing = reader };
            var connected = new TaskCompletionSource<BluetoothDevice>();
            // The handler is subscribed before ConnectedDevice is awaited, so an event raised
            // during that call is not missed. TrySetResult ignores any later event.
            Adapter.DeviceConnected += d => connected.TrySetResult(d);
            await Adapter.ConnectedDevice(device);
            // The five-second bound turns a missing event into a timeout instead of a hung test.
            // Assert.Same requires the very instance that was passed in.
            Assert.Same(device, await connected.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            return device;
        }

        /// <summary>Connects the device with the given reader and collects what it reports, each change once, until <paramref name="count"/>.</summary>
        private static async Task<List<string>> Read(string address, IDeviceProcessing reader, int count)
        {
            await Connect(address, reader);
            var readings = new List<string>();
            using var stop = new CancellationTokenSource();
            // StartUpdateValue keeps running until the token is cancelled and may deliver the same
            // values again. Only a change from the last kept entry is added: for example 72/98/x,
            // 72/98/x, 80/97/y yields two entries.
            _ = Task.Run(() => Adapter.StartUpdateValue(7, data =>
            {
                // The lock is needed because the callback runs off the test thread.
                lock (readings)
                {
                    var text = $"{data.BpmValue}/{data.SpoValue}/{data.PiValue}";
                    if (readings.LastOrDefault() != text)
                    {
                        readings.Add(text);
                    }
                }
            }, stop.Token));
            // If the wait fails, the failure message lists what was collected so far.
            Assert.True(await LibDroid.WaitFor(() => readings.Count >= count), string.Join(",", readings));
            // The pause lets any extra readings arrive before stopping, so the caller's exact-list
            // assert also catches unexpected readings.
            await Task.Delay(300);
            stop.Cancel();
            return readings;
        }

        [Fact]
        public async Task DiscoveryListsEachAddressOnceAndAnOffRadioRaisesTheAlert()
        {
            var activity = new Android.App.Activity();
            // A foreground activity is registered so the plugin's alert has a screen to appear on.
            // The finally block removes it even when an assert fails.
            MvxAndroidCurrentTopActivity.OnFront(activity);
            try
            {
                Phone.Reset();
                _radio.Disable();
                // A view model built while the radio is off must raise the activation alert and
                // list no devices.
                var off = new BaseBluetoothViewModel<object>(new BluetoothService(Adapter), null);
                Assert.True(Phone.WaitForText("Please activate bluetooth phone!", 5000));
                Assert.Empty(off.Devices);
                Phone.Tap("OK");

                _radio.Enable();
                // Empty frame arrays are enough here, because these devices only need to be
                // discoverable.
                _radio.AddGattDevice("Jumper", "00:00:00:00:00:01", new byte[0][]);
                _radio.AddRfcommDevice("Contec", "00:00:00:00:00:02", new byte[0][]);
                var on = new BaseBluetoothViewModel<object>(new BluetoothService(Adapter), null);
                await Adapter.StartScanningForDevicesAsync(CancellationToken.None);

                // The wait covers both the count and the end of the scan. The short delay then
                // gives late duplicate reports a chance to grow the list before the addresses are
                // compared. They are sorted because discovery order is not fixed.
                Assert.True(await LibDroid.WaitFor(() => on.Devices.Count == 2 && !Adapter.IsScanning));
                await Task.Delay(200);
                Assert.Equal(new[] { "00:00:00:00:00:01", "00:00:00:00:00:02" }, on.Devices.Select(d => d.Address).OrderBy(a => a));
                Assert.True(on.IsBluetoothOn);
            }
            finally
            {
                MvxAndroidCurrentTopActivity.OnGone(activity);
            }
        }

        [Fact]
        public async Task JumperTurnsNotifyFramesStartingWith0x81IntoReadings()
        {
            // Per the test name, only frames led by 0x81 become readings, so the middle frame must
            // be skipped and exactly two readings arrive.
            _radio.AddGattDevice("Jumper", "00:00:00:00:00:01", new[]
            {
                new byte[] { 0x81, 72, 98, 57 },
                new byte[] { 0x20, 1, 2, 3 },
                new byte[] { 0x81, 80, 97, 30 }
            });

            var readings = await Read("00:00:00:00:00:01", Mvx.IoCProvider.Resolve<IJumperProcessing>(), 2);

            // The 5.7 is interpolated the same way as the reading text, so the decimal separator
            // follows the current culture on both sides.
            Assert.Equal(new[] { $"72/98/{5.7}", "80/97/3" }, readings);
        }

        [Fact]
        public async Task ContecWritesTheStartCommandAndReadsPulseAndSpO2From8ByteFrames()
        {
            // The returned native device records every byte the plugin writes to its socket.
            var native = _radio.AddRfcommDevice("Contec", "00:00:00:00:00:02", new[]
            {
                new byte[] { 0x81, 0x10, 0x20, 0x05, 72, 98, 0, 0 },
                new byte[] { 0x05 },
                new byte[] { 0x82, 0x11, 0x21, 0x05, 0x80 | 80, 97, 0, 0 }
            });

            var readings = await Read("00:00:00:00:00:02", Mvx.IoCProvider.Resolve<IContecProcessing>(), 2);

            // The whole write history must equal this command, so any repeated or extra write
            // fails the test.
            Assert.Equal(new byte[] { 0x7D, 0x81, 0xA1, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 }, native.Written);
            // Contec readings leave PI empty, which is why each string ends in a slash.
            Assert.Equal(new[] { "72/98/", "80/97/" }, readings);
        }

        [Fact]
        public async Task ScanningAgainReportsEachDeviceOncePerScan()
        {
            _radio.AddGattDevice("Jumper", "00:00:00:00:00:01", new byte[0][]);
            var found = 0;
            // Interlocked is used because the counter is bumped from the plugin's callback while
            // the loop reads it.
            Adapter.OnDeviceFound += d => Interlocked.Increment(ref found);

            for (var scan = 1; scan <= 2; scan++)
            {
                await Adapter.StartScanningForDevicesAsync(CancellationToken.None);
                Assert.True(await LibDroid.WaitFor(() => !Adapter.IsScanning));
                // After scan n the total must be n, so the single device is counted once per scan:
                // neither dropped on a rescan nor reported twice.
                Assert.Equal(scan, found);
            }
        }

        [Fact]
        public async Task ADeviceOutOfRangeIsReportedDisconnectedWhenItsConnectFails()
        {
            // This address was never added to the radio, so the connect has nothing to reach.
            var device = new BluetoothDevice { Address = "00:00:00:00:00:09", NativeDevice = _radio.GetRemoteDevice("00:00:00:00:00:09") };
            var disconnected = new TaskCompletionSource<BluetoothDevice>();
            Adapter.DeviceDisconnected += d => disconnected.TrySetResult(d);

            // The failure is expected to surface only as a DeviceDisconnected event for this same
            // instance, not as an exception from this call.
            await Adapter.ConnectedDevice(device);

            Assert.Same(device, await disconnected.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task DisconnectingADeviceDisconnectsThatOneAndNotTheOneConnectedLater()
        {
            _radio.AddGattDevice("Jumper", "00:00:00:00:00:01", new byte[0][]);
            _radio.AddRfcommDevice("Contec", "00:00:00:00:00:02", new byte[0][]);
            var first = await Connect("00:00:00:00:00:01", null);
            var second = await Connect("00:00:00:00:00:02", null);
            var disconnected = new TaskCompletionSource<BluetoothDevice>();
            // The handler is subscribed only after both connects, so the awaited event can only
            // come from the disconnect below.
            Adapter.DeviceDisconnected += d => disconnected.TrySetResult(d);

            Adapter.DisonnectDevice(first);

            Assert.Same(first, await disconnected.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            // The later connection must survive the disconnection of the earlier one.
            Assert.True(second.IsConnected);
        }

        [Fact]
        public async Task ContecReadingAfterItsSocketFailedToConnectThrowsInsteadOfReportingNull()
        {
            _radio.AddGattDevice("Jumper", "00:00:00:00:00:01", new byte[0][]);
            // A Contec reader is attached to an address registered as a GATT device; this is the
            // setup in which the test expects the socket connect to fail.
            await Connect("00:00:00:00:00:01", Mvx.IoCProvider.Resolve<IContecProcessing>());
            var reported = 0;
            // The token cancels after one second, so a reading loop that never throws still ends.
            using var stop = new CancellationTokenSource(1000);

            var reading = Task.Run(() => Adapter.StartUpdateValue(7, data => reported++, stop.Token));

            // The failure must come out of the task as an IOException, and the callback must never
            // have been called.
            await Assert.ThrowsAsync<System.IO.IOException>(() => reading);
            Assert.Equal(0, reported);
        }
    }
}
