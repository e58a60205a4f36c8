using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Worker.Export.Services;

namespace VELRITIX.Worker.Export.Controllers
{
    /// <summary>
    /// Runs the export operations of a task (view export, export of devices with columns, report
    /// generation) through the export service.
    /// </summary>
    public abstract class ExportController<T> : WorkerDependendController<T> where T : ExportController<T>
    {
        private readonly IExportService _exportService;

        protected ExportController(IRequestContainer requestContainer, IExportService exportService, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            _exportService = exportService;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            switch (operationDetails.OperationType)
            {
                case OperationType.ExportView:
                    return _exportService.ExportView(JsonConvert.DeserializeObject<ExportViewParams>(operationDetails.Parameters));

                case OperationType.ExportDevicesWithColumns:
                    // The task targets only the first device; the full list travels in the parameters.
                    var parameters = JsonConvert.DeserializeObject<ExportDevicesWithColumns>(operationDetails.Parameters);
                    return _exportService.ExportDevicesWithColumnsView(parameters, parameters?.DeviceIds);

                case OperationType.ReportGenerator:
                    // The target is the report template id and the parameters hold the creator; the
                    // task carries no client locale.
                    if (!int.TryParse(operationDetails.Target, out var templateId))
                    {
                        return TaskResultHelper.GetUnknownError();
                    }

                    return _exportService.GenerateReport(templateId, operationDetails.Parameters, null);

                default:
                    return TaskResultHelper.GetInvalidOperationType();
            }
        }
    }
}
