using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DocumentBox
{
    /// <summary>
    /// Describes the document box service to the service registry.
    /// </summary>
    public class DocumentBoxServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DocumentBox;

        /// <summary>
        /// The operations the document box worker's handler factory runs: those DocumentBoxService
        /// schedules and DocumentBoxAddItems of automatic configuration, so the task manager hands
        /// them to this service.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>
        {
            OperationType.DocumentBoxLoad,
            OperationType.DocumentBoxDeleteItems,
            OperationType.DocumentBoxMoveFile,
            OperationType.DocumentBoxMoveFileFull,
            OperationType.DocumentBoxReset,
            OperationType.DocumentBoxSave,
            OperationType.DocumentBoxAddItems,
            OperationType.DocumentBoxUpgrade,
            OperationType.DocumentBoxDownload
        };

        /// <summary>
        /// Route segment; equal to DocumentBoxRoutes.Type, which the callers use.
        /// </summary>
        public override string UriName => "documentbox-service";
    }
}
