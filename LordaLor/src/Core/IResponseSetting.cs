/*
 * One response setting: a default value, an enum or numeric range, and its XML element.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LordaLor
{
    public interface IResponseSetting
    {
        string DefaultValue { get; }
        IEnumerable<string> EnumRange { get; }
        NumericRange NumericRange { get; }
        XElement Element { get; }
    }
}
