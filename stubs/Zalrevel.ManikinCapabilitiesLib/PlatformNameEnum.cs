// Stand-in for PlatformNameEnum of the manikin maker's capabilities library (Zalrevel.ManikinCapabilitiesLib):
// the platform a capability is asked for; the program asks only for any platform (the default).
namespace Zalrevel.ManikinCapabilitiesLib.Enumerations
{
	public enum PlatformNameEnum
	{
		ANY
	}
}
