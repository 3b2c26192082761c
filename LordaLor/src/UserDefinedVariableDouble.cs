/*
 * Floating-point user defined variable: Value reads the cached string with NumberStyles.Any in the
 * invariant culture and writes invariant-culture text back through the base class, which sends it
 * to the server. Text that does not parse, and null, read as 0.
 */
using System;
using System.Linq;
using System.ComponentModel;
using NetClientLib;
using System.Globalization;

namespace LordaLor
{
    internal class UserDefinedVariableDouble : UserDefinedVariable, IUserDefinedVariableDouble
    {
        public UserDefinedVariableDouble(UserDefinedVariableContainer manager, string name, string stringValue, bool isSubscribed) :
            base(manager, name, UserDefinedVariableTypeEnum.Double, stringValue, isSubscribed)
        {
        }

        public double Value
        {
            get
            {
                double result;
                // NumberStyles.Any accepts group separators, exponents and currency symbols, so
                // "1,234.5" reads as 1234.5 with the invariant comma grouping.
                if (double.TryParse(this.StringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    return result;
                }
                return 0;
            }
            set
            {
                // Invariant formatting sends 0.5 as "0.5" whatever the local decimal separator.
                this.SetStringValue(value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public event PropertyChangedEventHandler ValueChanged;
        /// <summary>
        /// Raised by the base class after each cached change of the value or the subscription flag.
        /// </summary>
        internal override void RaiseValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }
}
