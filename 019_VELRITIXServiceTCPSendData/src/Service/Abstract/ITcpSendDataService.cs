/*
 * Contract for the send-data helper used by TCPSendDataController. It covers storing uploaded
 * files, reading a stored file's name, checking devices per transmission type, and text-history
 * members.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.TcpSendData;
using VELRITIX.Utility.DomainModel.TcpSendData.Enum;
using Microsoft.AspNetCore.Http;

namespace VELRITIX.Service.TCPSendData.Service.Abstract
{
    public interface ITcpSendDataService
    {
        string UploadData(IFormFile data);

        IEnumerable<string> GetTextHistory();

        void SaveTextHistory();

        IEnumerable<DeviceCompatibility> GetDeviceCompatibilities(IEnumerable<string> deviceIds, TransmissionType type);

        string GetFileName(string fileId);
    }
}
