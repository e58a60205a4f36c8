/*
 * Runs device job operations: the static factory picks a concrete adaptor from the operation type,
 * and every adaptor receives the same device serial, parameters, job controller, device
 * controller, job-log store and progress callback through the protected constructor. Callers then
 * invoke Execute with the request text. Subclasses report progress through ReportProgress, which
 * forwards to the callback given at creation.
 */
using System;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.JobController;

namespace JobAdaptors
{
    internal abstract class BaseAdaptor
    {
        private readonly ILogger<BaseAdaptor> _logger = IoC.Instance().Get<ILogger<BaseAdaptor>>();
        protected readonly string deviceName;
        protected readonly DeviceAdaptorParams deviceParams;
        protected readonly IJobController jobController;
        protected readonly IJobLogsDataAccess jobLogsDataAccess;
        protected readonly IDeviceController deviceController;

        /// <summary>
        /// Private, so subclasses can signal progress only through ReportProgress; it is not
        /// null-checked, so a null callback fails only when progress is first reported.
        /// </summary>
        private readonly Action<OperationProgressState> _updateProgress;

        /// <summary>
        /// Subclasses take the raw request string and return the outcome; parsing and validating
        /// the request is left to them.
        /// </summary>
        public abstract OperationExecutionResult Execute(string request);

        protected BaseAdaptor(string serial, DeviceAdaptorParams deviceParams, IJobController jobController,
                               IDeviceController deviceController, IJobLogsDataAccess jobDataAccess,
                               Action<OperationProgressState> updateProgress)
        {
            // The serial argument is stored as deviceName, which subclasses pass to the job-log
            // store as the device key.
            this.deviceName = serial;
            this.deviceParams = deviceParams;
            this.jobController = jobController;
            this.deviceController = deviceController;
            this.jobLogsDataAccess = jobDataAccess;
            this._updateProgress = updateProgress;
        }

        public static BaseAdaptor CreateAdaptor(OperationType operation, string serial, DeviceAdaptorParams deviceParams,
                                                 IJobController jobController, IDeviceController deviceController,
                                                 IJobLogsDataAccess jobDataAccess, Action<OperationProgressState> updateProgress)
        {
            // Seven list and log operations map to JobListAdaptor, the three cancel operations map
            // to ExportJobOperation, which alone also receives the operation value, and
            // DeleteJobLog maps to CancelJobOperation.
            switch (operation)
            {
                case OperationType.Job:
                case OperationType.Job_ForSimulator:
                case OperationType.GetPrintJobStatus:
                case OperationType.GetSendJobStatus:
                case OperationType.GetStoreJobStatus:
                case OperationType.GetScheduledJobStatus:
                case OperationType.GetPrintJobLog:
                    return new JobListAdaptor(serial, deviceParams, jobController, deviceController, jobDataAccess, updateProgress);

                case OperationType.CancelPrintJob:
                case OperationType.CancelSendJob:
                case OperationType.CancelStoreJob:
                    return new ExportJobOperation(serial, deviceParams, jobController, deviceController, jobDataAccess, updateProgress, operation);

                case OperationType.DeleteJobLog:
                    return new CancelJobOperation(serial, deviceParams, jobController, deviceController, jobDataAccess, updateProgress);

                // Any other operation value throws ArgumentException naming that value, so callers
                // must handle or avoid unsupported operations.
                default:
                    throw new ArgumentException("Could not create handler for " + Enum.GetName(typeof(OperationType), operation), nameof(operation));
            }
        }

        protected void ReportProgress(OperationProgressState progressState)
        {
            _updateProgress(progressState);
        }
    }
}
