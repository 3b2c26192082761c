// Stands in for NetParamLibCS.ParameterVariable (outside library): a plain model variable of the
// server with a value of type T, its range and its enum names (the server stand-in sends none).
// The wire value is the value itself.
using System.Collections.Generic;

namespace NetParamLibCS
{
    public abstract class ParameterVariable<T> : Parameter
    {
        private T value;
        private readonly string[] enumNames = new string[0];

        public T paramValue
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value))
                    return;
                this.value = value;
                RaiseValueChanged();
                Send();
            }
        }

        public double MinRange { get; set; }
        public double MaxRange { get; set; }

        public string[] GetEnumNames()
        {
            return enumNames;
        }

        public override string WireValue
        {
            get { return ParameterText.ToText(value); }
        }

        public override void SetFromServer(string wireValue)
        {
            T newValue = ParameterText.FromText<T>(wireValue);
            if (EqualityComparer<T>.Default.Equals(value, newValue))
                return;
            value = newValue;
            RaiseValueChanged();
        }
    }
}
