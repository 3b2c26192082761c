// Stands in for NetParamLibCS.ParameterVariableDouble (outside library): a server model variable
// holding a double; formatted as its value (RegisterDrugDialog shows the weight with "{0:0.##}").
using System;

namespace NetParamLibCS
{
    public class ParameterVariableDouble : ParameterVariable<double>, IFormattable
    {
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return paramValue.ToString(format, formatProvider);
        }

        public static explicit operator ParameterVariableDouble(ParameterRequest request)
        {
            return request.Get<ParameterVariableDouble>();
        }
    }
}
