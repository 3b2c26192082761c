// Stand-in for NetDataLib (outside library): text encoding of parameter values on the wire.
using System.Text;

namespace NetDataLib
{
    public static class DataSerialization
    {
        public static readonly Encoding DefaultEncoding = Encoding.UTF8;
    }
}
