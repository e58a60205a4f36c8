using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Task
{
    /// <summary>
    /// The task manager: it stores and schedules tasks and hands their operations to the services
    /// executing them.
    /// </summary>
    public class TaskManagerServiceDescriptor : ApplicationServiceDescriptor
    {
        /// <inheritdoc/>
        public override ServiceName Name => ServiceName.TaskManager;

        /// <inheritdoc/>
        public override IEnumerable<OperationType> Operations => new List<OperationType>();

        /// <inheritdoc/>
        public override string UriName => "task-manager";
    }
}
