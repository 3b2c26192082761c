using System.Collections.Generic;

namespace LordaLor
{
    /// <summary>
    /// A plugin's view of the simulator the program is connected to.
    /// </summary>
    public interface IManikin
    {
        IEnumerable<IUserDefinedVariable> GetUserDefinedVariables();
        IUserDefinedVariableString AddUserDefinedVariable(string name, string initialValue);
        bool IsParameterUnlocked(string parameter);
    }
}
