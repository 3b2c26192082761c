// Part of the NetParamLibCS stand-in: what NetClientLib.ParameterMaker returns for a mirrored
// parameter. The callers choose the class of the parameter by their cast
// ((ParameterDocValue<int>), (ParameterVariableDouble), ...), so the request turns into the
// parameter of that class when it is cast; a request taken as a plain Parameter gives the one
// already made for that name, or a ParameterDocEventBool.
using System;

namespace NetParamLibCS
{
    public sealed class ParameterRequest
    {
        private readonly Func<Type, Parameter> create;

        public ParameterRequest(Func<Type, Parameter> create)
        {
            this.create = create;
        }

        public T Get<T>() where T : Parameter
        {
            return (T)create(typeof(T));
        }

        public static implicit operator Parameter(ParameterRequest request)
        {
            return request?.create(typeof(Parameter));
        }

        /// <summary>Makes a parameter of the given class for a list entry.</summary>
        public static Parameter Make(Type type, string listName, string name, ParameterType parameterType, SendBehavior behavior)
        {
            Parameter p = (Parameter)Activator.CreateInstance(type == typeof(Parameter) ? typeof(ParameterDocEventBool) : type);
            p.Init(listName, name, parameterType, behavior);
            return p;
        }
    }
}
