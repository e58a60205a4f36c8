using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.DataCleaner
{
    /// <summary>
    /// Provides instrumentation to manage DataCleaner service and for
    /// communication between other services and the DataCleaner service.
    /// </summary>
    public sealed class DataCleanerServiceDescriptor : ApplicationServiceDescriptor
    {
        /// <summary>
        /// Provides the name of the DataCleaner service.
        /// </summary>
        public override ServiceName Name => ServiceName.ServiceDataCleaner;

        /// <summary>
        /// Provides the names of the DataCleaner service operations.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>
        {
            OperationType.A_DDT_DataCleanupGrpDataCleanup,
            OperationType.A_DDT_DataCleanupAlert,
            OperationType.A_DDT_DataCleanupCounter,
            OperationType.A_DDT_DataCleanupTonerCartridge,
            OperationType.A_DDT_DataCleanupNotification,
            OperationType.A_DDT_DataCleanupReport,
            OperationType.A_DDT_DataCleanupTaskManager,
            OperationType.A_DDT_DataCleanupClearBrokenQuartzJobs,
            OperationType.A_DDT_DataCleanupEventTracker,
            OperationType.A_DDT_DataCleanupFileStorage
        };

        /// <summary>
        /// Route segment under which this service's endpoints are exposed.
        /// </summary>
        public override string UriName => "data-cleaner";
    }
}
