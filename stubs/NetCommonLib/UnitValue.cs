// Stands in for NetCommonLib.UnitValue (outside library): a value with its unit, with the
// products, quotients and conversions drug doses need.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetCommonLib
{
    [System.Serializable]
    public class UnitValue
    {
        public double value;
        public Unit unit;

        public UnitValue(double value, Unit unit)
        {
            this.value = value;
            this.unit = unit;
        }

        public UnitValue mul(UnitValue other)
        {
            return combine(other, 1);
        }

        public UnitValue div(UnitValue other)
        {
            if (other.value == 0)
                throw new DivideByZeroException();
            return combine(other, -1);
        }

        /// <summary>Elements of one dimension are joined into the first one's prefix and type; the value takes up the difference.</summary>
        private UnitValue combine(UnitValue other, int sign)
        {
            double result = sign > 0 ? value * other.value : value / other.value;
            List<UnitElement> list = unit.elements.Select(e => new UnitElement(e.unitType, e.prefix, e.exponent)).ToList();
            foreach (UnitElement e in other.unit.elements)
            {
                int exponent = sign * e.exponent;
                UnitElement same = list.FirstOrDefault(x => x.Dimension == e.Dimension);
                if (same == null)
                {
                    list.Add(new UnitElement(e.unitType, e.prefix, exponent));
                    continue;
                }
                result *= Math.Pow(e.Scale / same.Scale, exponent);
                same.exponent += exponent;
                if (same.exponent == 0)
                    list.Remove(same);
            }
            return new UnitValue(result, new Unit(list.ToArray()));
        }

        public UnitValue convertTo(Unit target)
        {
            if (!unit.compatibleWith(target))
                throw new ArgumentException("Cannot convert " + unit + " to " + target);
            return new UnitValue(value * unit.Scale / target.Scale, target);
        }

        /// <summary>The value with the given number of decimals, then the unit.</summary>
        public string ToString(int decimals)
        {
            return value.ToString("F" + System.Math.Max(0, decimals)) + " " + unit;
        }

        public override string ToString()
        {
            return value + " " + unit;
        }
    }
}
