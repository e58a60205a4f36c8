using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.GatewayDeviceRegistration
{
    /// <summary>
    /// Describes this service to the service registry; the name and UriName must stay in step with
    /// what the activator registers.
    /// </summary>
    public class GatewayDeviceRegistrationDescriptor : ApplicationServiceDescriptor
    {
        #region Public Properties

        public override OBROVIK.Utility.DomainModel.Service.ServiceName Name => OBROVIK.Utility.DomainModel.Service.ServiceName.GatewayDeviceRegistrationService;
        /// <summary>
        /// The device registration that the service schedules and the gateway's posting of device
        /// data, both run by its worker.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType> { OperationType.GatewayDeviceRegistration, OperationType.SendStatusUpdate };

        /// <summary>
        /// Same string the activator passes to RegisterService.
        /// </summary>
        public override string UriName
        {
            get { return "gateway-device-registration-service"; }
        }
        #endregion
    }
}
