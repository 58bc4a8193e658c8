/*
 * Reads Android build, display, memory, telephony and identifier details into a DeviceInfo, and
 * reads or sets the process-wide default HTTP connection limit. GetDeviceInfo fills fields one by
 * one and returns the object even when a step throws, so the later fields then keep their
 * defaults.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Telephony;
using Android.Util;
using Java.Lang;
using Java.Util;
using MvvmCrossLib.Helper;
using MvvmCrossLib.Helper.Logs;

namespace MvvmCrossLib.Droid.Helper
{

    public class DeviceHelper : IDeviceHelper
    {
        public string DeviceName()
        {
            return Build.Model;
        }

        public DeviceInfo GetDeviceInfo()
        {
            DeviceInfo deviceInfo = new DeviceInfo();
            // Only Java exceptions are caught here; a failure partway leaves the remaining fields
            // at their defaults, and the partly filled object is still returned.
            try
            {
                deviceInfo.OsVersion = Build.VERSION.Release;
                deviceInfo.TimeZone = Java.Util.TimeZone.Default.ID;
                deviceInfo.DeviceName = Build.Model;
                deviceInfo.Manufacturer = Build.Manufacturer;
                DisplayMetrics metrics = Application.Context.Resources.DisplayMetrics;
                deviceInfo.WidthPixels = metrics.WidthPixels;
                deviceInfo.HeightPixels = metrics.HeightPixels;
                // Dividing by Density gives density-independent size: 1080 px at density 2.625 is
                // about 411.4.
                deviceInfo.ScreenWidth = metrics.WidthPixels / metrics.Density;
                deviceInfo.ScreenHeight = metrics.HeightPixels / metrics.Density;
                deviceInfo.Scale = metrics.Density;
                // Physical size uses the real dpi: 1080 px at 420 xdpi is 2.57 in, 2220 px at 420
                // ydpi is 5.29 in, and the diagonal below is the Pythagorean result, about 5.88
                // in.
                deviceInfo.WidthInches = deviceInfo.WidthPixels / metrics.Xdpi;
                deviceInfo.HeightInches = deviceInfo.HeightPixels / metrics.Ydpi;
                deviceInfo.DiagonalInches = System.Math.Sqrt(deviceInfo.WidthInches * deviceInfo.WidthInches + deviceInfo.HeightInches * deviceInfo.HeightInches);
                deviceInfo.XDpi = metrics.Xdpi;
                deviceInfo.YDpi = metrics.Ydpi;

                ActivityManager.MemoryInfo memInfo = new ActivityManager.MemoryInfo();
                var activityManager = Application.Context.GetSystemService(Context.ActivityService) as ActivityManager;
                if (activityManager != null)
                {
                    activityManager.GetMemoryInfo(memInfo);
                }
                // If the ActivityManager is unavailable, memInfo is never filled and both memory
                // fields get the values of a fresh MemoryInfo.
                deviceInfo.TotalDeviceMemory = memInfo.TotalMem;
                deviceInfo.FreeAppMemory = memInfo.AvailMem;
                var manager = (TelephonyManager)Application.Context.GetSystemService(Context.TelephonyService);
                deviceInfo.PhoneType = manager.PhoneType.ToString();
                deviceInfo.Operator = manager.NetworkOperatorName;
                deviceInfo.Brand = Build.Brand;
                deviceInfo.SoftwareVersion = "Android";

                // Kept in its own try so a failure reading the Java runtime heap figures still
                // lets the identifier be filled.
                try
                {
                    Runtime runtime = Runtime.GetRuntime();
                    // TotalMemory is the heap the Java runtime currently holds and MaxMemory the
                    // most it will try to use, both in bytes.
                    deviceInfo.TotalAppMemory = runtime.TotalMemory();
                    deviceInfo.MaxAppMemory = runtime.MaxMemory();
                }
                catch (Java.Lang.Exception cEx)
                {
                    Logs.LogEx(cEx, "DeviceHelper GetDeviceInfo GetRuntime is failed");
                }

                deviceInfo.Identifier = GetDeviceIdentifier();
            }
            catch (Java.Lang.Exception ex)
            {
                Logs.LogEx(ex, "DeviceHelper GetDeviceInfo is failed");
            }

            return deviceInfo;
        }

        public int GetConnectionLimit()
        {
            return System.Net.ServicePointManager.DefaultConnectionLimit;
        }

        public void SetConnectionLimit(int connectionLimit)
        {
            // Changes the process-wide default, which applies to service points created after this
            // call.
            System.Net.ServicePointManager.DefaultConnectionLimit = connectionLimit;
        }

        public string GetDeviceIdentifier()
        {
            // Without an application context there is no resolver to query, so an empty string is
            // returned instead of the Android ID.
            if (Application.Context != null)
            {
                return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
            }

            return "";
        }

        public string GetTimeZone()
        {
            return "";
        }
    }
}
