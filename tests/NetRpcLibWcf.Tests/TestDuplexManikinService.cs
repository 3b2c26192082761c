using System.ServiceModel;
using NetDataLib;
using NetRpcLib.Wcf;

namespace NetRpcLibWcf.Tests
{
    /// <summary>Duplex side of the in-test service: keeps the callback of the last registered client.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class TestDuplexManikinService : TestManikinService, ISapsManikinService
    {
        public ISapsClientCallback Callback;

        public override void registerClientInfo(ClientInfo clientInfo)
        {
            Callback = OperationContext.Current.GetCallbackChannel<ISapsClientCallback>();
            base.registerClientInfo(clientInfo);
        }
    }
}
