/*
 * Describes the remote configuration service to the service registry: its service name, the two
 * task operation types it handles, and its URI name.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.RemoteServicesSettings.Activation
{
    public  class RemoteServicesSettingsDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.RemoteConfiguration;

        /// <summary>
        /// A new set is built on each read.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new HashSet<OperationType>
        {
            OperationType.GetRemoteServicesSettingsTask,  
            OperationType.SetRemoteServicesSettingsTask
        };
        public override string UriName => "remote-services-settings";
    }
}
