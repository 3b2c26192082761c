// Stands in for NetParamLibCS.ParameterVariableString (outside library): a server model variable
// holding a string.
namespace NetParamLibCS
{
    public class ParameterVariableString : ParameterVariable<string>
    {
        public static explicit operator ParameterVariableString(ParameterRequest request)
        {
            return request.Get<ParameterVariableString>();
        }
    }
}
