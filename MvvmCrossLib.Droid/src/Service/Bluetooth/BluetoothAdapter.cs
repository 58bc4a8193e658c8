/*
 * Wraps Android's default Bluetooth adapter to discover devices, open GATT connections and start
 * per-device data processing. Discovery broadcasts reach ExtBroadcastReceiver, which hands each
 * device to OnLeScan and on to OnDeviceFound subscribers. ConnectedDevice lists a device and asks
 * Android to connect with the shared GattCallback, which later reports connection, disconnection,
 * service discovery and descriptor writes back through the public On methods. Processors such as
 * JumperProcessing hook OnServicesDiscoveredComplete and OnDescriptorWriteComplete, and a device
 * must be listed before callbacks for its address arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Java.Lang;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Model;
using static MvvmCrossLib.Service.BluetoothService;
using MvvmCrossLib.Service.Interface;
using BluetoothDevice = MvvmCrossLib.Model.BluetoothDevice;

namespace MvvmCrossLib.Droid.Service.Bluetooth
{
    /// <summary>
    /// Keeps one callback for all devices, so Gatt always reflects the last device that
    /// connected; each connected device's own GATT handle is kept by address for disconnecting.
    /// </summary>
    public class BluetoothAdapter : IBluetoothAdapter
    {

        private readonly GattCallback _gattCallback;
        /// <summary>
        /// Maps each device address to that device's own GATT handle; filled on connect, emptied on
        /// disconnect and read by DisonnectDevice.
        /// </summary>
        private readonly Dictionary<string, BluetoothGatt> _gatts = new Dictionary<string, BluetoothGatt>();
        private ExtBroadcastReceiver _receiver;
        /// <summary>
        /// DefaultAdapter is null on hardware without Bluetooth, which the two properties below
        /// report as false.
        /// </summary>
        private Android.Bluetooth.BluetoothAdapter _bluetoothAdapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
        public List<BluetoothDevice> ConnectedDevicesList { get; set; } = new List<BluetoothDevice>();
        public BluetoothGatt Gatt { get; set; }
        /// <summary>
        /// Single-slot hooks, not events: assigning replaces whatever a processor set before, so
        /// only the last StartUpdate caller hears service discovery and descriptor writes.
        /// </summary>
        public Action OnServicesDiscoveredComplete;
        public Action OnDescriptorWriteComplete;

        public BluetoothAdapter()
        {
            _gattCallback = new GattCallback(this);
        }

        public event EventDeviceDelegate OnDeviceFound;

        public event EventDeviceDelegate DeviceDisconnected;

        public event EventDeviceDelegate DeviceConnected;

        public bool IsScanning
        {
            get
            {
                if (_bluetoothAdapter == null)
                {
                    return false;
                }
                return _bluetoothAdapter.IsDiscovering;
            }
        }

        public bool IsOnBluetooth
        {
            get
            {
                if (_bluetoothAdapter == null)
                {
                    return false;
                }

                return _bluetoothAdapter.IsEnabled;
            }
        }

        /// <summary>
        /// Registers the receiver on the first call only and keeps it, so repeated scans deliver
        /// each found device once.
        /// </summary>
        public async Task StartScanningForDevicesAsync(CancellationToken token)
        {
            // The token only keeps the task from starting if already cancelled; it does not stop a
            // discovery that has begun.
            await Task.Run(() =>
                {
                    try
                    {
                        IntentFilter filter = new IntentFilter(Android.Bluetooth.BluetoothDevice.ActionFound);
                        if (_receiver == null)
                        {
                            _receiver = new ExtBroadcastReceiver(this);
                            Application.Context.RegisterReceiver(_receiver, filter);
                        }
                        // Found devices arrive later as ActionFound broadcasts, not from this
                        // call; an exception here, such as from a null adapter, is only logged.
                        _bluetoothAdapter.StartDiscovery();
                    }
                    catch (System.Exception ex)
                    {
                        Logs.LogEx(ex, "BluetoothAdapter StartScanningForDevicesAsync is failed");
                    }
                    return;
                }, token);

        }

        /// <summary>
        /// Called by the broadcast receiver with rssi 0 and no scan record; neither is used, and
        /// each call raises OnDeviceFound with a fresh wrapper.
        /// </summary>
        public void OnLeScan(Android.Bluetooth.BluetoothDevice device, int rssi, byte[] scanRecord)
        {
            BluetoothDevice btDevice = new BluetoothDevice()
            {
                Name = device.Name,
                Address = device.Address,
                NativeDevice = device
            };
            OnDeviceFound?.Invoke(btDevice);
        }

        private void OnDeviceDiscovered(BluetoothDevice device)
        {
            OnDeviceFound?.Invoke(device);
        }
        /// <summary>
        /// Runs on the GATT callback's thread. The device must already be listed, which
        /// ConnectedDevice ensures; its processor gets the device and is told the link is up before
        /// DeviceConnected subscribers hear of it.
        /// </summary>
        public void OnDeviceConnected(BluetoothGatt gatt)
        {
            string address = gatt.Device.Address;
            var device = ConnectedDevicesList.FirstOrDefault(d => d.Address.Equals(address));
            _gatts[address] = gatt;
            device.IsConnected = true;
            if (device.DeviceProcessing != null)
            {
                device.DeviceProcessing.CurrentDevice = device;
                device.DeviceProcessing.OnConnectedDevice();
            }

            DeviceConnected?.Invoke(device);
        }

        public void OnDeviceDisconnected(BluetoothGatt gatt)
        {
            string address = gatt.Device.Address;
            var device = ConnectedDevicesList.FirstOrDefault(d => d.Address.Equals(address));
            // The handle is dropped here because GattCallback closes it right after this returns.
            _gatts.Remove(address);
            device.IsConnected = false;
            DeviceDisconnected?.Invoke(device);
        }

        /// <summary>
        /// Adds the device before connecting, in place of an earlier entry with its address, so the
        /// callback can look it up by address.
        /// </summary>
        public Task ConnectedDevice(BluetoothDevice device)
        {
            if (device == null)
            {
                return Task.FromResult(false);
            }

            var androidDevice = device.NativeDevice as Android.Bluetooth.BluetoothDevice;
            if (androidDevice == null)
            {
                return Task.FromResult(false);
            }
            ConnectedDevicesList.RemoveAll(d => d.Address.Equals(device.Address));
            ConnectedDevicesList.Add(device);

            // Three paths by API level: below 21 no transport can be chosen; on 21 and 22 the
            // four-argument connectGatt is called through Java reflection with TRANSPORT_LE read
            // from the device class; from 23 the public overload selects LE transport.
            if ((int)Build.VERSION.SdkInt < 21)//Lolipop
            {
                androidDevice.ConnectGatt(Android.App.Application.Context, false, _gattCallback);
            }
            else if ((int)Build.VERSION.SdkInt < 23)//marshmallow
            {
                var transportLePropertyName = "TRANSPORT_LE";
                var connectGattMethod = androidDevice.Class.GetDeclaredMethod("connectGatt", Java.Lang.Class.FromType(typeof(Android.Content.Context)), Java.Lang.Boolean.Type,
                    Java.Lang.Class.FromType(typeof(BluetoothGattCallback)), Java.Lang.Integer.Type);
                var transportLeValue = androidDevice.Class.GetDeclaredField(transportLePropertyName).GetInt(null);
                connectGattMethod.Invoke(androidDevice, Android.App.Application.Context, new Java.Lang.Boolean(false), _gattCallback, new Java.Lang.Integer(transportLeValue));
            }
            else
            {
                androidDevice.ConnectGatt(Android.App.Application.Context, false, _gattCallback, BluetoothTransports.Le);
            }

            // True only means the connect was requested; success or failure arrives later through
            // GattCallback.
            return Task.FromResult(true);
        }

        public async Task ConnectToDevice(string address)
        {
            // The wrapper built from GetRemoteDevice carries only name, address and native device,
            // and ConnectedDevice then puts it in place of any listed entry with that address.
            var foundDevice = GetDeviceByAddress(address);
            if (foundDevice != null)
            {
                await ConnectedDevice(foundDevice);
            }
        }

        /// <summary>
        /// Returns the listed device whose Address equals the given string, or null if none does.
        /// </summary>
        public BluetoothDevice GetDeviceFromGuid(string guid)
        {
            return ConnectedDevicesList.FirstOrDefault(d => d.Address.Equals(guid));
        }

        private BluetoothDevice GetDeviceByAddress(string address)
        {
            BluetoothDevice deviceInfo = null;
            try
            {
                // GetRemoteDevice throws on a malformed address; that is logged and null returned,
                // so ConnectToDevice then does nothing.
                var device = _bluetoothAdapter.GetRemoteDevice(address);
                if (device != null)
                {
                    deviceInfo = new BluetoothDevice();
                    deviceInfo.Name = device.Name;
                    deviceInfo.Address = device.Address;
                    deviceInfo.NativeDevice = device;
                }
            }
            catch (System.Exception ex)
            {
                Logs.LogEx(ex, "Android BluetoothAdapter GetDeviceByAddress is failed");
            }

            return deviceInfo;
        }

        public void DisonnectDevice(BluetoothDevice device)
        {
            // With no stored handle, for a device never connected or already disconnected, nothing
            // happens; otherwise the outcome arrives later as a disconnect callback.
            if (device != null && _gatts.TryGetValue(device.Address, out var gatt))
            {
                gatt.Disconnect();
            }
        }

        /// <summary>
        /// Requires a listed device with this InnerDeviceId and a DeviceProcessing. Adapter is set
        /// before StartUpdate because JumperProcessing reads its Gatt; with ContecProcessing,
        /// StartUpdate blocks this thread until the token is cancelled.
        /// </summary>
        public void StartUpdateValue(int innerDeviceId, ValueChangeDelegate valueChangeDelegate, CancellationToken token)
        {
            var device = ConnectedDevicesList.FirstOrDefault(d => d.InnerDeviceId == innerDeviceId);
            device.DeviceProcessing.Adapter = this;
            device.DeviceProcessing.ValueUpdate += valueChangeDelegate;
            device.DeviceProcessing.StartUpdate(token);
        }

        /// <summary>
        /// Only unsubscribes; the processing loop keeps running until its token is cancelled.
        /// </summary>
        public void StopUpdateValue(int innerDeviceId, ValueChangeDelegate valueChangeDelegate)
        {
            var device = ConnectedDevicesList.FirstOrDefault(d => d.InnerDeviceId == innerDeviceId);
            device.DeviceProcessing.ValueUpdate -= valueChangeDelegate;
        }

        public void OnServicesDiscovered(BluetoothGatt gatt)
        {
            OnServicesDiscoveredComplete?.Invoke();
        }

        public void OnDescriptorWrite(BluetoothGatt gatt)
        {
            OnDescriptorWriteComplete?.Invoke();
        }
    }
}
