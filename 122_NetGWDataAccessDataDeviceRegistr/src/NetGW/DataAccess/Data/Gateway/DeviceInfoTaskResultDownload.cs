using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace NetGW.DataAccess.Data.Gateway
{
    /// <summary>
    /// One operation of a task with the device it ran on, for the task report.
    /// </summary>
    public class DeviceInfoTaskResultDownload
    {
        public string ModelName { get; set; }

        public string SerialNumber { get; set; }

        public string IPAddress { get; set; }

        public string HostName { get; set; }

        public OperationType OperationType { get; set; }

        public OperationStatus Status { get; set; }

        public OperationStatusInfo StatusInfo { get; set; }

        public string jsonResult { get; set; }
    }
}
