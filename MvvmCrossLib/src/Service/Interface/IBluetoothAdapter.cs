/*
 * Platform Bluetooth contract: it scans under a cancellation token, raises found, connected and
 * disconnected events, connects devices and streams readings per device id.
 */
using System.Threading;
using System.Threading.Tasks;
using MvvmCrossLib.Model;
using static MvvmCrossLib.Service.BluetoothService;

namespace MvvmCrossLib.Service.Interface
{
    public interface IBluetoothAdapter
    {
        event EventDeviceDelegate OnDeviceFound;
        event EventDeviceDelegate DeviceConnected;
        event EventDeviceDelegate DeviceDisconnected;

        bool IsScanning { get; }
        bool IsOnBluetooth { get; }

        /// <summary>
        /// Returns once scanning has started; IsScanning tells whether it is still running, and
        /// cancelling the token ends it.
        /// </summary>
        Task StartScanningForDevicesAsync(CancellationToken token);

        Task ConnectedDevice(BluetoothDevice device);

        Task ConnectToDevice(string address);

        BluetoothDevice GetDeviceFromGuid(string guid);

        void DisonnectDevice(BluetoothDevice device);

        /// <summary>
        /// Keyed by BluetoothDevice.InnerDeviceId; readings go to the delegate until the token is
        /// cancelled or StopUpdateValue gets the same id and delegate.
        /// </summary>
        void StartUpdateValue(int innerDeviceId, ValueChangeDelegate valueChangeDelegate, CancellationToken token);

        void StopUpdateValue(int innerDeviceId, ValueChangeDelegate valueChangeDelegate);
    }
}
