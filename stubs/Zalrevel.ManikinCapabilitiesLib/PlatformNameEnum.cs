// Stand-in for PlatformNameEnum of the manikin maker's capabilities library: the platform a capability
// query is asked for. Callers pass ANY (or its default) only.
namespace Zalrevel.ManikinCapabilitiesLib.Enumerations
{
	public enum PlatformNameEnum
	{
		ANY,
	}
}
