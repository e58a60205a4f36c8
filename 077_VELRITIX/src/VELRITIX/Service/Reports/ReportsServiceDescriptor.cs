/*
 * Describes the reports service through base-class overrides: its service name, the URI name
 * "reports-service" and no operations.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.Reports
{
    public class ReportsServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.ReportsService;

        /// <summary>
        /// Each read returns a new, empty list, so the service declares no operation types.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>
        {
        };

        public override string UriName => "reports-service";
    }
}
