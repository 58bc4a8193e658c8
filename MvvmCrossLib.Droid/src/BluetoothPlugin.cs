/*
 * Adds the Bluetooth adapter and two device processors to the base plugin's registrations, running
 * base.Load first.
 */
using System;
using MvvmCross;
using MvvmCross.Plugin;
using MvvmCrossLib.Droid.Service.Bluetooth;
using MvvmCrossLib.Droid.Service.Bluetooth.DeviceProcessing;
using MvvmCrossLib.Service.Interface;

namespace MvvmCrossLib.Droid
{
    public class BluetoothPlugin : BasePlugin
    {
        public BluetoothPlugin()
        {

        }
        public override void Load()
        {
            base.Load();
            Console.WriteLine("Loading mvvmcross lib base plugin");
            Mvx.IoCProvider?.RegisterSingleton<IBluetoothAdapter>(new BluetoothAdapter());
            // A type registration, so each resolve builds a new processor; the adapter and Contec
            // processor are single shared instances.
            Mvx.IoCProvider?.RegisterType<IJumperProcessing, JumperProcessing>();
            Mvx.IoCProvider?.RegisterSingleton<IContecProcessing>(new ContecProcessing());
        }
    }
}
