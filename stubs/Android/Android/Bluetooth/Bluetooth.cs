// Stand-in for Android.Bluetooth (Android host): written from this repository's callers; not the real API.
// A simulated radio: the code that hosts the stand-in adds the remote devices (AddGattDevice / AddRfcommDevice).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Java.Util;

namespace Android.Bluetooth
{
    public enum BluetoothTransports
    {
        Auto = 0,
        Le = 2
    }

    public enum GattStatus
    {
        Success = 0,
        Failure = 257
    }

    public enum ProfileState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3
    }

    [Flags]
    public enum GattProperty
    {
        Notify = 16
    }

    public class BluetoothAdapter : Java.Lang.Object
    {
        private readonly List<BluetoothDevice> _devices = new List<BluetoothDevice>();

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        public bool IsEnabled { get; private set; } = true;

        public bool IsDiscovering { get; private set; }

        /// <summary>
        /// Enable and Disable take effect at once here. On Android the adapter turns on or off
        /// asynchronously, and IsEnabled changes only later.
        /// </summary>
        public bool Enable() => IsEnabled = true;

        public bool Disable()
        {
            IsEnabled = false;
            return true;
        }

        /// <summary>Puts a device in range whose notify characteristic yields the given frames once notifications are on.</summary>
        public BluetoothDevice AddGattDevice(string name, string address, IEnumerable<byte[]> notifyFrames) =>
            Add(new BluetoothDevice(name, address, notifyFrames.ToList(), null));

        /// <summary>Puts a device in range offering the serial port profile; its socket reads the given frames.</summary>
        public BluetoothDevice AddRfcommDevice(string name, string address, IEnumerable<byte[]> frames) =>
            Add(new BluetoothDevice(name, address, null, frames.ToList()));

        /// <summary>Takes every device out of range; their open sockets break.</summary>
        public void RemoveDevices()
        {
            lock (_devices)
            {
                _devices.ForEach(d => d.CloseLinks());
                _devices.Clear();
            }
        }

        private BluetoothDevice Add(BluetoothDevice device)
        {
            lock (_devices)
            {
                _devices.RemoveAll(d => d.Address == device.Address);
                _devices.Add(device);
            }

            return device;
        }

        /// <summary>Broadcasts ActionFound for each device in range, then ends the discovery.</summary>
        public bool StartDiscovery()
        {
            if (!IsEnabled)
            {
                return false;
            }

            IsDiscovering = true;
            List<BluetoothDevice> found;
            lock (_devices)
            {
                found = _devices.ToList();
            }

            Task.Run(() =>
            {
                foreach (var device in found)
                {
                    var intent = new Intent(BluetoothDevice.ActionFound);
                    intent.PutExtra(BluetoothDevice.ExtraDevice, device);
                    Context.Broadcast(intent);
                }

                // Discovery ends without an ActionDiscoveryFinished broadcast and starts without
                // an ActionDiscoveryStarted one, unlike Android, which sends both.
                IsDiscovering = false;
            });
            return true;
        }

        public BluetoothDevice GetRemoteDevice(string address)
        {
            // Uri.IsHexDigit accepts lowercase letters, so "aa:bb:cc:dd:ee:ff" passes here.
            // Android requires uppercase hex and throws for that address.
            if (address == null || address.Length != 17 || address.Split(':').Any(p => p.Length != 2 || !p.All(Uri.IsHexDigit)))
            {
                throw new Java.Lang.Exception("IllegalArgumentException: " + address + " is not a valid Bluetooth address");
            }

            lock (_devices)
            {
                return _devices.FirstOrDefault(d => d.Address == address) ?? new BluetoothDevice(null, address, null, null);
            }
        }
    }

    public class BluetoothDevice : Java.Lang.Object, IParcelable
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";
        public static readonly UUID SerialPortUuid = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

        internal readonly List<byte[]> NotifyFrames;
        internal readonly List<byte[]> SocketFrames;
        internal readonly List<Stream> Links = new List<Stream>();
        private readonly MemoryStream _written = new MemoryStream();

        internal BluetoothDevice(string name, string address, List<byte[]> notifyFrames, List<byte[]> socketFrames)
        {
            Name = name;
            Address = address;
            NotifyFrames = notifyFrames;
            SocketFrames = socketFrames;
        }

        public string Name { get; }

        public string Address { get; }

        /// <summary>What readers wrote to this device's sockets.</summary>
        public byte[] Written
        {
            get
            {
                lock (_written)
                {
                    return _written.ToArray();
                }
            }
        }

        internal void Record(byte[] buffer, int offset, int count)
        {
            lock (_written)
            {
                _written.Write(buffer, offset, count);
            }
        }

        internal void CloseLinks()
        {
            lock (Links)
            {
                Links.ForEach(l => l.Dispose());
            }
        }

        public ParcelUuid[] GetUuids() => SocketFrames != null ? new[] { new ParcelUuid(SerialPortUuid) } : null;

        public BluetoothGatt ConnectGatt(Context context, bool autoConnect, BluetoothGattCallback callback) =>
            ConnectGatt(context, autoConnect, callback, BluetoothTransports.Auto);

        /// <summary>Connects in the background and reports the new state to the callback.</summary>
        public BluetoothGatt ConnectGatt(Context context, bool autoConnect, BluetoothGattCallback callback, BluetoothTransports transport)
        {
            var gatt = new BluetoothGatt(this, callback);
            Task.Run(() =>
            {
                // autoConnect and transport are ignored, and the outcome is reported once, right
                // away. With autoConnect set, Android keeps waiting until the device comes into
                // range.
                var inRange = BluetoothAdapter.DefaultAdapter.IsEnabled && (NotifyFrames != null || SocketFrames != null);
                callback.OnConnectionStateChange(gatt, inRange ? GattStatus.Success : GattStatus.Failure, inRange ? ProfileState.Connected : ProfileState.Disconnected);
            });
            return gatt;
        }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid) => new BluetoothSocket(this, uuid);
    }

    public class BluetoothGattCallback : Java.Lang.Object
    {
        public virtual void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
        {
        }

        public virtual void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
        {
        }

        public virtual void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
        {
        }
    }

    public class BluetoothGatt : Java.Lang.Object
    {
        /// <summary>Gap between two notifications of a simulated device; a frame also stays until it has been read once (at most a second).</summary>
        private const int NotifyIntervalMs = 50;

        private readonly BluetoothGattCallback _callback;
        private readonly List<BluetoothGattService> _services = new List<BluetoothGattService>();
        private bool _connected = true;

        internal BluetoothGatt(BluetoothDevice device, BluetoothGattCallback callback)
        {
            Device = device;
            _callback = callback;
        }

        public BluetoothDevice Device { get; }

        public IList<BluetoothGattService> Services => _services;

        public bool DiscoverServices()
        {
            Task.Run(() =>
            {
                lock (_services)
                {
                    if (_services.Count == 0 && Device.NotifyFrames != null)
                    {
                        var characteristic = new BluetoothGattCharacteristic(GattProperty.Notify);
                        characteristic.Descriptors.Add(new BluetoothGattDescriptor(characteristic));
                        var service = new BluetoothGattService();
                        service.Characteristics.Add(characteristic);
                        _services.Add(service);
                    }
                }

                _callback.OnServicesDiscovered(this, GattStatus.Success);
            });
            return true;
        }

        public bool SetCharacteristicNotification(BluetoothGattCharacteristic characteristic, bool enable)
        {
            characteristic.NotificationEnabled = enable;
            return true;
        }

        /// <summary>Writing "enable notification" to the client configuration starts the device's notifications.</summary>
        public bool WriteDescriptor(BluetoothGattDescriptor descriptor)
        {
            Task.Run(() =>
            {
                _callback.OnDescriptorWrite(this, descriptor, GattStatus.Success);
                var characteristic = descriptor.Characteristic;
                if (descriptor.GetValue()?.SequenceEqual(BluetoothGattDescriptor.EnableNotificationValue) == true)
                {
                    foreach (var frame in Device.NotifyFrames ?? new List<byte[]>())
                    {
                        Thread.Sleep(NotifyIntervalMs);
                        if (!_connected || !characteristic.NotificationEnabled)
                        {
                            break;
                        }

                        // Frames are only stored on the characteristic, to be polled through
                        // GetValue. Android reports each notification through the callback's
                        // OnCharacteristicChanged, which this callback type lacks.
                        characteristic.SetValue(frame);
                        SpinWait.SpinUntil(() => characteristic.Read, 1000);
                    }
                }
            });
            return true;
        }

        public void Disconnect()
        {
            _connected = false;
            Task.Run(() => _callback.OnConnectionStateChange(this, GattStatus.Success, ProfileState.Disconnected));
        }

        /// <summary>Releases the client; a closed handle sends no more notifications.</summary>
        public void Close() => _connected = false;
    }

    public class BluetoothGattService : Java.Lang.Object
    {
        public IList<BluetoothGattCharacteristic> Characteristics { get; } = new List<BluetoothGattCharacteristic>();
    }

    public class BluetoothGattCharacteristic : Java.Lang.Object
    {
        private byte[] _value;

        internal BluetoothGattCharacteristic(GattProperty properties)
        {
            Properties = properties;
        }

        public GattProperty Properties { get; }

        public IList<BluetoothGattDescriptor> Descriptors { get; } = new List<BluetoothGattDescriptor>();

        internal bool NotificationEnabled { get; set; }

        internal bool Read { get; private set; }

        public byte[] GetValue()
        {
            lock (this)
            {
                Read = true;
                return _value;
            }
        }

        public bool SetValue(byte[] value)
        {
            lock (this)
            {
                Read = false;
                _value = value;
                return true;
            }
        }
    }

    public class BluetoothGattDescriptor : Java.Lang.Object
    {
        private byte[] _value;

        internal BluetoothGattDescriptor(BluetoothGattCharacteristic characteristic)
        {
            Characteristic = characteristic;
        }

        public static IList<byte> EnableNotificationValue => new byte[] { 0x01, 0x00 };

        public BluetoothGattCharacteristic Characteristic { get; }

        public byte[] GetValue() => _value;

        public bool SetValue(byte[] value)
        {
            _value = value;
            return true;
        }
    }

    /// <summary>An RFCOMM link: reading yields the device's frames and then waits; writing is recorded on the device.</summary>
    public class BluetoothSocket : Java.Lang.Object
    {
        private readonly BluetoothDevice _device;
        private readonly UUID _uuid;
        private LinkStream _stream;

        internal BluetoothSocket(BluetoothDevice device, UUID uuid)
        {
            _device = device;
            _uuid = uuid;
        }

        public void Connect()
        {
            if (!BluetoothAdapter.DefaultAdapter.IsEnabled || _device.SocketFrames == null || !BluetoothDevice.SerialPortUuid.Equals(_uuid))
            {
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            }

            _stream = new LinkStream(_device);
            lock (_device.Links)
            {
                _device.Links.Add(_stream);
            }
        }

        public Stream InputStream => _stream;

        public Stream OutputStream => _stream;

        public void Close() => _stream?.Dispose();

        private sealed class LinkStream : Stream
        {
            private readonly BluetoothDevice _device;
            private readonly byte[] _incoming;
            private int _position;
            private bool _closed;

            public LinkStream(BluetoothDevice device)
            {
                _device = device;
                _incoming = device.SocketFrames.SelectMany(f => f).ToArray();
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                lock (this)
                {
                    while (_position >= _incoming.Length && !_closed)
                    {
                        Monitor.Wait(this);
                    }

                    if (_closed)
                    {
                        throw new Java.IO.IOException("bt socket closed, read return: -1");
                    }

                    var n = Math.Min(count, _incoming.Length - _position);
                    Array.Copy(_incoming, _position, buffer, offset, n);
                    _position += n;
                    return n;
                }
            }

            /// <summary>
            /// Writes are still recorded after the stream is closed or disposed, whereas Android
            /// throws an IOException on a closed socket.
            /// </summary>
            public override void Write(byte[] buffer, int offset, int count) => _device.Record(buffer, offset, count);

            protected override void Dispose(bool disposing)
            {
                lock (this)
                {
                    _closed = true;
                    Monitor.PulseAll(this);
                }
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
