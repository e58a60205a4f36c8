using VELRITIX.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.Event;
using System.Threading.Tasks;

namespace VELRITIX.Service.Gateway.Service.Abstract
{

    /// <summary>
    /// Reads gateway settings, registers agents and runs maintenance triggered by application
    /// events.
    /// </summary>
    public interface IGatewayService
    {

        /// <summary>
        /// Get Settings of Gateway
        /// </summary>
        Task<AgentSettings> GetAgentSettings();
        /// <summary>
        /// Registers an agent using the request's device address and access code; the controller
        /// expects HTTP failures to surface as HttpRequestException.
        /// </summary>
        Task<int> CreateAgent(CreateAgentRequest request);
        /// <summary>
        /// Method performs periodic things related to XMPPMaintenance Data.
        /// </summary>
        void StartMaintenance(ApplicationEvent appEvent);


        /// <summary>
        /// Post Data to DORDALIX
        /// </summary>
        void PostDataToDORDALIX();
    }
}
