/*
 * Backs the send-data controller with file storage and device lookups. Uploads are copied into
 * file storage and identified by the id the storage returns, and that id can later be turned back
 * into the upload's original file name. Compatibility checks read each device's adaptor parameters
 * and decide by transmission type. The storage is supplied through the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.TCPSendData.Service.Abstract;
using VELRITIX.Utility.DomainModel.TcpSendData;
using VELRITIX.Utility.DomainModel.TcpSendData.Enum;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;

namespace VELRITIX.Service.TCPSendData.Service
{
    public class TcpSendDataService : ITcpSendDataService
    {
        private IFileStorage mFileStorage;
        private readonly IDeviceDataAccess orderDataAccess;

        public TcpSendDataService(IFileStorage fileStorage, IDeviceDataAccess deviceDataAccess)
        {
            mFileStorage = fileStorage;
            orderDataAccess = deviceDataAccess;
        }

        public IEnumerable<string> GetTextHistory()
        {
            return new List<string>();
        }

        public void SaveTextHistory()
        {
        }

        public IEnumerable<DeviceCompatibility> GetDeviceCompatibilities(IEnumerable<string> deviceIds,
            TransmissionType type)
        {
            var deviceCompatibility = new List<DeviceCompatibility>();
            foreach (var deviceId in deviceIds)
            {
                // Parameters are fetched for every id, even when the type alone decides
                // compatibility, because they also supply the model name, serial number and IP
                // address.
                var deviceAdapter = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
                bool isCompatible = false;
                // Port and Lpr count as compatible for every device. Any other type depends on
                // IsJalrovik applied to the device's brand name.
                if (type == TransmissionType.Port || type == TransmissionType.Lpr)
                {
                    isCompatible = true;
                }
                else
                {
                    isCompatible = Utility.DomainModel.Device.Filtter.DeviceFilterInfo.IsJalrovik(deviceAdapter.BrandName);
                }

                // One entry is added per input id, in input order, so duplicate ids give duplicate
                // entries.
                deviceCompatibility.Add(new DeviceCompatibility
                {
                    DeviceId = deviceId,
                    isCompatible = isCompatible,
                    modelName = deviceAdapter.ModelName,
                    SerialNumber = deviceAdapter.SerialNumber,
                    IpAddress = deviceAdapter.IpAddress
                });
            }
            return deviceCompatibility;
        }

        public string UploadData(IFormFile data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            StoreFileResult storeFileResult;
            // The stream is disposed only after StoreFile finishes, because .Result blocks until
            // the task completes.
            using (Stream stream = data.OpenReadStream())
            {
                storeFileResult = mFileStorage.StoreFile(new FileDescriptor
                {
                    FileStream = stream,
                    FileType = FileType.Json,
                    FriendlyFileName = data.FileName
                }).Result;
            }

            return storeFileResult.UniqueFileIdentifier;
        }

        public string GetFileName(string fileId)
        {
            // Blocks on the retrieval and returns only the stored friendly name. Any exception
            // from the retrieval propagates; GetOperations catches it and uses "none".
            return mFileStorage.RetrieveFile(fileId).Result.FriendlyFileName;
        }
    }
}
