using System;
using System.IO;

namespace MvvmCrossLib.Net.Socket
{
    /// <summary>
    /// Reassembles one frame as the sender writes it: the header '#', an eight-digit length, '#',
    /// then that many bytes. Data may arrive split over several AddData calls.
    /// </summary>
    public class TransportProtocol
    {
        private const int HeaderLength = 10;

        private readonly byte[] _header = new byte[HeaderLength];
        private int _headerCount;
        private int _length = -1;
        private readonly MemoryStream _data = new MemoryStream();

        /// <summary>
        /// Takes bytes up to the end of the current frame and returns how many it took, or -1 when
        /// the header is invalid.
        /// </summary>
        public long AddData(byte[] data)
        {
            int used = 0;
            if (_length < 0)
            {
                used = Math.Min(HeaderLength - _headerCount, data.Length);
                Array.Copy(data, 0, _header, _headerCount, used);
                _headerCount += used;
                if (_headerCount < HeaderLength)
                {
                    return used;
                }
                if (_header[0] != '#' || _header[HeaderLength - 1] != '#')
                {
                    return -1;
                }
                _length = 0;
                for (int i = 1; i < HeaderLength - 1; i++)
                {
                    if (_header[i] < '0' || _header[i] > '9')
                    {
                        return -1;
                    }
                    _length = _length * 10 + (_header[i] - '0');
                }
            }

            int count = (int)Math.Min(_length - _data.Length, data.Length - used);
            _data.Write(data, used, count);
            return used + count;
        }

        public bool IsComplete()
        {
            return _length >= 0 && _data.Length == _length;
        }

        public byte[] GetData()
        {
            return _data.ToArray();
        }

        public void Clear()
        {
            _headerCount = 0;
            _length = -1;
            _data.SetLength(0);
        }
    }
}
