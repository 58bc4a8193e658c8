/*
 * Talks to an oximeter over a classic Bluetooth RFCOMM socket. OnConnectedDevice, called by the
 * adapter once the device is marked connected, picks a service UUID, opens the socket and keeps
 * its streams; StartUpdate then sends a start command and loops reading eight-byte frames, handing
 * each parsed reading to ValueUpdate. Frames are found by skipping bytes until one has bit 7 set.
 * The plugin registers one shared instance, so the socket and streams belong to whichever device
 * last called OnConnectedDevice.
 */
using Android.Bluetooth;
using Java.Lang;
using Java.Util;
using MvvmCrossLib.Droid.Service.Bluetooth.DeviceProcessing.Contect;
using MvvmCrossLib.Model;
using static MvvmCrossLib.Service.BluetoothService;
using MvvmCrossLib.Service.Interface;
using System;
using System.IO;
using System.Threading;
using MvvmCrossLib.Helper.Logs;

namespace MvvmCrossLib.Droid.Service.Bluetooth.DeviceProcessing
{
    public class ContecProcessing : IContecProcessing
    {
        public MvvmCrossLib.Model.BluetoothDevice CurrentDevice { get; set; }

        private BluetoothSocket _bluetoothsocket;

        private Stream _inputStream;

        private Stream _outputStream;

        /// <summary>
        /// Default service UUID, overwritten by GetUuid with the device's first advertised UUID
        /// when the device reports any.
        /// </summary>
        UUID _bluetoothServiceUUID = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

        public IBluetoothAdapter Adapter { get; set; }

        public string Name => "contect";

        public ValueChangeDelegate ValueUpdate { get; set; }

        /// <summary>
        /// Second byte of every command WriteCommand sends; BIT_7 is both the padding byte and the
        /// mask that finds a frame's start byte.
        /// </summary>
        const int COMMAND_WRITE = 0x81;
        const int BIT_7 = 0x80;


        public void OnConnectedDevice()
        {
            if (CurrentDevice == null)
            {
                return;
            }

            var androidDevice = CurrentDevice.NativeDevice as Android.Bluetooth.BluetoothDevice;
            // The return value is ignored; the call matters because it updates the field used a
            // few lines below.
            GetUuid(androidDevice);
            try
            {
                // Connect blocks until the link is made or fails; on failure the socket is closed,
                // both streams are null and StartUpdate throws. A socket from an earlier connect
                // is closed first.
                _bluetoothsocket?.Close();
                _bluetoothsocket = androidDevice.CreateRfcommSocketToServiceRecord(_bluetoothServiceUUID);
                _bluetoothsocket.Connect();
                _inputStream = _bluetoothsocket.InputStream;
                _outputStream = _bluetoothsocket.OutputStream;
            }
            catch (System.Exception ex)
            {
                Logs.LogEx(ex, $"ContecProcessing StartUpdate is failed");
                _bluetoothsocket?.Close();
                _inputStream = null;
                _outputStream = null;
            }
        }

        private UUID GetUuid(Android.Bluetooth.BluetoothDevice androidDevice)
        {
            // GetUuids returns the UUIDs cached from the last service discovery and can be null,
            // in which case the default stays.
            var uuids = androidDevice.GetUuids();
            if (uuids != null)
            {
                // Only index 0 is taken; later entries are looped over but ignored.
                for (int i = 0; i < uuids.Length; i++)
                {
                    if (i == 0)
                    {
                        _bluetoothServiceUUID = uuids[i].Uuid;
                    }
                }
            }
            return _bluetoothServiceUUID;
        }

        /// <summary>
        /// Blocks the calling thread until cancelled; with no streams, as after a failed connect,
        /// it throws, and it throws when the stream ends.
        /// </summary>
        public void StartUpdate(CancellationToken token)
        {
            if (_inputStream == null)
            {
                throw new IOException("ContecProcessing is not connected");
            }

            //Contect Start Command
            WriteCommand(ContectCommand.START_DATA);

            // GetData blocks on reads, so cancellation is seen only between frames, and a silent
            // device keeps this thread waiting.
            while (!token.IsCancellationRequested)
            {
                var data = GetData();
                ValueUpdate?.Invoke(data);
            }
        }

        /// <summary>
        /// Sends a nine-byte packet: COMMAND_FOLLOWS, 0x81, the command byte, then six 0x80 padding
        /// bytes, flushed at once.
        /// </summary>
        private void WriteCommand(ContectCommand command)
        {
            if (_outputStream != null)
            {
                _outputStream.WriteByte((byte)ContectCommand.COMMAND_FOLLOWS);
                _outputStream.WriteByte(COMMAND_WRITE);
                _outputStream.WriteByte((byte)command);
                _outputStream.WriteByte(BIT_7);
                _outputStream.WriteByte(BIT_7);
                _outputStream.WriteByte(BIT_7);
                _outputStream.WriteByte(BIT_7);
                _outputStream.WriteByte(BIT_7);
                _outputStream.WriteByte(BIT_7);
                _outputStream.Flush();
            }
            else
            {
                Logs.LogWarning("ContecProcessing OutputStream is null");
            }
        }

        private OximeterData GetData()
        {
            OximeterData oximeterData = new OximeterData();

            // Returning null here instead of throwing makes the caller pass null to ValueUpdate.
            if (_inputStream == null)
            {
                Logs.LogWarning("ContecProcessing InputStream is null");
                return null;
            }
            byte start, pulseWaveForm, spo2, pulseIntensity, batteryComSpo2, bpmComSpo2, bpmswComSpo2, reserved, temp;

            // Skips bytes until one has bit 7 set: 0x85 ends the loop, 0x05 is discarded. That
            // byte starts the frame, followed by seven more bytes read below.
            do
            {
                temp = WaitForNextByte();
            } while ((temp & BIT_7) != BIT_7);
            start = temp;
            pulseWaveForm = WaitForNextByte();
            spo2 = WaitForNextByte();
            pulseIntensity = WaitForNextByte();
            batteryComSpo2 = WaitForNextByte();
            bpmComSpo2 = WaitForNextByte();
            bpmswComSpo2 = WaitForNextByte();
            reserved = WaitForNextByte();

            // BpmValue comes from the fifth frame byte and SpoValue from the sixth, each masked
            // with MASK_ZERO_TO_SIX_BITS and written as decimal text; the other bytes are only
            // logged or dropped.
            oximeterData.BpmValue = (batteryComSpo2 & (int)DataBits.MASK_ZERO_TO_SIX_BITS).ToString();
            oximeterData.SpoValue = (bpmComSpo2 & (int)DataBits.MASK_ZERO_TO_SIX_BITS).ToString();

            Logs.LogInfo("Pulse Wave Form = " + oximeterData.BpmValue);
            Logs.LogInfo($"Pulse Wave Form = {spo2 & (int)DataBits.MASK_ZERO_TO_SIX_BITS}");
            Logs.LogInfo($"Pulse Intensity = {pulseIntensity & (int)DataBits.MASK_ZERO_TO_THREE_BITS}");
            Logs.LogInfo("Spo2 Percentage = " + oximeterData.SpoValue);

            return oximeterData;

        }

        /// <summary>
        /// ReadByte returns -1 at end of stream, which is thrown as the end rather than cast to a
        /// byte, since 255 would look like a start byte.
        /// </summary>
        private byte WaitForNextByte()
        {
            int value = _inputStream.ReadByte();
            if (value == -1)
            {
                throw new EndOfStreamException("ContecProcessing stream ended");
            }
            return (byte)value;
        }
    }
}
