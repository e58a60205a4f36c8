/*
 * Describes the send-data service to the service registry by its title and its
 * "tcp-send-data-service" URI segment, the same values the activator registers. The controllers'
 * route attributes refer to this type.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.TCPSendData
{
    public class TCPSendDataServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get { return ServiceName.VELRITIX_Service_TCP_SendData_Title; }
        }

        public override IEnumerable<OperationType> Operations
        {
            get
            {
                return new List<OperationType>();
            }
        }

        public override string UriName
        {
            get { return "tcp-send-data-service"; }
        }
    }
}
