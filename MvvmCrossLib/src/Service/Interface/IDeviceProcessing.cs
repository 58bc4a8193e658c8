using System.Threading;
using MvvmCrossLib.Model;
using static MvvmCrossLib.Service.BluetoothService;

namespace MvvmCrossLib.Service.Interface
{
    /// <summary>
    /// Reads measurements from one kind of device and reports them through ValueUpdate.
    /// </summary>
    public interface IDeviceProcessing
    {
        BluetoothDevice CurrentDevice { get; set; }
        IBluetoothAdapter Adapter { get; set; }
        string Name { get; }
        ValueChangeDelegate ValueUpdate { get; set; }

        void StartUpdate(CancellationToken token);

        void OnConnectedDevice();
    }

    public interface IJumperProcessing : IDeviceProcessing
    {
    }

    public interface IContecProcessing : IDeviceProcessing
    {
    }
}
