/*
 * Plain set of device, screen and memory facts as IDeviceHelper.GetDeviceInfo returns them, with
 * no logic of its own.
 */
namespace MvvmCrossLib.Helper
{
    public class DeviceInfo
    {
        public string OsVersion { get; set; }
        public string TimeZone { get; set; }
        public string DeviceName { get; set; }
        public string Manufacturer { get; set; }
        public string PhoneType { get; set; }
        public string Operator { get; set; }
        public string Brand { get; set; }
        public string SoftwareVersion { get; set; }
        public string Identifier { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float ScreenWidth { get; set; }
        public float ScreenHeight { get; set; }
        public float Scale { get; set; }
        public float XDpi { get; set; }
        public float YDpi { get; set; }
        public float WidthInches { get; set; }
        public float HeightInches { get; set; }
        public double DiagonalInches { get; set; }
        /// <summary>
        /// The memory figures are longs, so sizes beyond the int range still fit.
        /// </summary>
        public long TotalDeviceMemory { get; set; }
        public long FreeAppMemory { get; set; }
        public long TotalAppMemory { get; set; }
        public long MaxAppMemory { get; set; }
    }
}
