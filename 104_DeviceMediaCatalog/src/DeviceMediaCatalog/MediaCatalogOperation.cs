/*
 * Defines the common base for media catalog operations and the factory that picks one. Create maps
 * an operation type to a concrete subclass, handing every subclass the same device name, adaptor
 * parameters, controllers, data access and progress callback. The caller then runs Execute with a
 * parameter string. Subclasses report progress through ReportProgress, which forwards to the
 * callback given at construction.
 */
using System;

using Microsoft.Extensions.Logging;

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.Utility.DomainModel.Device;

using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;


namespace DeviceMediaCatalog
{
    abstract class MediaCatalogOperation
    {
        private readonly ILogger<MediaCatalogOperation> _logger = IoC.Instance().Get<ILogger<MediaCatalogOperation>>();

        /// <summary>
        /// Set once in the constructor and read by subclasses; ImportMediaGroupOperation,
        /// ImportSizeProfileOperation and RefreshSizeProfilesOperation use DeviceName to look up
        /// adaptor parameters and model again.
        /// </summary>
        protected readonly string DeviceName;
        protected readonly DeviceAdaptorParams AdaptorParams;
        protected readonly IMediaCatalogController MediaCatalogController;
        protected readonly IMediaCatalogDataAccess MediaCatalogDataAccess;
        protected readonly IDeviceController DeviceController;
        /// <summary>
        /// Stored without a null check; a null callback only fails later, when ReportProgress
        /// invokes it.
        /// </summary>
        private readonly Action<OperationProgressState> _setOperationProgress;

        protected MediaCatalogOperation(string deviceName, DeviceAdaptorParams adaptorParams, IMediaCatalogController mediaCatalog, IDeviceController deviceController, IMediaCatalogDataAccess mediaCatalogDataAccess, Action<OperationProgressState> setOperationProgress)
        {
            DeviceName = deviceName;
            AdaptorParams = adaptorParams;
            MediaCatalogController = mediaCatalog;
            DeviceController = deviceController;
            MediaCatalogDataAccess = mediaCatalogDataAccess;
            _setOperationProgress = setOperationProgress;
        }

        /// <summary>
        /// Each call builds a new operation object; nothing is cached between calls.
        /// </summary>
        public static MediaCatalogOperation Create(OBROVIK.Utility.DomainModel.Service.OperationType operation, string deviceName, DeviceAdaptorParams adaptorParams, IMediaCatalogController mediaCatalogController, IDeviceController deviceController, IMediaCatalogDataAccess mediaCatalogDataAccess, Action<OperationProgressState> setOperationProgress)
        {
            switch (operation)
            {
                // Type names do not always match class names: GetMediaGroupList maps to
                // MediaGroupUpdater and CatalogItem to MediaCatalogTransferOperation.
                case OBROVIK.Utility.DomainModel.Service.OperationType.GetMediaGroupList:
                    return new MediaGroupUpdater(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.GetSizeProfileList:
                    return new RefreshSizeProfilesOperation(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.ExportSizeProfile:
                    return new SizeProfileExporter(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.ImportSizeProfile:
                    return new ImportSizeProfileOperation(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.ExportMediaGroup:
                    return new MediaGroupExportOperation(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.ImportMediaGroup:
                    return new ImportMediaGroupOperation(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.CatalogItem:
                    return new MediaCatalogTransferOperation(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress);
                default:
                    // Any other type throws ArgumentException naming the parameter; for a value
                    // the enum does not define, Enum.GetName returns null and the message ends
                    // after "for ".
                    throw new ArgumentException("Could not create handler for " + Enum.GetName(typeof(OBROVIK.Utility.DomainModel.Service.OperationType), operation), nameof(operation));
            }
        }

        /// <summary>
        /// Receives the raw parameter string; the import operations deserialize it as JSON, while
        /// RefreshSizeProfilesOperation ignores it.
        /// </summary>
        public abstract OperationExecutionResult Execute(string inputParameters);

        /// <summary>
        /// Callers may pass a number cast to OperationProgressState, as the import operations do
        /// after checking Enum.IsDefined.
        /// </summary>
        protected void ReportProgress(OperationProgressState progressPercent)
        {
            _setOperationProgress(progressPercent);
        }
    }
}
