// Stands in for NetParamLibCS.Parameter (outside library): base of every networked parameter.
// A parameter mirrors one entry of a parameter list on the simulator server. Local changes go out
// through Publish (set by NetClientLib.ParameterMaker); values from the server come in through
// SetFromServer, which raises the value listeners without sending anything back.
using System;
using System.ComponentModel;

namespace NetParamLibCS
{
    public abstract class Parameter
    {
        public string Name { get; internal set; }
        public string ListName { get; internal set; }
        public ParameterType Type { get; internal set; }
        public SendBehavior Behavior { get; internal set; }

        /// <summary>Sends this parameter's wire value to the server; null while not mirrored.</summary>
        public Action<Parameter> Publish { get; set; }

        private event PropertyChangedEventHandler valueChanged;

        internal void Init(string listName, string name, ParameterType type, SendBehavior behavior)
        {
            ListName = listName;
            Name = name;
            Type = type;
            Behavior = behavior;
        }

        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            valueChanged += listener;
        }

        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            valueChanged -= listener;
        }

        protected void RaiseValueChanged()
        {
            valueChanged?.Invoke(this, new PropertyChangedEventArgs("paramValue"));
        }

        protected void Send()
        {
            Publish?.Invoke(this);
        }

        /// <summary>The whole state of the parameter as it travels to and from the server.</summary>
        public abstract string WireValue { get; }

        /// <summary>Takes the state the server holds and raises the listeners of what changed.</summary>
        public abstract void SetFromServer(string wireValue);
    }
}
