/*
 * Exposes the HTTP endpoints for the TCP send-data task on top of the worker controller it derives
 * from. A client uploads a file and gets back a storage id. The configuration UI then round-trips
 * between its own model and the stored operation list: GetOperations turns the form into one
 * serialized operation, and GetModel turns that operation back into the form.
 * GetDeviceCompatibilities reports, for each device, whether the chosen transmission type can be
 * used. File storage and device lookups go through ITcpSendDataService, which is fetched from the
 * IoC container rather than injected.
 */
using VELRITIX.Service.TCPSendData.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.TcpSendData;
using VELRITIX.Utility.DomainModel.TcpSendData.Enum;
using VELRITIX.Worker.TcpSendData.Controller;
using VELRITIX.Worker.TcpSendData.Service.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Collections.Generic;

namespace VELRITIX.Service.TCPSendData.Controllers
{
    [Authorize]
    [ApplicationRoute(typeof(TCPSendDataServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(TCPSendDataController))]
    public class TCPSendDataController : TcpSendDataWorkerController<TCPSendDataController>
    {
        public TCPSendDataController(IRequestContainer requestContainer, ITcpSendDataWorkerService sendDataService,
            ILogger<TCPSendDataController> logger)
            : base(requestContainer, sendDataService, logger)
        {
            Logger = logger;
            // Resolved from the global container rather than from the constructor, so it must
            // already be registered before the controller is built; the activator registers it as
            // a singleton.
            tcpSendDataService = IoC.Instance().Get<ITcpSendDataService>();
        }

        private ILogger<TCPSendDataController> Logger;

        private ITcpSendDataService tcpSendDataService;

        /// <summary>
        /// Port used whenever the request carries no port, whatever the transmission type.
        /// </summary>
        private const int IppTcpPortNumber = 9100;

        [HttpPost]
        [Route("upload")]
        [Versions("v1.0")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [Produces(typeof(UploadDataResponse))]
        public IActionResult UploadData([FromForm] IFormFile data)
        {
            // A missing form part and a zero-length file get different error keys. Both return 400
            // before anything is stored.
            if (data == null)
            {
                return new BadRequestObjectResult("LBL-DEVICE_TPC_SEND_DATA-INVALID_FILE");
            }

            if (data.Length == 0)
            {
                return new BadRequestObjectResult("LBL-DEVICE_TPC_SEND_DATA-INVALID_FILE_EMPTY");
            }

            // The returned id is what later requests put in TcpSendDataRequest.FileId.
            string fileId = tcpSendDataService.UploadData(data);
            return new OkObjectResult(new UploadDataResponse
            {
                Sucessful = true,
                UniqueFileId = fileId
            });
        }

        [HttpPost]
        [Route("operations")]
        [Versions("v1.0")]
        [Produces(typeof(IEnumerable<Operation>))]
        public IActionResult GetOperations([FromBody] TcpSendDataConfigurationInfo info)
        {
            var tcpSendSata = new TcpSendDataInfo();
            var fileName = "none";

            // If the file-name lookup throws for any reason, the exception is swallowed and the
            // operation is saved with the file name "none".
            try
            {
                fileName = tcpSendDataService.GetFileName(info.TcpSendDataRequest.FileId);
            }

            catch (Exception)
            {
            }

            tcpSendSata.FileName = fileName;
            tcpSendSata.FileId = info.TcpSendDataRequest.FileId;
            tcpSendSata.Text = info.TcpSendDataRequest.Text;
            tcpSendSata.IsIppMessage = false;
            tcpSendSata.Path = "";
            var operation = new Operation();
            // The type maps to flags as follows. Ipp sets IsIppMessage and copies Path. Port sets
            // IsDefaultPort. Lpr leaves both flags false and the path empty. For example, Ipp with
            // a null Port gives IsIppMessage true, Port 9100 and IsDefaultPort false.
            var operationType = info.TcpSendDataRequest.TransmissionMethod.Type;
            if(operationType.Equals(TransmissionType.Ipp))
            {
                tcpSendSata.IsIppMessage = true;
                tcpSendSata.Path = info.TcpSendDataRequest.TransmissionMethod.Path;
            }
            tcpSendSata.Port = info.TcpSendDataRequest.TransmissionMethod.Port ?? IppTcpPortNumber;
            if(info.TcpSendDataRequest.TransmissionMethod.Type == TransmissionType.Port)
            {
                tcpSendSata.IsDefaultPort = true;
            }
            else
            {
                tcpSendSata.IsDefaultPort = false;
            }
            // The whole info object is stored as JSON in Parameters. GetModel and the notification
            // controller read it back as the same type.
            operation = new Operation { Type = OperationType.VELRITIX_Service_TCP_SendData_Operation, Parameters = JsonConvert.SerializeObject(tcpSendSata) };
            return
                    Ok(new List<Operation>
                    {
                        operation
                    });
        }

        [HttpPost]
        [Route("model")]
        [Versions("v1.0")]
        [Produces(typeof(TcpSendDataConfigurationInfo))]
        public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
        {
            TcpSendDataConfigurationInfo configurationInfo = null;
            // Operations of other types are ignored. If several send-data operations appear, the
            // last one wins; if none appears, the response body is null.
            foreach (var operation in operations)
            {
                if (operation.Type == OperationType.VELRITIX_Service_TCP_SendData_Operation)
                {
                    var tcpSendDataInfo = JsonConvert.DeserializeObject<TcpSendDataInfo>(operation.Parameters);
                    // This reverses GetOperations. IsIppMessage takes precedence, then
                    // IsDefaultPort, and anything else becomes Lpr, so all three types survive a
                    // round trip.
                    var transmissionType = TransmissionType.Lpr; ;
                    if (tcpSendDataInfo.IsIppMessage)
                    {
                        transmissionType = TransmissionType.Ipp;
                    }else if(tcpSendDataInfo.IsDefaultPort)
                    {
                        transmissionType = TransmissionType.Port;
                    }
                    configurationInfo = new TcpSendDataConfigurationInfo
                    {
                        TcpSendDataRequest = new TcpSendDataRequest
                        {
                            FileId = tcpSendDataInfo.FileId,
                            Text = tcpSendDataInfo.Text,
                            TransmissionMethod = new TransmissionMethod
                            {
                                Path = tcpSendDataInfo.Path,
                                Port = tcpSendDataInfo.Port,
                                Type = transmissionType
                            },
                            FileName = tcpSendDataInfo.FileName
                        }
                    };
                }
            }

            return Ok(configurationInfo);
        }

        [HttpPost]
        [Route("compatibility")]
        [Versions("v1.7")]
        [Produces(typeof(DeviceCompatibilityResponse))]
        public IActionResult GetDeviceCompatibilities([FromBody] IEnumerable<string> deviceIds, [FromQuery] int transmissionType)
        {
            var response = new DeviceCompatibilityResponse();
            // The integer is cast without checking that it names a defined TransmissionType. Any
            // value other than Port or Lpr takes the brand-check path in the service.
            var type = (TransmissionType)transmissionType;
            response.DeviceCompatibility = tcpSendDataService.GetDeviceCompatibilities(deviceIds, type);
            return Ok(response);
        }
    }
}
