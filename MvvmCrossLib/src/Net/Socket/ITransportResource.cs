/*
 * Contract for a socket link to Host and Port: connect, send bytes, drop, disconnect or log out.
 * Events report received data as bytes or text, errors and connection changes.
 */
using System;
using System.Threading.Tasks;

namespace MvvmCrossLib.Net.Socket
{
    public interface ITransportResource : IDisposable
    {
        event Action ConnectionError;
        event Action<byte[]> DataReceived;
        event Action<string> DataReceivedText;
        event Action<bool> Connection;

        string Host { get; set; }
        int Port { get; set; }
        bool IsConnected { get; }

        Task ConnectAsync();

        void DropConnection();

        Task DisconnectAsync();

        Task Logout();

        Task SendData(byte[] data);
    }
}
