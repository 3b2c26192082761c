/*
 * Free-text user defined variable whose Value is the cached string unchanged. Writes go to the
 * server through SetStringValue, so Value shows a new text only after the server's update is
 * applied; this is the type AddUserDefinedVariable returns.
 */
using System;
using System.ComponentModel;
using NetClientLib;

namespace LordaLor
{
    internal class UserDefinedVariableString : UserDefinedVariable, IUserDefinedVariableString
    {
        public UserDefinedVariableString(UserDefinedVariableContainer manager, string name, string stringValue, bool isSubscribed) :
            base(manager, name, UserDefinedVariableTypeEnum.String, stringValue, isSubscribed)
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
