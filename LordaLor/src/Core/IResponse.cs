/*
 * Describes a response: its name, data type, the responses it depends on, and how to fetch its
 * settings.
 */
using System;
using System.Collections.Generic;

namespace LordaLor
{
    public interface IResponse
    {
        string Name { get; }
        Type DataType { get; }
        IEnumerable<Scenario.ResponseEnum> DependsOn { get; }
        IResponseSetting GetSettings(ManikinNameEnum? manikin, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues);
    }
}
