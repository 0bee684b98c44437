/*
 * Frames outgoing payloads as a flag byte, a four-byte length and the data, and reassembles
 * incoming frames from chunks that may be split anywhere. The static factories build PacketClient
 * and RsaPacketClient instances around this packager. CreatePackagePickupEr returns a stateful
 * reader: chunks are fed to AppendBytes until IsComplete, GetDataPackage then yields the payload,
 * any surplus bytes it returned belong to the next frame, and Clear resets it for reuse.
 */
using System;
using System.Text;
using Cat;
using Cat.Lib.socket;

namespace Cat.Lib.socket
{
    /// <summary>
    /// [标志位1个字节][数据包可选项 常见4个字节][最终数据byte[]]
    ///
    /// 标志位 byte : 0000_0000
    ///       0 Bytes
    ///       1 字符串
    /// </summary>
    public class JavaStandardPackager : IPackager
    {
        public static PacketClient CreateDorvaLiaPacketClient(string host, int port)
        {
            return CreateDorvaLiaPacketClient(host, port, false);
        }

        public static PacketClient CreateDorvaLiaPacketClient(string host, int port, bool recordSendDone)
        {
            return new PacketClient(host, port, new JavaStandardPackager(), recordSendDone);
        }

        public static RsaPacketClient CreateDorvaLiaRsaPacketClient(string host, int port)
        {
            return new RsaPacketClient(CreateDorvaLiaPacketClient(host, port));
        }
        
        public static RsaPacketClient CreateDorvaLiaRsaPacketClient(string host, int port, bool recordSendDone)
        {
            return new RsaPacketClient(CreateDorvaLiaPacketClient(host, port, recordSendDone));
        }

        public IPackagePickupEr CreatePackagePickupEr()
        {
            return new JavaStandardPickupEr();
        }

        /// <summary>
        /// Example: a 3-byte array gives 8 bytes, a 0 flag, the four bytes JavaStandardIntToBytes
        /// produces for 3, then the data.
        /// </summary>
        public byte[] PacketBytes(byte[] bs)
        {
            var temp = new byte[5];
            temp[0] = 0;
            var bsLen = CatSystem.JavaStandardIntToBytes(bs.Length);
            temp[1] = bsLen[0];
            temp[2] = bsLen[1];
            temp[3] = bsLen[2];
            temp[4] = bsLen[3];
            var res = new byte[temp.Length + bs.Length];
            Array.Copy(temp, 0, res, 0, temp.Length);
            Array.Copy(bs, 0, res, temp.Length, bs.Length);
            return res;
        }

        /// <summary>
        /// The length written is the UTF-8 byte count, not the character count, so a two-character
        /// string of three-byte characters gets a length of 6.
        /// </summary>
        public byte[] PacketString(string data)
        {
            var bs = Encoding.UTF8.GetBytes(data);
            var temp = new byte[5];
            temp[0] = 1;
            var bsLen = CatSystem.JavaStandardIntToBytes(bs.Length);
            temp[1] = bsLen[0];
            temp[2] = bsLen[1];
            temp[3] = bsLen[2];
            temp[4] = bsLen[3];
            var res = new byte[temp.Length + bs.Length];
            Array.Copy(temp, 0, res, 0, temp.Length);
            Array.Copy(bs, 0, res, temp.Length, bs.Length);
            return res;
        }

        /// <summary>
        /// State survives between AppendBytes calls: _step 0 collects the four length bytes, _step
        /// 1 fills _data, and _complete blocks further input until Clear.
        /// </summary>
        private class JavaStandardPickupEr : IPackagePickupEr
        {
            private int _step = 0;
            private DataPackageType _type = DataPackageType.UnKnow;

            private readonly byte[] _dataLenBytes = new byte[4];
            private int _dataLenReadNextIndex = 0;
            private int _dataReadNextIndex;
            private byte[] _data;
            private bool _complete;

