// Stands in for NetParamLibCS.ParameterVariableEnum (outside library): a server model variable
// holding the index of one of its enum names.
namespace NetParamLibCS
{
    public class ParameterVariableEnum : ParameterVariable<int>
    {
        public static explicit operator ParameterVariableEnum(ParameterRequest request)
        {
            return request.Get<ParameterVariableEnum>();
        }

        /// <summary>The name of the given index; empty when the server sent no such name.</summary>
        public string GetNameByIntValue(int value)
        {
            string[] names = GetEnumNames();
            return value >= 0 && value < names.Length ? names[value] : "";
        }
    }
}
