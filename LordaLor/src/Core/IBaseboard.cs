using System.Collections.Generic;

namespace LordaLor.Baseboard
{
    /// <summary>
    /// The simulator's baseboard, reached without SDK user credentials.
    /// </summary>
    public interface IBaseboard
    {
        IEnumerable<LordaLor.IUserDefinedVariable> GetUserDefinedVariables();
    }
}