            /// <summary>
            /// Returns null when the whole chunk was consumed, the leftover bytes after a frame
            /// that ended mid-chunk, or the chunk unchanged if a frame is already complete.
            /// </summary>
            public byte[] AppendBytes(byte[] bs)
            {
                if (_complete)
                {
                    return bs;
                }

                if (bs != null)
                {
                    var havePickStep = 0;
                    if (_type == DataPackageType.UnKnow)
                    {
                        // Only the very first byte of a frame is read as the flag; 1 means string
                        // and any other value means binary.
                        _type = bs[havePickStep] == 1 ? DataPackageType.String : DataPackageType.Binary;
                        havePickStep++;
                    }

                    if (_step == 0)
                    {
                        while (havePickStep < bs.Length)
                        {
                            if (_dataLenReadNextIndex < _dataLenBytes.Length)
                            {
                                _dataLenBytes[_dataLenReadNextIndex] = bs[havePickStep];
                                _dataLenReadNextIndex++;
                                havePickStep++;
                                // The length buffer can fill across several chunks; once its
                                // fourth byte arrives the data array is sized and copying starts
                                // in this same call.
                                if (_dataLenReadNextIndex == _dataLenBytes.Length)
                                {
                                    _step = 1;
                                    _data = new byte[CatSystem.JavaStandardBytesToInt(_dataLenBytes)];
                                    break;
                                }
                            }
                            else
                            {
                                _step = 1;
                                _data = new byte[CatSystem.JavaStandardBytesToInt(_dataLenBytes)];
                                break;
                            }
                        }
                    }

                    if (_step == 1)
                    {
                        var bsLen = bs.Length - havePickStep;
                        var dataLen = _data.Length - _dataReadNextIndex;

                        if (bsLen <= dataLen)
                        {
                            Array.Copy(bs, havePickStep, _data, _dataReadNextIndex, bsLen);
                            // A zero-length payload completes here as soon as its length is read,
                            // since both counts are 0.
                            if (bsLen == dataLen)
                            {
                                _complete = true;
                            }
                            else
                            {
                                _dataReadNextIndex += bsLen;
                            }
                        }
                        else
                        {
                            // Example: after the header, a frame whose length decodes to 2
                            // receiving three more bytes copies two and returns the third as
                            // leftover.
                            Array.Copy(bs, havePickStep, _data, _dataReadNextIndex, dataLen);
                            havePickStep += dataLen;
                            var last = new byte[bs.Length - havePickStep];
                            Array.Copy(bs, havePickStep, last, 0, last.Length);
                            _complete = true;
                            return last;
                        }
                    }
                }

                return null;
            }

            public void Clear()
            {
                _type = DataPackageType.UnKnow;
                _step = 0;
                _complete = false;
                _dataLenReadNextIndex = 0;
                _dataReadNextIndex = 0;
                _data = null;
            }

            public IDataPackage GetDataPackage()
            {
                if (_complete)
                {
                    return new JavaStandardDataPackage()
                    {
                        Bytes = _data,
                        DataPackageType = _type,
                    };
                }

                return null;
            }

            /// <summary>
            /// Gives the declared payload length once the header is read, and 0 before that.
            /// </summary>
            public long GetPickLen()
            {
                if (_data != null)
                {
                    return _data.Length;
                }

                return 0;
            }

            public bool IsComplete()
            {
                return _complete;
            }


            private class JavaStandardDataPackage : IDataPackage
            {
                public byte[] Bytes;
                public DataPackageType DataPackageType;

                public byte[] GetDataByBytes()
                {
                    return Bytes;
                }

                /// <summary>
                /// Decodes as UTF-8 only for string frames and returns null for binary ones.
                /// </summary>
                public string GetDataByString()
                {
                    return DataPackageType == DataPackageType.String
                        ? Encoding.UTF8.GetString(Bytes)
                        : null;
                }

                public DataPackageType GetDataPackageType()
                {
                    return DataPackageType;
                }
            }
        }
    }
}
