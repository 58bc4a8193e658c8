/*
 * Keeps a TCP link to Host and Port and sends each message behind a "#"-delimited length header.
 * Received bytes go to a TransportProtocol, and DataReceived is raised for each complete message.
 * ConnectAsync starts a receive loop in which each handled callback arms the next receive. A
 * closed peer, a receive error or a send error calls DropConnection, which reconnects and raises
 * ConnectionError unless a Logout marked the close as deliberate.
 */
using System;
using MvvmCrossLib.Net.Socket;
using System.Net.Sockets;
using MvvmCrossLib.Helper.Logs;
using System.Threading.Tasks;
using System.Net.WebSockets;
using System.Linq;

namespace MvvmCrossLib.Droid.Net.Socket
{
	public class TransportResource : ITransportResource
	{
        #region Interface

		private TcpClient _tcpClient;

		/// <summary>
		/// Each event starts with an empty handler, so Invoke works with no subscribers.
		/// </summary>
		public event Action ConnectionError = () => { };
		public event Action<byte[]> DataReceived = data => { };
		public event Action<string> DataReceivedText = data => { };
		public event Action<bool> Connection = c => { };

		public string Host { get; set; }

		public int Port { get; set; }

		public async Task ConnectAsync()
		{
			try
			{
				// Clearing _isLogout re-enables automatic reconnects; each call creates a new
				// TcpClient.
				IsConnected = false;
				_triedConnect = true;
				_isLogout = false;

				_tcpClient = new TcpClient();
				await _tcpClient.ConnectAsync(Host, Port).ConfigureAwait(false);

                if (!_tcpClient.Connected)
                {
					Logs.LogInfo("===========TcpClient error Connected ======================");
                }

                // Listening starts even if Connected reads false; that case is only logged. The link
                // is marked connected first, so data the server sends at once is not dropped.
				IsConnected = true;
                StartListening();
			}
			catch (Exception e)
			{
				// Failure marks the link down, logs and rethrows; during a reconnect
				// DropConnection's catch receives it.
				IsConnected = false;
				Logs.LogEx(e, "ConnectAsync drop");
				throw;
			}
		}

        /// <summary>
        /// async void, so callers cannot await it, and its own catch absorbs reconnect failures. A
        /// pending logout consumes the flag and returns without reconnecting or raising
        /// ConnectionError. Otherwise ConnectionError is raised after the reconnect attempt,
        /// whether it succeeded or not.
        /// </summary>
        public async void DropConnection()
        {
            if (_isLogout)
            {
                _isLogout = false;
                return;
            }

            try
            {
                await DisconnectAsync();
                await ConnectAsync();
            }
            catch (Exception ex)
            {
                Logs.LogEx(ex, "TransportResource Droid DropConnection is failed");
            }

            ConnectionError?.Invoke();
        }

        private void StartListening()
		{
		    // A fresh 150 KB buffer per receive travels as the async state, so OnDataReceived gets
		    // the bytes from ar.AsyncState.
		    byte[] temp = new byte[BUFFER_SIZE];

		    try
		    {
		        _tcpClient.Client.BeginReceive(temp, 0, temp.Length , SocketFlags.None, OnDataReceived, temp);
		    }
		    catch (Exception)
		    {
		        DropConnection();
		    }
		}

