// Stands in for NetParamLibCS.ParameterVariableDouble (outside library): a server model variable
// holding a double.
namespace NetParamLibCS
{
    public class ParameterVariableDouble : ParameterVariable<double>
    {
        public static explicit operator ParameterVariableDouble(ParameterRequest request)
        {
            return request.Get<ParameterVariableDouble>();
        }
    }
}
