using System.ComponentModel;
using MvvmCrossLib.Service.Interface;

namespace MvvmCrossLib.Model
{
    /// <summary>
    /// Portable wrapper of a remote device; NativeDevice holds the platform's object.
    /// </summary>
    public class BluetoothDevice : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The address identifies the device.
        /// </summary>
        public string Id => Address;
        public string Name { get; set; }
        public string Address { get; set; }
        public object NativeDevice { get; set; }
        public bool IsConnected { get; set; }
        public int InnerDeviceId { get; set; }
        public IDeviceProcessing DeviceProcessing { get; set; }

        /// <summary>
        /// Tells bound views to read all properties again.
        /// </summary>
        public void Update()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
