// A short example of the library (MvvmCrossLib + MvvmCrossLib.Droid) on the stand-in phone: it puts one Jumper (GATT) and one Contec (RFCOMM)
// oximeter in range, carrying frames built from the numbers given on the command line, scans, connects to each and
// prints the readings the library parsed; then it talks to a local TCP peer through TransportResource.
// Usage: dotnet run --project examples/LibraryExample -- PULSE SPO2 [PULSE SPO2 ...]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCrossLib.Droid;
using MvvmCrossLib.Droid.Net.Socket;
using MvvmCrossLib.Model;
using MvvmCrossLib.Service.Interface;
using Radio = Android.Bluetooth.BluetoothAdapter;

namespace LibraryExample
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            var numbers = args.Select(a => int.TryParse(a, out var n) && n >= 0 && n < 128 ? n : -1).ToArray();
            if (numbers.Length == 0 || numbers.Length % 2 != 0 || numbers.Contains(-1))
            {
                Console.WriteLine("usage: LibraryExample PULSE SPO2 [PULSE SPO2 ...]   (each 0..127)");
                return 1;
            }

            var readings = Enumerable.Range(0, numbers.Length / 2).Select(i => (Pulse: numbers[2 * i], SpO2: numbers[2 * i + 1])).ToList();
            // Jumper notifies 0x81, pulse, SpO2, PI x10 (here the reading's number; a frame of another kind in between is ignored);
            // Contec streams 8-byte frames: start byte with bit 7 set, pulse in byte 4, SpO2 in byte 5.
            var jumperFrames = readings.SelectMany((r, i) => new[] { new byte[] { 0x81, (byte)r.Pulse, (byte)r.SpO2, (byte)(i + 1) }, new byte[] { 0x80, 0, 0, 0 } });
            var contecFrames = readings.Select(r => new byte[] { 0x80, 0x10, 0x20, 0x05, (byte)r.Pulse, (byte)r.SpO2, 0, 0 });
            Radio.DefaultAdapter.AddGattDevice("Jumper oximeter", "00:11:22:33:44:01", jumperFrames);
            Radio.DefaultAdapter.AddRfcommDevice("Contec oximeter", "00:11:22:33:44:02", contecFrames);

            MvxIoCProvider.Initialize();
            new BluetoothPlugin().Load();
            var adapter = Mvx.IoCProvider.Resolve<IBluetoothAdapter>();

            var found = new List<BluetoothDevice>();
            adapter.OnDeviceFound += device =>
            {
                lock (found)
                {
                    found.Add(device);
                }
            };
            await adapter.StartScanningForDevicesAsync(CancellationToken.None);
            while (adapter.IsScanning || found.Count < 2)
            {
                await Task.Delay(20);
            }

            var id = 0;
            foreach (var device in found.OrderBy(d => d.Name))
            {
                Console.WriteLine($"found {device.Name} at {device.Address}");
                device.InnerDeviceId = ++id;
                device.DeviceProcessing = device.Name.StartsWith("Jumper")
                    ? Mvx.IoCProvider.Resolve<IJumperProcessing>()
                    : Mvx.IoCProvider.Resolve<IContecProcessing>();
                await Read(adapter, device, readings.Count);
            }

            await Echo(string.Join(' ', args));
            return 0;
        }

        private static async Task Read(IBluetoothAdapter adapter, BluetoothDevice device, int count)
        {
            var connected = new TaskCompletionSource<bool>();
            adapter.DeviceConnected += d => connected.TrySetResult(d == device);
            await adapter.ConnectedDevice(device);
            await connected.Task.WaitAsync(TimeSpan.FromSeconds(5));

            var got = new List<OximeterData>();
            using var stop = new CancellationTokenSource();
            void OnValue(OximeterData data)
            {
                lock (got)
                {
                    // Jumper reports its last value again on every poll, so there only changes count.
                    var last = got.LastOrDefault();
                    if (!(device.DeviceProcessing is IJumperProcessing) || last == null || (last.BpmValue, last.SpoValue, last.PiValue) != (data.BpmValue, data.SpoValue, data.PiValue))
                    {
                        got.Add(data);
                        Console.WriteLine($"  {device.DeviceProcessing.Name}: pulse {data.BpmValue} bpm, SpO2 {data.SpoValue} %" + (data.PiValue != null ? $", PI {data.PiValue}" : ""));
                    }

                    if (got.Count == count)
                    {
                        stop.Cancel();
                    }
                }
            }

            // The Contec reader blocks its thread while it reads, so both run off this one.
            _ = Task.Run(() => adapter.StartUpdateValue(device.InnerDeviceId, OnValue, stop.Token));
            await Task.Delay(Timeout.Infinite, stop.Token).ContinueWith(_ => { });
        }

        private static async Task Echo(string message)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var peer = Task.Run(async () =>
            {
                using var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var header = new byte[10];
                await stream.ReadExactlyAsync(header);
                var body = new byte[int.Parse(Encoding.ASCII.GetString(header, 1, 8))];
                await stream.ReadExactlyAsync(body);
                var reply = Encoding.UTF8.GetBytes("echo: " + Encoding.UTF8.GetString(body));
                await stream.WriteAsync(Encoding.ASCII.GetBytes($"#{reply.Length:D8}#").Concat(reply).ToArray());
            });

            var transport = new TransportResource { Host = "localhost", Port = ((IPEndPoint)listener.LocalEndpoint).Port };
            var received = new TaskCompletionSource<string>();
            transport.DataReceived += data => received.TrySetResult(Encoding.UTF8.GetString(data));
            await transport.ConnectAsync();
            await transport.SendData(Encoding.UTF8.GetBytes(message));
            Console.WriteLine($"sent \"{message}\" over TCP, received \"{await received.Task.WaitAsync(TimeSpan.FromSeconds(5))}\"");
            await transport.Logout();
            await peer;
            listener.Stop();
        }
    }
}
