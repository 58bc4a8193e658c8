/*
 * Receives Android GATT events for every connection the adapter opens and passes them to that
 * BluetoothAdapter, keeping its Gatt property on the most recently connected handle.
 */
using Android.Bluetooth;

namespace MvvmCrossLib.Droid.Service.Bluetooth
{
    public class GattCallback : BluetoothGattCallback
    {
        private BluetoothAdapter _adapter;

        public GattCallback(BluetoothAdapter adapter)
        {
            _adapter = adapter;
        }

        /// <summary>
        /// Non-success statuses are dropped, except a disconnect: a lost link or failed connect
        /// arrives as a disconnect with an error status and is reported like any other.
        /// </summary>
        public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
        {
            base.OnConnectionStateChange(gatt, status, newState);

            if (status != GattStatus.Success && newState != ProfileState.Disconnected)
            {
                return;
            }

            switch (newState)
            {
                case ProfileState.Connected:
                    // Set before OnDeviceConnected so a processor started from that call already
                    // sees this handle.
                    _adapter.Gatt = gatt;
                    _adapter.OnDeviceConnected(gatt);
                    break;
                case ProfileState.Disconnected:
                    // Cleared only when it is this same handle, so an older device disconnecting
                    // leaves a newer device's handle in place.
                    if (_adapter.Gatt == gatt)
                    {
                        _adapter.Gatt = null;
                    }
                    _adapter.OnDeviceDisconnected(gatt);
                    // Closed after the adapter has been told, releasing the client; this handle
                    // must not be used again.
                    gatt.Close();
                    break;
                case ProfileState.Connecting:
                case ProfileState.Disconnecting:
                    break;
            }
        }

        public override void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
        {
            base.OnServicesDiscovered(gatt, status);
            // Status is not passed on, so the adapter's hook runs after a failed discovery or
            // write as well.
            _adapter.OnServicesDiscovered(gatt);
        }

        public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
        {
            base.OnDescriptorWrite(gatt, descriptor, status);
            _adapter.OnDescriptorWrite(gatt);
        }
    }
}
