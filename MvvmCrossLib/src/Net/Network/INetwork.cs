/*
 * Reports whether a network is up and whether it is WiFi or mobile.
 */
namespace MvvmCrossLib.Net.Network
{
    public enum NetworkType
    {
        NoNetwork,
        WiFi,
        Mobile
    }

    public interface INetwork
    {
        bool IsConnected { get; }

        NetworkType NetworkType { get; }
    }
}
