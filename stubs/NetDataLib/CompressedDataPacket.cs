// Stand-in for NetDataLib (outside library): a DataPacket sent gzip-compressed (binary
// serialization of the packet inside).
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace NetDataLib
{
    [Serializable]
    public class CompressedDataPacket
    {
        public byte[] mCompressedData = new byte[0];

        public CompressedDataPacket(DataPacket aPacket)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    new BinaryFormatter().Serialize(zip, aPacket);
                }
                mCompressedData = ms.ToArray();
            }
        }

        /// <summary>
        /// Unpacks the packet. There is one packet format here, so aPacketVersion (null when the
        /// server sent none) and the flag (callers pass false) change nothing.
        /// </summary>
        public DataPacket GetDataPacket(bool aKeepCompressed, Version aPacketVersion)
        {
            using (MemoryStream ms = new MemoryStream(mCompressedData))
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
            {
                return (DataPacket)new BinaryFormatter().Deserialize(zip);
            }
        }
    }
}
