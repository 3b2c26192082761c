/*
 * Enumeration-typed user defined variable whose Value is the cached string itself. No parsing or
 * check against allowed names happens here; setting Value sends the text to the server through the
 * base class, and reads show it only after the server's update is applied.
 */
using System;
using System.ComponentModel;
using NetClientLib;

namespace LordaLor
{
    internal class UserDefinedVariableEnum : UserDefinedVariable, IUserDefinedVariableEnum
    {
        public UserDefinedVariableEnum(UserDefinedVariableContainer manager, string name, string stringValue, bool isSubscribed) :
            base(manager, name, UserDefinedVariableTypeEnum.Enum, stringValue, isSubscribed)
        {
        }

        public string Value
        {
            get
            {
                return this.StringValue;
            }
            set
            {
                this.SetStringValue(value);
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
