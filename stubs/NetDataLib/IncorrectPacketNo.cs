// Stand-in for NetDataLib (outside library): told the name of a job whose packets were lost.
namespace NetDataLib
{
    public delegate void IncorrectPacketNo(string aJobName);
}
