/*
 * Integer user defined variable: Value parses the cached string with int.TryParse and falls back
 * to 0; setting it sends invariant-culture digits through the base class to the server.
 */
using System.ComponentModel;
using NetClientLib;
using System.Globalization;

namespace LordaLor
{
    internal class UserDefinedVariableInteger : UserDefinedVariable, IUserDefinedVariableInteger
    {
        public UserDefinedVariableInteger(UserDefinedVariableContainer manager, string name, string stringValue, bool isSubscribed) :
            base(manager, name, UserDefinedVariableTypeEnum.Integer, stringValue, isSubscribed)
        {
        }

        public int Value
        {
            get
            {
                int result;
                // int.TryParse uses the current culture with integer-only styles, so "12.0",
                // "1,000" or an out-of-range value such as "3000000000" all read as 0.
                if (int.TryParse(this.StringValue, out result))
                {
                    return result;
                }
                return 0;
            }
            set
            {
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
