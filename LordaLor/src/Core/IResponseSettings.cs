/*
 * Settings of a response, looked up per manikin, with their XML element.
 */
using System.Xml.Linq;

namespace LordaLor
{
    public interface IResponseSettings
    {
        IResponseSetting GetSetting(ManikinNameEnum? manikin);
        XElement Element { get; }
    }
}
