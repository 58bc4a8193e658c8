/*
 * Reports whether a network is connected and whether the active one is Wi-Fi or mobile, through
 * Android's ConnectivityManager taken from the application context.
 */
using System;

using Android.Net;
using MvvmCrossLib.Net.Network;
using MvvmCross;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android;

namespace MvvmCrossLib.Droid.Net.Network
{
    public class ExtNetwork : INetwork
    {
        private ConnectivityManager _connectivityManager;
        protected ConnectivityManager ConnectivityManager
        {
            get
            {
                // Resolved on first use and cached; "connectivity" is the system service name for
                // ConnectivityManager.
                _connectivityManager = _connectivityManager ?? (ConnectivityManager)Mvx.IoCProvider.Resolve<IMvxAndroidGlobals>().ApplicationContext.GetSystemService("connectivity");
                return _connectivityManager;
            }
        }


        public bool IsConnected
        {
            get {
                try
                {
                    var activeConnection = ConnectivityManager.ActiveNetworkInfo;
                    // No active network counts as disconnected.
                    return (activeConnection != null) && activeConnection.IsConnected;
                }
                catch (Exception ex)
                {
                    // Any failure, such as a missing ACCESS_NETWORK_STATE permission, is written
                    // to the console and reported as not connected.
                    Console.WriteLine("Unable to get connected state - do you have ACCESS_NETWORK_STATE permission - error: {0}",
                                ex.ToLongString());
                    return false;
                }
            }
        }

        public NetworkType NetworkType
        {
            get {
                // Stays NoNetwork when disconnected or when no active network is returned.
                NetworkType netType = NetworkType.NoNetwork;
                if (IsConnected)
                {
                    var activeNetwork = ConnectivityManager.ActiveNetwork;
                    if (null != activeNetwork)
                    {
                        var nc = ConnectivityManager.GetNetworkCapabilities(activeNetwork);
                        // Every connected network without a Wi-Fi transport, Ethernet included, is
                        // reported as Mobile.
                        if (nc.HasTransport(TransportType.Wifi))
                        {
                            netType = NetworkType.WiFi;

                        }
                        else
                        {
                            netType = NetworkType.Mobile;
                            
                        }

                    }
                }


                return netType;
            }
        }
    }
}
