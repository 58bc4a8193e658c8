/*
 * One scan request becomes a fixed time window. The service reports whether the radio is on,
 * starts the adapter's scan with a token that cancels itself, waits on that token, and then
 * signals the end. IsRefreshing is the only state shared between calls, and it keeps the windows
 * from overlapping.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCrossLib.Model;
using MvvmCrossLib.Service.Interface;

namespace MvvmCrossLib.Service
{
    /// <summary>
    /// Scans through the platform's IBluetoothAdapter and passes its events on as the actions
    /// below.
    /// </summary>
    public class BluetoothService
    {
        public delegate void EventDeviceDelegate(BluetoothDevice device);
        public delegate void ValueChangeDelegate(OximeterData data);

        /// <summary>
        /// Length of the window; the CancellationTokenSource below cancels itself after it.
        /// </summary>
        private const int ScanTimeoutMilliseconds = 10000;

        private readonly IBluetoothAdapter _adapter;

        public bool IsRefreshing { get; private set; }

        public Action<BluetoothDevice> OnDeviceDiscoveredAction;
        public Action<BluetoothDevice> OnDeviceConnectionLostAction;
        public Action<BluetoothDevice> OnDeviceDisconnectedAction;
        public Action<BluetoothDevice> OnDeviceConnectionAction;
        public Action<bool> OnStateChangeAction;
        public Action OnAdapterScanTimeoutElapsed;

        public BluetoothService(IBluetoothAdapter adapter)
        {
            _adapter = adapter;
            // Each lambda reads its field when the event fires, so actions set after construction
            // still receive events.
            _adapter.OnDeviceFound += device => OnDeviceDiscoveredAction?.Invoke(device);
            _adapter.DeviceConnected += device => OnDeviceConnectionAction?.Invoke(device);
            _adapter.DeviceDisconnected += device => OnDeviceDisconnectedAction?.Invoke(device);
        }

        public bool IsOnBloetooth()
        {
            return _adapter.IsOnBluetooth;
        }

        /// <summary>
        /// Reports the radio state, scans until the timeout (at once when the radio is off), then
        /// raises OnAdapterScanTimeoutElapsed. A call while a scan runs does nothing.
        /// </summary>
        public async Task StartScanDevice()
        {
            // A second call during a scan returns at once and does not raise
            // OnAdapterScanTimeoutElapsed.
            if (IsRefreshing)
            {
                return;
            }
            var isOn = IsOnBloetooth();
            OnStateChangeAction?.Invoke(isOn);
            if (isOn)
            {
                IsRefreshing = true;
                using (var cancellation = new CancellationTokenSource(ScanTimeoutMilliseconds))
                {
                    try
                    {
                        // If the adapter's scan start waits on the token past the timeout, it
                        // throws here and the delay below is skipped.
                        await _adapter.StartScanningForDevicesAsync(cancellation.Token);
                        // Waits out the rest of the window until the token cancels it, e.g. a scan
                        // start that returns after 2 s leaves about 8 s here.
                        await Task.Delay(Timeout.Infinite, cancellation.Token);
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
                // Cleared when the window ends, so the next StartScanDevice call can start a new
                // scan.
                IsRefreshing = false;
            }
            // Also raised when the radio is off, right after OnStateChangeAction(false).
            OnAdapterScanTimeoutElapsed?.Invoke();
        }
    }
}
