/*
 * Timer user defined variable that counts up or down, fixed at construction from the server's type
 * name. Value parses the cached string as a double like the Double variable, and IsRunning mirrors
 * the server's running flag. Only server-originated SetIsRunning calls change that flag and raise
 * IsRunningChanged; local calls are passed to the container.
 */
using System.Linq;
using System.ComponentModel;
using NetClientLib;
using System.Globalization;

namespace LordaLor
{
    internal class UserDefinedVariableTimer : UserDefinedVariable, IUserDefinedVariableTimer
    {
        bool isRunning;
        CountDirectionEnum countDirection;
        public UserDefinedVariableTimer(UserDefinedVariableContainer manager, string name, CountDirectionEnum countDirection, bool isRunning, string stringValue, bool isSubscribed) :
            base(manager, name, UserDefinedVariableTypeEnum.Timer, stringValue, isSubscribed)
        {
            this.countDirection = countDirection;
            this.isRunning = isRunning;
        }

        /// <summary>
        /// Text that does not parse with NumberStyles.Any in the invariant culture reads as 0.
        /// </summary>
        public double Value
        {
            get
            {
                double result;
                if (double.TryParse(this.StringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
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
        /// Raised by the base class for value and subscription changes only; running-state changes
        /// use IsRunningChanged instead.
        /// </summary>
        internal override void RaiseValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }


        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
        }
        public event PropertyChangedEventHandler IsRunningChanged;
        /// <summary>
        /// Equal values return at once. Unlike the base class setters, this raises no ValueChanged.
        /// </summary>
        internal void SetIsRunning(bool isRunning, bool changedByServer = false)
        {
            if (this.isRunning == isRunning)
            {
                return;
            }
            if (changedByServer)
            {
                this.isRunning = isRunning;
                if (IsRunningChanged != null)
                {
                    this.IsRunningChanged(this, new PropertyChangedEventArgs("IsRunning"));
                }
            }
            else
            {
              // The cached flag is left alone here; it changes when the container applies the
              // server's next update record.
              manager.SetIsRunningOnServer(this, isRunning);
            }
        }


        /// <summary>
        /// Set only in the constructor, from the TIMER_UP or TIMER_DOWN type name.
        /// </summary>
        public CountDirectionEnum CountDirection
        {
            get 
            {
                return countDirection;
            }
        }
    }
}
