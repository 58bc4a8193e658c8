/*
 * Base view model for screens that list Bluetooth devices. The constructor attaches handlers to
 * the BluetoothService's events and starts a scan on a background task. Discovered devices are
 * merged into Devices on the main thread, adapter state feeds IsBluetoothOn, and connection
 * changes refresh the matching list entry. The handlers are attached only in the constructor, not
 * in the base SubscribeEvents hook, and UnSubscribeEvents removes them when the view is destroyed,
 * after which no further service events arrive. The two-parameter class adds only the result
 * plumbing that MvvmCross needs.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCrossLib.Model;
using MvvmCrossLib.Service;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using static MvvmCrossLib.Service.BluetoothService;

namespace MvvmCrossLib.ViewModel
{
    public class BaseBluetoothViewModel<T> : BaseViewModel<T> where T : class
    {
        private MvxObservableCollection<BluetoothDevice> _devices = new MvxObservableCollection<BluetoothDevice>();
        /// <summary>
        /// Replacing the whole collection raises a change for Devices. Adding in place raises the
        /// observable collection's own change events instead.
        /// </summary>
        public MvxObservableCollection<BluetoothDevice> Devices { get => _devices; set { _devices = value; RaisePropertyChanged(() => Devices); } }
        protected readonly BluetoothService _bluetoothService;
        private bool _isBluetoothOn;

        public bool IsBluetoothOn { get => _isBluetoothOn; set { _isBluetoothOn = value; RaisePropertyChanged(() => IsBluetoothOn); } }

        /// <summary>
        /// Read straight from the service, so bindings update only when a change for IsRefreshing
        /// is raised, as OnAdapterScanTimeoutElapsed does.
        /// </summary>
        public bool IsRefreshing { get => _bluetoothService.IsRefreshing; }

        /// <summary>
        /// Reload list device
        /// </summary>
        public ICommand ReloadCommand
        {
            get
            {
                // Each read builds a new command, and running it starts another scan.
                return new MvxCommand(async () =>
               {
                   await StartScanDevices();
               });
            }
        }

        public BaseBluetoothViewModel(BluetoothService service, IMvxNavigationService navigationService) : base(navigationService)
        {
            _bluetoothService = service;

            // subscribe event            
            SubscribeEvent();
            // Not awaited, so the constructor returns while the first scan is still starting.
            Task.Run(async () =>
            {
                await StartScanDevices();
            });
        }

        private async Task StartScanDevices()
        {
            await Task.Run(async () =>
            {
                await _bluetoothService.StartScanDevice();
            });
        }

        /// <summary>
        /// Every handler added here is removed in UnSubscribeEvents; keep the two lists in step.
        /// </summary>
        private void SubscribeEvent()
        {
            // Schedule device service
            _bluetoothService.OnDeviceDiscoveredAction += OnDeviceDiscover;

            // On bluetooth status change
            _bluetoothService.OnStateChangeAction += OnStateChange;
            _bluetoothService.OnAdapterScanTimeoutElapsed += OnAdapterScanTimeoutElapsed;

            // on connection state change
            _bluetoothService.OnDeviceConnectionLostAction += OnDeviceConnectionLost;
            _bluetoothService.OnDeviceDisconnectedAction += OnDeviceDisconnected;
            _bluetoothService.OnDeviceConnectionAction += OnDeviceConnection;
        }

        // Called by the base lifecycle when the view is destroyed.
        protected override void UnSubscribeEvents()
        {
            _bluetoothService.OnDeviceDiscoveredAction -= OnDeviceDiscover;
            _bluetoothService.OnStateChangeAction -= OnStateChange;
            _bluetoothService.OnAdapterScanTimeoutElapsed -= OnAdapterScanTimeoutElapsed;
            _bluetoothService.OnDeviceConnectionLostAction -= OnDeviceConnectionLost;
            _bluetoothService.OnDeviceDisconnectedAction -= OnDeviceDisconnected;
            _bluetoothService.OnDeviceConnectionAction -= OnDeviceConnection;
        }

        /// <summary>
        /// Empty hook for subclasses, called when the service reports a connection.
        /// </summary>
        protected virtual void OnDeviceConnection(BluetoothDevice device)
        {

        }

        /// <summary>
        /// Device adddedd to bluetooth
        /// </summary>
        /// <param name="device"></param>
        protected virtual void OnDeviceDiscover(BluetoothDevice device)
        {
            // The list is changed on the main thread because bound views read it. Entries are
            // matched by Address, so a repeat discovery updates the existing entry and each
            // address appears once however often it is reported.
            InvokeOnMainThread(() =>
            {
                var item = Devices.FirstOrDefault(d => d.Address == device.Address);
                if (item != null)
                {
                    item.Update();
                }
                else
                {
                    Devices.Add(device);
                    RaisePropertyChanged(() => Devices);
                }
            });
        }

        /// <summary>
        /// On Bluetooth status change
        /// </summary>
        /// <param name="isOn"></param>
        private void OnStateChange(bool isOn)
        {
            IsBluetoothOn = isOn;
        }

        private void OnAdapterScanTimeoutElapsed()
        {
            RaisePropertyChanged(() => IsRefreshing);
            if (!_bluetoothService.IsOnBloetooth())
            {
                ShowAlert("", "Please activate bluetooth phone!");
            }
        }

        /// <summary>
        /// On device connection lost (normal disconnect)
        /// </summary>
        /// <param name="device"></param>
        private void OnDeviceConnectionLost(BluetoothDevice device)
        {
            // Unlike discovery, matching here is by Id and runs on the caller's thread; a device
            // not in the list is ignored.
            var item = Devices.FirstOrDefault(d => d.Id == device.Id);
            item?.Update();
        }

        /// <summary>
        /// On device disconnected
        /// </summary>
        /// <param name="device"></param>
        private void OnDeviceDisconnected(BluetoothDevice device)
        {
            // As for a lost connection: matched by Id, and nothing happens when the device is not
            // listed.
            var item = Devices.FirstOrDefault(d => d.Id == device.Id);
            item?.Update();
        }

        /// <summary>
        /// Connect to device
        /// </summary>
        /// <param name="device"></param>
        public virtual void SetConnectedDevice(BluetoothDevice device)
        {
        }

        /// <summary>
        /// Disconnect to device
        /// </summary>
        /// <param name="device"></param>
        public virtual void DisconnectDevice(BluetoothDevice device)
        {
        }
    }

    /// <summary>
    /// Adds CloseCompletionSource, which IMvxViewModel&lt;TParameter, TReturn&gt; requires for
    /// returning a result.
    /// </summary>
    public class BaseBluetoothViewModel<TParameter, TReturn> : BaseBluetoothViewModel<TParameter>, IMvxViewModel<TParameter, TReturn>
        where TParameter : class
        where TReturn : class
    {
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public BaseBluetoothViewModel(BluetoothService service, IMvxNavigationService navigationService) : base(service, navigationService)
        {

        }
    }
}
