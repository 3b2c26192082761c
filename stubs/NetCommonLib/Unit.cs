// Stands in for NetCommonLib.Unit (outside library): a unit made of elements, e.g. mg/kg/min.
using System.Collections.Generic;
using System.Linq;

namespace NetCommonLib
{
    [System.Serializable]
    public class Unit
    {
        public UnitElement[] elements = new UnitElement[0];

        public Unit()
        {
        }

        public Unit(params UnitElement[] elements)
        {
            this.elements = elements.Select(e => new UnitElement(e.unitType, e.prefix, e.exponent)).ToArray();
        }

        public Unit(Unit other) : this(other.elements)
        {
        }

        /// <summary>Drops the elements of the dimension (time: seconds, minutes and hours).</summary>
        public void removeElement(UnitTypeEnum dimension)
        {
            UnitTypeEnum d = new UnitElement(dimension, UnitPrefix.UNIT_NONE, 1).Dimension;
            elements = elements.Where(e => e.Dimension != d).ToArray();
        }

        /// <summary>True when the unit is per patient body weight (e.g. mg/kg/min).</summary>
        public bool unitIsPrPt() { return elements.Any(e => e.unitType == UnitTypeEnum.UNIT_WEIGHT && e.exponent < 0); }

        public void addElement(UnitElement element)
        {
            elements = elements.Concat(new[] { new UnitElement(element.unitType, element.prefix, element.exponent) }).ToArray();
        }

        /// <summary>Size of the unit in base units (g, l, U, mol, s).</summary>
        internal double Scale
        {
            get { return elements.Aggregate(1.0, (s, e) => s * System.Math.Pow(e.Scale, e.exponent)); }
        }

        private Dictionary<UnitTypeEnum, int> Dimensions()
        {
            var d = new Dictionary<UnitTypeEnum, int>();
            foreach (UnitElement e in elements)
                d[e.Dimension] = (d.ContainsKey(e.Dimension) ? d[e.Dimension] : 0) + e.exponent;
            return d.Where(p => p.Value != 0).ToDictionary(p => p.Key, p => p.Value);
        }

        public bool compatibleWith(Unit other)
        {
            var a = Dimensions();
            var b = other.Dimensions();
            return a.Count == b.Count && a.All(p => b.ContainsKey(p.Key) && b[p.Key] == p.Value);
        }

        /// <summary>True when the unit's numerator is one element of the dimension (e.g. ml, ml/h).</summary>
        private bool numeratorIs(UnitTypeEnum dimension)
        {
            UnitElement[] numerator = elements.Where(e => e.exponent > 0).ToArray();
            return numerator.Length == 1 && numerator[0].exponent == 1 && numerator[0].Dimension == dimension;
        }

        public bool unitIsVolume() { return numeratorIs(UnitTypeEnum.UNIT_LITER); }
        public bool unitIsWeight() { return numeratorIs(UnitTypeEnum.UNIT_GRAM); }
        public bool unitIsUnit() { return numeratorIs(UnitTypeEnum.UNIT_UNIT); }
        public bool unitIsMol() { return numeratorIs(UnitTypeEnum.UNIT_MOL); }

        public override string ToString()
        {
            string text = string.Join("*", elements.Where(e => e.exponent > 0).Select(e => e + (e.exponent > 1 ? "^" + e.exponent : "")));
            foreach (UnitElement e in elements.Where(e => e.exponent < 0))
                text += "/" + e + (e.exponent < -1 ? "^" + (-e.exponent) : "");
            return text;
        }
    }
}
