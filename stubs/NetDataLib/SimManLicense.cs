// Stand-in for NetDataLib.SimManLicense (outside library): a simulator licence as the licence
// library hands it out. No licence is ever issued here (NetLicenses refuses every check).
namespace NetDataLib
{
    public class SimManLicense
    {
    }
}
