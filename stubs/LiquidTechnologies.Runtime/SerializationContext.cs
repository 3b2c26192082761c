// Stand-in for LiquidTechnologies.Runtime.SerializationContext of the Liquid XML runtime:
// the reading options that 003 sets before it parses scenario documents.
namespace LiquidTechnologies.Runtime
{
	public class SerializationContext
	{
		/// <summary>Elements the classes do not describe are skipped instead of rejected.</summary>
		public bool IgnoreUnknownElements { get; set; }

		/// <summary>Attributes the classes do not describe are skipped instead of rejected.</summary>
		public bool IgnoreUnknownAttributes { get; set; }
	}
}
