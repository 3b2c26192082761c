// Stands in for NetCommonLib.UnitTypeEnum (outside library): base units of drug doses.
namespace NetCommonLib
{
    public enum UnitTypeEnum
    {
        UNIT_GRAM,
        UNIT_LITER,
        UNIT_UNIT,
        UNIT_MOL,
        UNIT_SECOND,
        UNIT_MINUTE,
        UNIT_HOUR,
        /// <summary>The patient's body weight (the kg of mg/kg/min).</summary>
        UNIT_WEIGHT,
    }
}
