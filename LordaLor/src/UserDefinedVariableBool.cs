/*
 * Boolean user defined variable: Value parses the cached string and writes the invariant text
 * "True" or "False" back through the base class, which sends it to the server.
 */
using System.ComponentModel;
using NetClientLib;
using System.Globalization;

namespace LordaLor
{
    internal class UserDefinedVariableBool : UserDefinedVariable, IUserDefinedVariableBool
    {
        public UserDefinedVariableBool(UserDefinedVariableContainer manager, string name, string stringValue, bool isSubscribed) :
            base(manager, name, UserDefinedVariableTypeEnum.Bool, stringValue, isSubscribed)
        {
        }

        public bool Value
        {
            get
            {
                bool result;
                // bool.TryParse ignores case and surrounding whitespace; any other text, and null,
                // read as false.
                if (bool.TryParse(StringValue, out result))
                {
                    return result;
                }
                return false;
            }
            set
            {
                // The getter reads the cache, which keeps its old text until the server's update
                // is applied.
                SetStringValue(value.ToString(CultureInfo.InvariantCulture));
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
