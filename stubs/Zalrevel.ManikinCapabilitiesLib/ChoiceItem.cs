// Stand-in for ChoiceItem of the manikin maker's capabilities library (Zalrevel.ManikinCapabilitiesLib):
// 002 names it only as the item type of IEnumMap.GetChoices and uses no member of it.
namespace Zalrevel.ManikinCapabilities
{
	/// <summary>One choice of an enumerated value.</summary>
	public class ChoiceItem
	{
	}
}
