/*
 * Runs a media catalog transfer described by a JSON MediaCatalogInfo and records each step as a
 * sub-operation result. When no file ids are given but a source DeviceId is, the media groups and
 * size profiles requested by the flags are read from that source device and written through
 * ExportMediaGroupSizeDB to the device named by the inherited DeviceName. Otherwise each listed
 * file is imported by MediaCatalogImporter. An ICC profile step can follow either path. Results
 * gather in one shared list, and the first failure in it decides the overall status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Codes;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Filters;
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Utility.DomainModel.Mail;
using OBROVIK.Utility.DomainModel.Messages;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Messages.Enum;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.DataAccess.Data.Device;

namespace DeviceMediaCatalog
{
    /// <summary>
    /// Progress goes through the base class as Requested, Executing, then Executed; a null JSON
    /// string reports none of these.
    /// </summary>
    internal class MediaCatalogTransferOperation : MediaCatalogOperation
    {
        #region Dependencies

        private readonly Lazy<IFileStorage> fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly ILogger<RefreshSizeProfilesOperation> logger = IoC.Instance().Get<ILogger<RefreshSizeProfilesOperation>>();
        private readonly Lazy<IDeviceDataAccess> deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly MediaCatalogImporter mediaCatalogImporter = new MediaCatalogImporter();

        private static readonly Lazy<ILocalizer> localizerProvider = IoC.Instance().GetLazy<ILocalizer>();

        /// <summary>
        /// Set per instance when the object is built, which forces the static lazy localizer; the
        /// cast to string picks the Get overload taking a string, passed as null here.
        /// </summary>
        protected ILanguageLocalizer languageLocalizer = localizerProvider.Value.Get((string)null);

        private IFileStorage FileStorage => fileStorage.Value;

        /// <summary>
        /// Looks up a device's model name, which is needed before a media catalog controller can be
        /// created.
        /// </summary>
        protected IDeviceDataAccess GetDeviceDataAccess()
        {
            return deviceDataAccess.Value;
        }

        #endregion
        #region Public functions

        public MediaCatalogTransferOperation(string deviceId, DeviceAdaptorParams deviceAdaptorParams, IMediaCatalogController mediaCatlogController, IDeviceController deviceController, IMediaCatalogDataAccess mediaCatalogDataAccess, Action<OperationProgressState> updateProgress) : base(deviceId, deviceAdaptorParams, mediaCatlogController, deviceController, mediaCatalogDataAccess, updateProgress)
        {
        }

        /// <summary>
        /// Returns Failed with InvalidParameters only when the JSON string itself is null;
        /// otherwise the outcome comes from the collected sub-operation list.
        /// </summary>
        public override OperationExecutionResult Execute(string jsonParameters)
        {
            if (jsonParameters != null)
            {
                ReportProgress(OperationProgressState.Requested);
                var parameters = JsonHelpers.CreateFromJsonString<MediaCatalogInfo>(jsonParameters);
                List<SubOperationDetailedJSONResult> subOperations = new List<SubOperationDetailedJSONResult>();
                SubOperationDetailedJSONResult subOperationDetailedJSONResult;
                // If deserialization yields null, no step runs and the list stays empty, which the
                // check at the end treats as success.
                if (parameters != null)
                {
                    // Holds only the ICC import outcome; every other step reports through the
                    // list.
                    bool finalExportStatus = false;
                    //change progress state
                    ReportProgress(OperationProgressState.Executing);

                    try
                    {
                        // The device-to-device path needs a null or empty FileId list and a
                        // non-empty source DeviceId; whenever FileId has entries the files are
                        // imported instead, even if DeviceId is also set.
                        if ((parameters.FileId == null || !parameters.FileId.Any()) && !string.IsNullOrEmpty(parameters.DeviceId))
                        {
                            //get the adapter params from the device id
                            DeviceAdaptorParams deviceAdaptorParams =
                                new DeviceAdaptorParamsProvider().GetAdaptorParams(parameters.DeviceId);

                            //get the device model name and pass it to media catalog controller
                            DeviceFilterInfo deviceFilterInfo = this.GetDeviceDataAccess().GetDeviceFilterInfo(parameters.DeviceId);

                            // This controller is built for the source device from its adaptor
                            // parameters, stored access login and password, and model name, so it
                            // reads from the device named in the parameters rather than from
                            // DeviceName.
                            AdaptorParams adaptorParams = new AdaptorParams(deviceAdaptorParams);
                            string[] loginParams = {adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword};
                            string modelName = deviceFilterInfo.ModelName;
                            IMediaCatalogController mediaCatlogController =
                                VELRITIX.AccessDevice.MediaCatalog.MediaCatalogController.GetController(
                                    adaptorParams.AdaptorSnmpParams, modelName, loginParams, adaptorParams);


                            //data to export
                            List<MediaGroupObj> mediaGroupParams = new List<MediaGroupObj>();
                            // Both lists start empty so that a flag left off yields an empty list,
                            // which ExportMediaGroupSizeDB skips without adding a sub-operation.
                            List<SizeProfileObj> sizeProfileParams = new List<SizeProfileObj>();


                            //export the media group
                         

                            if (parameters.MediaGroup)
                            {
                                mediaGroupParams = mediaCatlogController.GetMediaGroupList();
                            }
                            if (parameters.SizeList)
                            {
                                sizeProfileParams = mediaCatlogController.GetSizeProfileList();
                            }
                            if (parameters.ExportICC)
                            {
                                // Only asks the source device to export its ICC data; the matching
                                // import into the target and its result entry happen after this
                                // branch.
                                mediaCatlogController.ExportICCprofileData();
                            }

                            // Writes whatever was read into the target device; exceptions from
                            // building the target controller reach the outer catch.
                            ExportMediaGroupSizeDB(mediaGroupParams, sizeProfileParams, subOperations);

                        }
                        else
                        {
                            // Also reached when FileId is null and DeviceId empty; Any then throws
                            // ArgumentNullException, which the outer catch records as a
                            // CannotDoOperation failure.
                            if (parameters.FileId.Any())
                            {
                                
                                foreach (var fileId in parameters.FileId)
                                {
                                    // Each file has its own try, so one bad file records a failure
                                    // and the loop moves on to the next.
                                    try
                                    {
                                        string result = mediaCatalogImporter.ImportCatalogFile(fileId, parameters, DeviceName);

                                        // A null or empty importer result is taken as bad input
                                        // and reported under the file id.
                                        if (String.IsNullOrEmpty(result))
                                        {
                                            subOperations.Add(new SubOperationDetailedJSONResult
                                            {
                                                Reason = OperationStatusInfo.InvalidParameters,
                                                Type = SubOperationType.MediaCatalogExportCsv,
                                                Result = OperationStatus.Failure,
                                                Name = fileId
                                            });
                                        }
                                        else
                                        {
                                            // A plain substring test picks the type: any result
                                            // containing MediaGroup counts as a media group
                                            // import, every other non-empty result as a size
                                            // profile.
                                            SubOperationType type = result.Contains("MediaGroup") ? SubOperationType.MediaCatalogExportMediaGroup : SubOperationType.MediaCatalogExportSizeProfile;
                                            // The name drops the first fileId.Length + 1
                                            // characters of the result; with a 6-character file id
                                            // the name starts at index 7. A result shorter than 7
                                            // characters makes Substring throw, which the catch
                                            // below turns into a failure.
                                            subOperations.Add(new SubOperationDetailedJSONResult
                                            {
                                                Reason = OperationStatusInfo.None,
                                                Type = type,
                                                Result = OperationStatus.Success,
                                                Name = result.Substring(fileId.Length + 1)

                                            });
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // This entry carries no Name, so it does not say which
                                        // file failed.
                                        subOperations.Add(new SubOperationDetailedJSONResult
                                        {
                                            Reason = OperationStatusInfo.CannotDoOperation,
                                            Type = SubOperationType.MediaCatalogExportCsv,
                                            Result = OperationStatus.Failure
                                        });
                                    }
                                }


                            }
                        
                        }

                        // Runs after either branch, so with ExportICC set the DeviceName device
                        // gets an ICC import whether the source was a device or files.
                        if (parameters.ExportICC)
                        {
                            finalExportStatus = mediaCatalogImporter.ImportIccProfile(DeviceName);

                            // Reason and Result both follow the importer's boolean, and the name
                            // is a localized label rather than a file or device id.
                            subOperationDetailedJSONResult = new SubOperationDetailedJSONResult
                            {
                                Reason = finalExportStatus ? OperationStatusInfo.None : OperationStatusInfo.CannotDoOperation,
                                Type = SubOperationType.MediaCatalogExportCsv,
                                Result = finalExportStatus ? OperationStatus.Success : OperationStatus.Failure,
                                Name = languageLocalizer.Localize("str_lbl_media_catalog_icc_export")

                            };
                            subOperations.Add(subOperationDetailedJSONResult);
                        }
                    }
                    catch (Exception)
                    {
                        // Entries added before the exception stay in the list, so the result can
                        // hold both successes and this generic failure.
                        subOperations.Add(new SubOperationDetailedJSONResult
                        {
                            Reason = OperationStatusInfo.CannotDoOperation,
                            Type = SubOperationType.MediaCatalogExportCsv,
                            Result = OperationStatus.Failure
                        });

                    }

                    // Reported after the try whenever parameters deserialized, including after a
                    // caught exception.
                    ReportProgress(OperationProgressState.Executed);
                }


                // Only the first failure's Reason becomes the overall StatusInfo; the full list,
                // successes included, is returned either way, and an empty list counts as success.
                subOperationDetailedJSONResult = subOperations.Where(q => q.Result == OperationStatus.Failure).FirstOrDefault();
                if (subOperationDetailedJSONResult != null)
                {
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = subOperationDetailedJSONResult.Reason,
                        OperationOutputResult = new OperationDetailedJSONResult
                        {
                            SubOperation = subOperations
                        }
                    };
                }
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Success,
                    StatusInfo = OperationStatusInfo.None,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = subOperations
                    }
                };

            }
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.InvalidParameters
            };
        }

       
        #endregion
        #region private functions
        /// <summary>
        /// Imports the given lists into the device named by DeviceName, building a fresh controller
        /// from that device's stored adaptor settings and model name. Media groups go first, then
        /// size profiles, each in its own try so a failure in one still lets the other run; a null
        /// or empty list adds no entry.
        /// </summary>
        private void ExportMediaGroupSizeDB(List<MediaGroupObj> mediaGroupParams, List<SizeProfileObj> sizeProfileParams,
            List<SubOperationDetailedJSONResult> subOperations)
        {
            //get the adapter params from the device id
            DeviceAdaptorParams deviceAdaptorParams =
                new DeviceAdaptorParamsProvider().GetAdaptorParams(DeviceName);

            //get the device model name and pass it to media catalog controller
            DeviceFilterInfo deviceFilterInfo = this.GetDeviceDataAccess().GetDeviceFilterInfo(DeviceName);

            AdaptorParams adaptorParams = new AdaptorParams(deviceAdaptorParams);
            string[] loginParams = { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
            string modelName = deviceFilterInfo.ModelName;
            IMediaCatalogController mediaCatlogController =
                VELRITIX.AccessDevice.MediaCatalog.MediaCatalogController.GetController(
                    adaptorParams.AdaptorSnmpParams, modelName, loginParams, adaptorParams);
            SubOperationDetailedJSONResult subOperationDetailedJSONResult;
            if (mediaGroupParams != null && mediaGroupParams.Any())
            {
                try
                {
                    mediaCatlogController.ImportMediaProfile(mediaGroupParams);
                    subOperationDetailedJSONResult = new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.None,
                        Type = SubOperationType.MediaCatalogExportMediaGroup,
                        Result = OperationStatus.Success
                    };
                    subOperations.Add(subOperationDetailedJSONResult);
                }
                catch (Exception)
                {
                    subOperationDetailedJSONResult = new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.CannotDoOperation,
                        Type = SubOperationType.MediaCatalogExportMediaGroup,
                        Result = OperationStatus.Failure
                    };
                    subOperations.Add(subOperationDetailedJSONResult);
                }

            }
            if (sizeProfileParams != null && sizeProfileParams.Any())
            {
                try
                {
                    mediaCatlogController.ImportSizeProfile(sizeProfileParams);
                    subOperationDetailedJSONResult = new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.None,
                        Type = SubOperationType.MediaCatalogExportSizeProfile,
                        Result = OperationStatus.Success
                    };
                    subOperations.Add(subOperationDetailedJSONResult);
                }
                catch (Exception)
                {
                    subOperationDetailedJSONResult = new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.CannotDoOperation,
                        Type = SubOperationType.MediaCatalogExportSizeProfile,
                        Result = OperationStatus.Failure
                    };
                    subOperations.Add(subOperationDetailedJSONResult);
                }
            }
        }
        #endregion
    }
}
