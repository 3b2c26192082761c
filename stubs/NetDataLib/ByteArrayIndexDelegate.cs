// Stands in for NetDataLib.ByteArrayIndexDelegate (outside library): tells which part of a byte-array
// parameter value a subscriber wants.
namespace NetDataLib
{
    public delegate int ByteArrayIndexDelegate(byte[] aValue);
}
