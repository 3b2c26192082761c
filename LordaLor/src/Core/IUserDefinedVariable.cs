/*
 * Contract for user defined variables: a base interface with name, type, string value and
 * subscription flag, and one typed interface per kind, each adding a typed Value and a
 * ValueChanged event.
 */
using System.ComponentModel;

namespace LordaLor
{
    /// <summary>
    /// Each kind has a matching typed interface below; Enum values are strings like String, and
    /// Timer values are doubles like Double.
    /// </summary>
    public enum UserDefinedVariableTypeEnum
    {
        Bool,
        Double,
        Integer,
        String,
        Enum,
        Timer
    }

    /// <summary>
    /// Direction a timer variable counts in.
    /// </summary>
    public enum CountDirectionEnum
    {
        Up,
        Down
    }

    public interface IUserDefinedVariable
    {
        string Name { get; }
        UserDefinedVariableTypeEnum Type { get; }
        string StringValue { get; }
        event PropertyChangedEventHandler StringValueChanged;
        /// <summary>
        /// The only settable member of the base interface; IsSubscribedChanged goes with it.
        /// </summary>
        bool IsSubscribed { get; set; }
        event PropertyChangedEventHandler IsSubscribedChanged;
    }

    public interface IUserDefinedVariableBool : IUserDefinedVariable
    {
        bool Value { get; set; }
        event PropertyChangedEventHandler ValueChanged;
    }

    public interface IUserDefinedVariableDouble : IUserDefinedVariable
    {
        double Value { get; set; }
        event PropertyChangedEventHandler ValueChanged;
    }

    public interface IUserDefinedVariableInteger : IUserDefinedVariable
    {
        int Value { get; set; }
        event PropertyChangedEventHandler ValueChanged;
    }

    public interface IUserDefinedVariableString : IUserDefinedVariable
    {
        string Value { get; set; }
        event PropertyChangedEventHandler ValueChanged;
    }

    public interface IUserDefinedVariableEnum : IUserDefinedVariable
    {
        string Value { get; set; }
        event PropertyChangedEventHandler ValueChanged;
    }

    public interface IUserDefinedVariableTimer : IUserDefinedVariable
    {
        double Value { get; set; }
        event PropertyChangedEventHandler ValueChanged;
        /// <summary>
        /// Read-only here, as is the count direction.
        /// </summary>
        bool IsRunning { get; }
        event PropertyChangedEventHandler IsRunningChanged;
        CountDirectionEnum CountDirection { get; }
    }
}
