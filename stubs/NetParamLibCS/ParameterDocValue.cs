// Stands in for NetParamLibCS.ParameterDocValue<T> (outside library): a document parameter with a
// value of type T. Setting paramValue to a new value raises the value listeners and sends it to
// the server; a new value from the server raises the listeners of every client.
using System.Collections.Generic;

namespace NetParamLibCS
{
    public class ParameterDocValue<T> : ParameterDoc
    {
        // An unset text value reads empty (callers compare it with "" and take its Length), other kinds their default.
        private T value = typeof(T) == typeof(string) ? (T)(object)"" : default(T);

        /// <summary>A text parameter holds "" until it has a value.</summary>
        public ParameterDocValue()
        {
            if (typeof(T) == typeof(string))
                value = (T)(object)"";
        }

        public static explicit operator ParameterDocValue<T>(ParameterRequest request)
        {
            return request.Get<ParameterDocValue<T>>();
        }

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

        protected override string ValueText
        {
            get { return ParameterText.ToText(value); }
        }

        protected override bool SetValueText(string text)
        {
            T newValue = ParameterText.FromText<T>(text);
            if (EqualityComparer<T>.Default.Equals(value, newValue))
                return false;
            value = newValue;
            return true;
        }
    }
}
