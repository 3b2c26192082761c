// Stands in for NetParamLibCS.ParameterVariableInteger (outside library): a server model variable
// holding a int.
namespace NetParamLibCS
{
    public class ParameterVariableInteger : ParameterVariable<int>
    {
        public static explicit operator ParameterVariableInteger(ParameterRequest request)
        {
            return request.Get<ParameterVariableInteger>();
        }
    }
}
