/*
 * Turns a CommunicationInfo into bytes and sends them to the device, either over IPP with the
 * supplied login and target or as raw TCP to a port. A stored file named by FileId and a UTF-8
 * encoding of Text are each sent as a separate transmission, file first. Their two status codes
 * are then folded into one return value.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.TcpSendDataController;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Worker.TcpSendData.Service.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.TcpSendData;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace VELRITIX.Worker.TcpSendData.Service
{
    public class TcpSendDataWorkerService : WorkerServiceExtension, ITcpSendDataWorkerService
    {
        private ITCPSendDataService TcpService;
        /// <summary>
        /// Resolved from the IoC container only on first access, which happens only when a FileId
        /// is present.
        /// </summary>
        private readonly Lazy<IFileStorage> FileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();
        private IFileStorage _FileStorage => FileStorageLazy.Value;
        /// <summary>
        /// Fallback port used when the parameters give no TcpIpPort.
        /// </summary>
        private int TcpSendDataPORT = 9100;
        public TcpSendDataWorkerService()
        {
            TcpService = new TCPSendDataService();
        }
        public async Task<int> SendData(CommunicationInfo info
            , UserValue user, Target target)
        {
            // Both codes start at 1, so a part that is absent leaves the combined result
            // unchanged. With neither file nor text, nothing is sent and 1 is returned.
            int result = 1;
            int txtResult = 1;

            //===file data -
            byte[]? data = null;
            if (info.FileId != null && info.FileId != string.Empty)
            {
                var file = await _FileStorage.RetrieveFile(info.FileId);
                // The stream is rewound so the whole file is copied into the byte array, wherever
                // its position was left.
                file.FileStream.Position = 0;

                var mem = new MemoryStream();
                file.FileStream.CopyTo(mem);
                data = mem.ToArray();
            }
            //==text data -
            byte[]? textBuffer = null;
            if (info.Text != string.Empty && info.Text != null)
            {
                textBuffer = Encoding.UTF8.GetBytes(info.Text);
            }


            if (info.IsIppMessage)
            {
                if (data != null)
                {
                    result = TcpService.IppsSendData(info, info.Path, data!, user, target);
                }
                if (textBuffer != null)
                {
                    txtResult = TcpService.IppsSendData(info, info.Path, textBuffer!, user, target);
                }

                // A code above 1 is returned as it is, with the file's code checked first.
                // Otherwise the product is 0 if either send returned 0, for example 1 × 0 = 0, and
                // it is 1 only when both sends returned 1.
                if (result > 1)
                    return result;
                if (txtResult > 1)
                    return txtResult;

                return result * txtResult;

            }
            else
            {
                if (data != null)
                {
                    result = TcpService.TCPSendData(info, info.TcpIpPort ?? TcpSendDataPORT, data!);
                }
                if (textBuffer != null)
                {
                    txtResult = TcpService.TCPSendData(info, info.TcpIpPort ?? TcpSendDataPORT, textBuffer);

                }

                // Same folding of the two codes as in the IPP branch.
                if (result > 1)
                    return result;
                if (txtResult > 1)
                    return txtResult;

                return result * txtResult;
            }



        }
    }
}
