// Stands in for NetClientLib.IParameterAppValue<T> (outside library): a value the application
// shares through a server parameter, with a change event.
using System.ComponentModel;

namespace NetClientLib
{
    public interface IParameterAppValue<T>
    {
        T Value { get; set; }
        event PropertyChangedEventHandler ValueChanged;
    }
}
