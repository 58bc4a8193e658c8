// Stand-in for Android.Net (Android host): written from this repository's callers; not the real API.
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.Net
{
    public enum TransportType
    {
        Wifi = 1
    }

    /// <summary>Reports the network of the machine the stand-in phone runs on.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>
        /// This is the host machine's first interface that is up and is neither loopback nor
        /// tunnel; Android's active network is the default network the system picks, not the first
        /// in a list.
        /// </summary>
        private static NetworkInterface ActiveInterface() => NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
            n.OperationalStatus == OperationalStatus.Up
            && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
            && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);

        public NetworkInfo ActiveNetworkInfo => ActiveInterface() is { } nic ? new NetworkInfo(nic) : null;

        public Network ActiveNetwork => ActiveInterface() is { } nic ? new Network(nic) : null;

        public NetworkCapabilities GetNetworkCapabilities(Network network) => network == null ? null : new NetworkCapabilities(network.Interface);
    }

    public class Network : Java.Lang.Object
    {
        internal Network(NetworkInterface nic)
        {
            Interface = nic;
        }

        internal NetworkInterface Interface { get; }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        private readonly NetworkInterface _nic;

        internal NetworkInfo(NetworkInterface nic)
        {
            _nic = nic;
        }

        public bool IsConnected => _nic.OperationalStatus == OperationalStatus.Up;
    }

    public class NetworkCapabilities : Java.Lang.Object
    {
        private readonly NetworkInterface _nic;

        internal NetworkCapabilities(NetworkInterface nic)
        {
            _nic = nic;
        }

        /// <summary>Wi-Fi is a wireless interface; the machine has no cellular radio.</summary>
        public bool HasTransport(TransportType transport) => transport == TransportType.Wifi && _nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211;
    }

    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => _text;
    }
}
