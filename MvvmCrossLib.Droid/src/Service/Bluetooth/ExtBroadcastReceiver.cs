/*
 * Forwards the device from each Bluetooth ActionFound broadcast to the adapter's OnLeScan, passing
 * rssi 0 and no scan record; other actions are ignored.
 */
using System;
using Android.Content;
using Android.Bluetooth;
using MvvmCrossLib.Helper.Logs;

namespace MvvmCrossLib.Droid.Service.Bluetooth
{
    public class ExtBroadcastReceiver : BroadcastReceiver
    {
        private BluetoothAdapter _adapter;

        public ExtBroadcastReceiver(BluetoothAdapter adapter)
        {
            _adapter = adapter;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var action = intent.Action;
            if (action == BluetoothDevice.ActionFound)
            {
                BluetoothDevice device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                Logs.LogInfo($"ExtBroadcastReceiver found device with name {device.Name}");
                // Android delivers broadcasts to a receiver registered without a handler on the
                // main thread, so OnDeviceFound subscribers run there.
                _adapter.OnLeScan(device, 0, null);
            }
        }

    }
}
