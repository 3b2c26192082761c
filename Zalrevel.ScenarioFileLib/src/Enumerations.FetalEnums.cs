using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
	public partial class Enumerations
	{
		/// <summary>
		/// How the fetus lies: cephalic (head first; VERTEX or FACE in older scenario files), breech,
		/// transverse, or no fetus in use.
		/// </summary>
		public enum FetalPresentationEnum
		{
			Undefined,
			Cephalic,
			Breech,
			NotUsed,
			VERTEX,
			TRANSVERSE,
			FACE
		}

		/// <summary>
		/// Position of the fetal head: occiput anterior, posterior or transverse; older scenario files
		/// name the attitude left/right anterior or right posterior.
		/// </summary>
		public enum FetalPositionEnum
		{
			Undefined,
			OA,
			OP,
			OT,
			LEFT_ANTERIOR,
			RIGHT_ANTERIOR,
			RIGHT_POSTERIOR
		}

		/// <summary>Writes a FetalPresentationEnum as file text: the member's name.</summary>
		public static string FetalPresentationEnumToString(Enumerations.FetalPresentationEnum enumValue)
		{
			return enumValue.ToString();
		}

		public static FetalPresentationEnum FetalPresentationEnumFromString(string enumValue)
		{
			FetalPresentationEnum result;
			if (!System.Enum.TryParse(WhitespaceUtils.Collapse(enumValue), false, out result) || !System.Enum.IsDefined(typeof(FetalPresentationEnum), result))
				throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.FetalPresentationEnum [" + enumValue + "]");
			return result;
		}

		/// <summary>Writes a FetalPositionEnum as file text: the member's name.</summary>
		public static string FetalPositionEnumToString(Enumerations.FetalPositionEnum enumValue)
		{
			return enumValue.ToString();
		}

		public static FetalPositionEnum FetalPositionEnumFromString(string enumValue)
		{
			FetalPositionEnum result;
			if (!System.Enum.TryParse(WhitespaceUtils.Collapse(enumValue), false, out result) || !System.Enum.IsDefined(typeof(FetalPositionEnum), result))
				throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.FetalPositionEnum [" + enumValue + "]");
			return result;
		}
	}
}
