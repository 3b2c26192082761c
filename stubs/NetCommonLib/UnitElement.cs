// Stands in for NetCommonLib.UnitElement (outside library): one factor of a unit, e.g. "ml" in
// "mg/ml" (litre, milli, exponent -1).
using System;

namespace NetCommonLib
{
    [System.Serializable]
    public class UnitElement
    {
        public UnitTypeEnum unitType;
        public UnitPrefix prefix;
        public int exponent = 1;

        public UnitElement()
        {
        }

        public UnitElement(UnitTypeEnum unitType, UnitPrefix prefix, int exponent)
        {
            this.unitType = unitType;
            this.prefix = prefix;
            this.exponent = exponent;
        }

        /// <summary>What the element measures: seconds, minutes and hours are all time.</summary>
        internal UnitTypeEnum Dimension
        {
            get { return unitType == UnitTypeEnum.UNIT_MINUTE || unitType == UnitTypeEnum.UNIT_HOUR ? UnitTypeEnum.UNIT_SECOND : unitType; }
        }

        /// <summary>Size of the element (exponent 1) in the base unit of its dimension.</summary>
        internal double Scale
        {
            get
            {
                double scale = Math.Pow(10, (int)prefix);
                if (unitType == UnitTypeEnum.UNIT_MINUTE) scale *= 60;
                if (unitType == UnitTypeEnum.UNIT_HOUR) scale *= 3600;
                return scale;
            }
        }

        public override string ToString()
        {
            string p = prefix == UnitPrefix.UNIT_NANO ? "n" : prefix == UnitPrefix.UNIT_MICRO ? "µ" : prefix == UnitPrefix.UNIT_MILLI ? "m" : prefix == UnitPrefix.UNIT_KILO ? "k" : "";
            switch (unitType)
            {
                case UnitTypeEnum.UNIT_GRAM:
                case UnitTypeEnum.UNIT_WEIGHT: return p + "g";
                case UnitTypeEnum.UNIT_LITER: return p + "l";
                case UnitTypeEnum.UNIT_UNIT: return p + "U";
                case UnitTypeEnum.UNIT_MOL: return p + "mol";
                case UnitTypeEnum.UNIT_SECOND: return p + "s";
                case UnitTypeEnum.UNIT_MINUTE: return p + "min";
                default: return p + "h";
            }
        }
    }
}
