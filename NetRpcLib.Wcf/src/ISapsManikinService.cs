using System.ServiceModel;

namespace NetRpcLib.Wcf
{
    /// <summary>
    /// Duplex form of the manikin service: the same operations, and the server calls back
    /// through ISapsClientCallback.
    /// </summary>
    [ServiceContract(Name = "SapsManikinService", SessionMode = SessionMode.Allowed, CallbackContract = typeof(ISapsClientCallback))]
    public interface ISapsManikinService : ISapsManikinServiceBase
    {
    }
}
