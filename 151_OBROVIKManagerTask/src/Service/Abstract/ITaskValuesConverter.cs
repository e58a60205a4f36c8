using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Task.Service.Abstract
{
    /// <summary>
    /// Turns the values a task definition names its targets by (devices, views, serial numbers,
    /// IP addresses) into the device ids its operations run on.
    /// </summary>
    public interface ITaskValuesConverter
    {
        /// <summary>
        /// The device ids the targets stand for; targets that are not devices (such as the
        /// system or IP addresses to discover) are kept as they are.
        /// </summary>
        List<OperationTarget> ExpandTargets(IEnumerable<OperationTarget> targets);

        /// <summary>The ids of the devices the targets stand for.</summary>
        List<string> GetDeviceIds(IEnumerable<OperationTarget> targets);
    }
}
