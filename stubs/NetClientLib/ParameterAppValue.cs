// Stands in for NetClientLib's application values (outside library): an IParameterAppValue<T>
// over a server mirror parameter made by ParameterMaker.
using System.ComponentModel;
using NetParamLibCS;

namespace NetClientLib
{
    public class ParameterAppValue<T> : IParameterAppValue<T>
    {
        private readonly ParameterDocValue<T> parameter;

        public ParameterAppValue(string aParameterListName, string aParameterName)
        {
            parameter = (ParameterDocValue<T>)ParameterMaker.sGet().createServerMirrorParameter(aParameterListName, aParameterName, ParameterType.string_parameter, SendBehavior.send_Always);
        }

        public T Value
        {
            get { return parameter.paramValue; }
            set { parameter.paramValue = value; }
        }

        public event PropertyChangedEventHandler ValueChanged
        {
            add { parameter.AddValueListener(value); }
            remove { parameter.RemoveValueListener(value); }
        }
    }
}
