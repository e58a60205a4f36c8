using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.Communication;
using NetGW.Utility.Communication.Abstract;

namespace NetGW.Service.Gateway.Helpers
{
    /// <summary>
    /// The cloud client at the address the gateway registered with; renewed tokens are stored.
    /// </summary>
    public class DordalixClientAdapter : IDordalixClientAdapter
    {
        private readonly IGatewayService gatewayService;

        public DordalixClientAdapter(IGatewayService gatewayService)
        {
            this.gatewayService = gatewayService;
        }

        public IKFSGWClient GetClient()
        {
            var settings = gatewayService.GetClientRequestSettings();
            var client = KFSGWClient.Create(settings.DeviceRestUrl);
            client.UpdateAccessTokenCallback = settings.UpdateAccessTokenCallback;
            return client;
        }
    }
}
