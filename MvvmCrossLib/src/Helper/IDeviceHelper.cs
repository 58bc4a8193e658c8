/*
 * Platform contract for device facts: name, identifier, time zone, a full DeviceInfo, and a
 * connection limit it can read and set.
 */
namespace MvvmCrossLib.Helper
{
    public interface IDeviceHelper
    {
        string DeviceName();

        DeviceInfo GetDeviceInfo();

        int GetConnectionLimit();

        void SetConnectionLimit(int connectionLimit);

        string GetDeviceIdentifier();

        string GetTimeZone();
    }
}
