// Stand-in for NetDataLib (the maker's networking library): handler of a received TCP frame.
using System.Net;

namespace NetDataLib
{
    public delegate void ByteArrayFromDelegate(byte[] aData, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint);
}
