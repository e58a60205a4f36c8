using System.Collections.Generic;

namespace NetGW.DataAccess.Data.Gateway
{
    /// <summary>
    /// The operations of a task on one device.
    /// </summary>
    public class GroupedOperationDetailsDownload
    {
        public string ModelName { get; set; }

        public string SerialNumber { get; set; }

        public string IPAddress { get; set; }

        public string HostName { get; set; }

        public List<DeviceInfoTaskResultDownload> DeviceOperation { get; set; }
    }
}
