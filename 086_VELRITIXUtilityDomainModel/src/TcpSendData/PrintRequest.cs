using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    /// <summary>
    /// A request to print an uploaded file on devices: the file's id, as UploadDataResponse gives
    /// it, and the ids of the devices.
    /// </summary>
    public class PrintRequest
    {
        public string FileId { get; set; }

        public List<string> DeviceIds { get; set; }
    }
}
