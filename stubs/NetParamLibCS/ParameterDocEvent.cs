// Stands in for NetParamLibCS.ParameterDocEvent (outside library): a document that is only an
// event; TriggerEvent on one client raises the event listeners on all of them.
namespace NetParamLibCS
{
    public class ParameterDocEvent : ParameterDoc
    {
        public static explicit operator ParameterDocEvent(ParameterRequest request)
        {
            return request.Get<ParameterDocEvent>();
        }
    }
}
