/*
 * Describes the dashboard service to the registry under the URI name dashboard and
 * ServiceName.Dashboard, the pair DashboardActivator registers. Operations returns a new empty
 * list on every read.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.Dashboard
{
    public sealed class DashboardServiceDescriptor : ApplicationServiceDescriptor
    {
        public override string UriName {
            get {
                return "dashboard";
            }
        }

        public override ServiceName Name {
            get {
                return ServiceName.Dashboard;
            }
        }

        public override IEnumerable<OperationType> Operations {
            get {
                return new List<OperationType>();
            }
        }
    }
}