		private void OnDataReceived(IAsyncResult ar)
		{
		    try
		    {
                int bytesRead = 0;

                // With the link marked down or the socket gone, the loop stops without arming
                // another receive. It reconnects only when IsConnected is still true, meaning the
                // client lost its socket, and no logout is pending.
                if (!IsConnected || _tcpClient?.Client == null)
                {
                    if (IsConnected && !_isLogout)
                    {
                        DropConnection();
                    }

                    return;
                }
		        
		        // Zero bytes means the peer closed the link.
		        bytesRead = _tcpClient.Client.EndReceive(ar);
		        if (bytesRead == 0)
		        {
		            DropConnection();
		            return;
		        }

		        if (bytesRead > 0)
                {
                    byte[] data = ar.AsyncState as byte[];

                    if (data != null)
                    {
                        using (var ms = new System.IO.MemoryStream())
                        {
                            ms.Write(data, 0, bytesRead);


                            int dataIndex = 0;
                            // Each pass copies the unconsumed bytes and lets AddData take what it
                            // can. E.g. 30 bytes are read and AddData takes 12 and completes a
                            // message: DataReceived fires, the protocol clears, and the next pass
                            // offers the remaining 18.
                            while (bytesRead > dataIndex)
                            {
                                var dataOrg = new byte[ms.Length - dataIndex];
                                Array.Copy(ms.ToArray(), dataIndex, dataOrg, 0, ms.Length - dataIndex);

                                var bytesTaken = _transportProtocol.AddData(dataOrg);
                                // -1 discards the rest of this read along with the partial
                                // message.
                                if (bytesTaken == -1) //Incorrect data 
                                {
                                    _transportProtocol.Clear();
                                    break;
                                }
                                else
                                {
                                    dataIndex += (int)bytesTaken;
                                }

                                // The protocol is cleared only after a complete message or a -1,
                                // so a message still incomplete at the end of this read keeps its
                                // state for the next one.
                                if (_transportProtocol.IsComplete())
                                {
                                    DataReceived.Invoke(_transportProtocol.GetData());

                                    _transportProtocol.Clear();
                                }
                            }
                        }
                    }
				}
		    }
		    catch (Exception)
		    {
                // No new receive is armed here; a successful reconnect starts its own listening.
                DropConnection();

                return;
		    }

		    StartListening();
		}

        private TransportProtocol _transportProtocol = new TransportProtocol();

        public Task DisconnectAsync()
		{
			// Before any ConnectAsync this does nothing; it never reconnects or raises
			// ConnectionError.
			if (!_triedConnect)
				return  Task.FromResult(false);

            // Marking the link down first means a receive callback that runs after the close sees
            // it at its first check and stops without reconnecting.
            IsConnected = false;

            try
            {
			    if (_tcpClient != null)
			    {
                    _tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                Logs.LogEx(ex, "TransportResource Droid DisconnectAsync failed");
            }



            return  Task.FromResult(false);
		}

        bool _isLogout = false;
        /// <summary>
        /// Sets _isLogout only when a live link is closed, so the drop that follows does not
        /// reconnect; the next ConnectAsync clears it.
        /// </summary>
        public Task Logout()
        {
            if (!_triedConnect)
                return Task.FromResult(false);

            
            try
            {
                // Only a connected client sets the flag; otherwise _isLogout stays false and a
                // later drop still reconnects.
                if (_tcpClient != null && _tcpClient.Connected)
                {
                    _isLogout = true;
                    IsConnected = false;

                    _tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                Logs.LogEx(ex, "TransportResource Droid Logout failed");
            }

            return Task.FromResult(false);
        }

        public async Task SendData(byte[] data)
        {
            try
            {
                // With no client yet the message is dropped without notice.
                if (_tcpClient?.Client == null)
                    return;

                await Task.Run(() =>
                {
                    try
                    {
                        var header = GetHeader(data.Length);

                        var result = _tcpClient.Client.Send(header);
						Logs.LogInfo($"===========TCP SendData: {result} ==== data: {header}");

						result = _tcpClient.Client.Send(data);
						Logs.LogInfo($"===========TCP SendData: {result} ==== data: {data}");
                        
                    }
                    catch (Exception ex)
                    {
                        Logs.LogEx(ex, "TransportResource Droid SendData.Task is faild");
                        // A send failure triggers the reconnect path, and the message is not
                        // resent.
                        DropConnection();
                    }
                }).ConfigureAwait(false);
            }
            catch (Exception)
            {
                DropConnection();
            }
        }

        /// <summary>
        /// Header; Command + Length + Command
        /// </summary>
        /// <returns></returns>
        private byte[] GetHeader(int length)
        {
            var command = "#";
            var header = string.Format("{0}{1:D8}{2}", command, length, command);
            return header.Select(c =>(byte) c).ToArray();
        }

        #endregion

        #region Helper method

        private bool _isConnected;
        public bool IsConnected
        {
            get { return _isConnected; }
            private set
            {
                // Connection fires before the field changes, so a handler reading IsConnected
                // still sees the old value; setting the same value raises nothing.
                if (_isConnected != value)
                    Connection?.Invoke(value);

                _isConnected = value;
            }
        }

		private const int BUFFER_SIZE = 1024 * 150;
		private bool _triedConnect; // Has attempt to connect been made

        public void Dispose()
        {
            // Nothing to dispose if ConnectAsync has never created a client.
            _tcpClient?.Dispose();
        }
        #endregion

    }
}
