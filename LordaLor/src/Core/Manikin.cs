using System.Collections.Generic;
using NetClientLib;

namespace LordaLor
{
    /// <summary>
    /// The simulator reached through the program's connection (NetClientManager). User-defined
    /// variables are kept in step through the server's "UT/UserDefinedVariable" parameter; SDK
    /// parameters are open only to an SDK user whose key the licensing server grants.
    /// </summary>
    internal class Manikin : IManikin, Baseboard.IBaseboard
    {
        private const string UserDefinedVariableListName = "UT";
        private const string UserDefinedVariableParameterName = "UserDefinedVariable";

        private readonly bool isBaseboard;
        private readonly string sdkUserId;
        private readonly string sdkUserEnigmaKey;
        private readonly UserDefinedVariableContainer userDefinedVariables;

        public Manikin(bool isBaseboard, string sdkUserId, string sdkUserEnigmaKey)
        {
            this.isBaseboard = isBaseboard;
            this.sdkUserId = sdkUserId;
            this.sdkUserEnigmaKey = sdkUserEnigmaKey;
            userDefinedVariables = new UserDefinedVariableContainer(new ParameterAppValue<string>(UserDefinedVariableListName, UserDefinedVariableParameterName));
        }

        public IEnumerable<IUserDefinedVariable> GetUserDefinedVariables()
        {
            return userDefinedVariables.GetUserDefinedVariables();
        }

        public IUserDefinedVariableString AddUserDefinedVariable(string name, string initialValue)
        {
            return userDefinedVariables.AddUserDefinedVariable(name, initialValue);
        }

        /// <summary>False without SDK user credentials (the baseboard has none).</summary>
        public bool IsParameterUnlocked(string parameter)
        {
            if (isBaseboard || sdkUserId == null || sdkUserEnigmaKey == null)
            {
                return false;
            }
            return ParameterLock.IsUnlocked(sdkUserId, sdkUserEnigmaKey, parameter);
        }
    }
}
