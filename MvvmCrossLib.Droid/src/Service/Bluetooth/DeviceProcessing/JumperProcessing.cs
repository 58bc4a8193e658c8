/*
 * Reads oximeter values from a BLE device through GATT notifications, advanced step by step by the
 * adapter's callbacks. StartUpdate takes the adapter's current Gatt and starts service discovery;
 * when that completes, the first notify-only characteristic is found and notification is enabled
 * by writing its first descriptor; when that write completes, a background loop reads the
 * characteristic's latest value until the token is cancelled. Nothing happens unless Adapter is
 * the Android BluetoothAdapter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Model;
using static MvvmCrossLib.Service.BluetoothService;
using MvvmCrossLib.Service.Interface;

namespace MvvmCrossLib.Droid.Service.Bluetooth.DeviceProcessing
{
    public class JumperProcessing : IJumperProcessing
    {
        private CancellationToken _token;
        private BluetoothGattCharacteristic _currCharacteristic;

        private BluetoothGatt _gatt;
        public MvvmCrossLib.Model.BluetoothDevice CurrentDevice { get; set; }

        public IBluetoothAdapter Adapter { get; set; }

        public string Name => "jumper";

        public ValueChangeDelegate ValueUpdate { get; set; }

        public JumperProcessing()
        {
        }

        public void StartUpdate(CancellationToken token)
        {
            _token = token;
            if (Adapter is BluetoothAdapter adapter)
            {
                _gatt = adapter.Gatt;
                // Replaces hooks any other processor set, so only this instance continues the
                // chain.
                adapter.OnServicesDiscoveredComplete = OnServicesDiscoveredComplete;
                adapter.OnDescriptorWriteComplete = OnDescriptorWriteComplete;
                _gatt.DiscoverServices();
            }
        }

        private void OnServicesDiscoveredComplete()
        {
            var characteristic = FindCharacteristicNotify(_gatt.Services);
            if (characteristic == null)
            {
                return;
            }

            _currCharacteristic = characteristic;
            SetCharacteristicNotification(_currCharacteristic);
        }

        private BluetoothGattCharacteristic FindCharacteristicNotify(IList<BluetoothGattService> services)
        {
            BluetoothGattCharacteristic bluetoothGattCharacteristic = null;
            foreach (var service in services)
            {
                var characteristics = service.Characteristics;
                foreach (var characteristic in characteristics)
                {
                    // Exact equality, so a characteristic that also has Read or any other flag is
                    // skipped; the first match in service order wins, and with none the chain
                    // stops.
                    if (characteristic.Properties == GattProperty.Notify)
                    {
                        bluetoothGattCharacteristic = characteristic;
                        break;
                    }
                }
                if (bluetoothGattCharacteristic != null)
                {
                    break;
                }
            }

            return bluetoothGattCharacteristic;
        }

        private void SetCharacteristicNotification(BluetoothGattCharacteristic characteristic)
        {
            // If enabling fails or there is no descriptor, no descriptor write happens and the
            // read loop never starts.
            if (!_gatt.SetCharacteristicNotification(characteristic, true))
            {
                return;
            }

            var descriptors = characteristic.Descriptors;
            if (descriptors.Count == 0)
            {
                return;
            }

            var descriptor = descriptors[0];
            // Only the first descriptor is written; its completion callback is what starts the
            // loop.
            descriptor.SetValue(BluetoothGattDescriptor.EnableNotificationValue.ToArray());
            _gatt.WriteDescriptor(descriptor);
        }

        private void OnDescriptorWriteComplete()
        {
            Task.Run(() =>
            {
                // GetValue returns the last value Android stored from a notification, so the loop
                // does not wait between passes and can hand the same reading over more than once.
                while (!_token.IsCancellationRequested)
                {
                    var data = GetData(_currCharacteristic);
                    if (data != null)
                    {
                        ValueUpdate?.Invoke(data);
                    }
                }

                // Notifications are turned off only after the loop ends on cancellation.
                _gatt.SetCharacteristicNotification(_currCharacteristic, false);
                Logs.LogInfo("Android Jumper StartUpdate finish get data");
            }, _token);
        }



        private OximeterData GetData(BluetoothGattCharacteristic characteristic)
        {
            OximeterData data = null;

            var value = characteristic.GetValue();
            if (value == null)
            {
                data = null;
            }
            else if (value[0] == 0x81)
            {
                // Only a packet whose first byte is 0x81 gets here; any other gives null, which
                // the loop skips. Example: 0x81 0x48 0x62 0x19 gives BPM 72, SpO2 98 and PI 2.5
                // (25 × 10 / 100).
                int bpm = value[1] & 0xFF;
                int oxymetry = value[2] & 0xFF;
                int pulse = value[3] & 0xFF;

                data = new OximeterData
                {
                    BpmValue = bpm.ToString(),
                    SpoValue = oxymetry.ToString(),
                    PiValue = ((pulse * 10.0) / 100.0).ToString()
                };
            }

            return data;
        }

        public void OnConnectedDevice()
        {
            
        }
    }
}
