/*
 * Imports size profile files onto a device, one file id at a time, and returns what happened to
 * each. Execute parses a JSON ImportSizeProfileParams, rebuilds a media catalog controller from
 * the device's stored adaptor parameters and model, and hands every file id to
 * MediaCatalogImporter.ImportSizeProfiles. Outcomes pile up in one list of sub-operation results.
 * If any entry failed, the first such entry sets the failure reason, and the full list is returned
 * in both cases.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

using OBROVIK.Worker.Base.Models;

using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.MediaCatalog;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.FileStorage;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace DeviceMediaCatalog
{
    class ImportSizeProfileOperation : MediaCatalogOperation
    {
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly ILogger<RefreshSizeProfilesOperation> _logger = IoC.Instance().Get<ILogger<RefreshSizeProfilesOperation>>();
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        private IFileStorage FileStorage => _fileStorage.Value;
        protected IDeviceDataAccess DeviceDataAccess => _deviceDataAccess.Value;

        /// <summary>
        /// A single importer serves all file ids handled by this instance.
        /// </summary>
        MediaCatalogImporter _mediaCatalogHelpers = new MediaCatalogImporter();

        public ImportSizeProfileOperation(string deviceName, DeviceAdaptorParams adaptorParams, IMediaCatalogController mediaCatalogController, IDeviceController deviceController, IMediaCatalogDataAccess mediaCatalogDataAccess, Action<OperationProgressState> setOperationProgress)
                    : base(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress) { }

        public override OperationExecutionResult Execute(string inputParameters)
        {
            // Null input is rejected with MediaCatalogImportSizeProfileInvalidParameter before
            // Starting is reported.
            if (inputParameters == null)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.MediaCatalogImportSizeProfileInvalidParameter
                };
            }
            ReportProgress(OperationProgressState.Starting);
            // Parsing sits before the try block, so its exceptions propagate to the caller rather
            // than being recorded as a failed entry.
            ImportSizeProfileParams importSizeProfileParams = JsonHelpers.CreateFromJsonString<ImportSizeProfileParams>(inputParameters);
            List<SubOperationDetailedJSONResult> subOperationDetailedJSONResultList = new List<SubOperationDetailedJSONResult>();

            try
            {
                // With no file ids nothing is contacted, no entry is added and the result is
                // Successful; the check also rules out a zero divisor when the step is computed.
                if (importSizeProfileParams.FileIds != null && importSizeProfileParams.FileIds.Count > 0)
                {
                    var adaptorParamsProvider = new DeviceAdaptorParamsProvider();
                    DeviceAdaptorParams deviceAdaptorParams = adaptorParamsProvider.GetAdaptorParams(DeviceName);

                    var deviceFilterInfo = DeviceDataAccess.GetDeviceFilterInfo(DeviceName);

                    // AdaptorParams wraps the fetched parameters and supplies both the login pair
                    // and the SNMP settings used for the controller.
                    var logInfo = new AdaptorParams(deviceAdaptorParams);

                    string[] auth = new string[] { logInfo.AdaptorLoginParams.UserAccessLogin, logInfo.AdaptorLoginParams.UserAccessPassword };
                    string model = deviceFilterInfo.ModelName;

                    IMediaCatalogController mediaCatalogController = VELRITIX.AccessDevice.MediaCatalog.MediaCatalogController.GetController(logInfo.AdaptorSnmpParams, model, auth, logInfo);

                    ReportProgress(OperationProgressState.Blocking);

                    uint sequenceProgress = 50;
                    // Uses integer division of the remaining 50 by the file count: 2 files give
                    // steps of 25, so progress goes to 75 and then would hit 100, and only 75 is
                    // kept.
                    uint avaregeStepProgress = (uint)(100 - sequenceProgress) / (uint)importSizeProfileParams.FileIds.Count();

                    foreach (var fileId in importSizeProfileParams.FileIds)
                    {
                        // A null or empty returned name counts as a failure for that id.
                        string fileName = _mediaCatalogHelpers.ImportSizeProfiles(mediaCatalogController, fileId);

                        if (string.IsNullOrEmpty(fileName))
                        {
                            // These entries name the file id and leave Reason at its default.
                            subOperationDetailedJSONResultList.Add(new SubOperationDetailedJSONResult
                            {
                                Type = SubOperationType.ImportSizeProfile,
                                Result = OperationStatus.Failed,
                                Name = fileId
                            });
                        }
                        else
                        {
                            // The stored name is the returned file name minus its first
                            // fileId.Length + 1 characters; for id "7" and name "7-A4.xml" that is
                            // "A4.xml". If the name is not longer than the id, Substring throws
                            // and the catch records an exception.
                            subOperationDetailedJSONResultList.Add(new SubOperationDetailedJSONResult
                            {
                                Reason = OperationStatusInfo.Success,
                                Type = SubOperationType.ImportSizeProfile,
                                Result = OperationStatus.Succeeded,
                                Name = fileName.Substring(fileId.Length + 1)
                            });
                        }
                        uint newSequenceProgress = sequenceProgress + avaregeStepProgress;

                        // Once a step would reach or pass 100, progress stops moving and later
                        // files report nothing further.
                        if (newSequenceProgress < 100)
                        {
                            sequenceProgress = newSequenceProgress;
                            // Casting any number to the enum compiles in C#, so IsDefined is what
                            // keeps undefined values such as 75 out of the callback unless the
                            // enum declares them.
                            if (Enum.IsDefined(typeof(OperationProgressState), (int)sequenceProgress))
                            {
                                ReportProgress((OperationProgressState)sequenceProgress);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Records a single nameless failure with Reason Exception; files after the one
                // that threw are not attempted.
                subOperationDetailedJSONResultList.Add(new SubOperationDetailedJSONResult
                {
                    Reason = OperationStatusInfo.Exception,
                    Type = SubOperationType.ImportSizeProfile,
                    Result = OperationStatus.Failed
                });
            }

            // Picks the earliest failure in insertion order, so an exception after per-file
            // failures does not decide StatusInfo.
            var subOperation = subOperationDetailedJSONResultList
                .Where(d => d.Result == OperationStatus.Failed)
                .FirstOrDefault();

            if (subOperation != null)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = subOperation.Reason,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = subOperationDetailedJSONResultList
                    }
                };
            }
            else
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Successful,
                    StatusInfo = OperationStatusInfo.Success,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = subOperationDetailedJSONResultList
                    }
                };
            }
        }
    }
}
