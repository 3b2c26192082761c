// Stands in for NetParamLibCS.ParameterDocEventBool (outside library): a bool document whose event
// is used as a command (start, pause, ...); paramValue carries the state the command left.
namespace NetParamLibCS
{
    public class ParameterDocEventBool : ParameterDocValue<bool>
    {
        public static explicit operator ParameterDocEventBool(ParameterRequest request)
        {
            return request.Get<ParameterDocEventBool>();
        }
    }
}
