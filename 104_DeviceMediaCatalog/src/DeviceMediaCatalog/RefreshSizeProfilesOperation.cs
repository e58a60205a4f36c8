/*
 * Reads the current size profiles from a device and stores them through the media catalog data
 * access. Execute calls FetchSizeProfiles, which builds a controller from the device's adaptor
 * parameters and model and asks it for the list. GenerateSizeProfileList then copies each entry
 * into a SizeProfileItem with its dimensions as strings. The result, or an empty list when the
 * device returned nothing, is passed to UpdateSizeProfiles, and Ending is reported. Any exception
 * is logged and turned into a Failed result.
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
using VELRITIX.Utility.DomainModel.MediaCatalog;

namespace DeviceMediaCatalog
{
    class RefreshSizeProfilesOperation : MediaCatalogOperation
    {
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly ILogger<RefreshSizeProfilesOperation> _logger = IoC.Instance().Get<ILogger<RefreshSizeProfilesOperation>>();
        /// <summary>
        /// Holds the list from the last FetchSizeProfiles call; Execute works from the returned
        /// value, not this field.
        /// </summary>
        List<VELRITIX.AccessDevice.MediaCatalog.SizeProfileObj> _sizeProfileObj;

        MediaCatalogImporter _mediaCatalogHelpers = new MediaCatalogImporter();
        protected IDeviceDataAccess DeviceDataAccess => _deviceDataAccess.Value;

        public RefreshSizeProfilesOperation(string deviceName, DeviceAdaptorParams adaptorParams, IMediaCatalogController mediaCatalogController, IDeviceController deviceController, IMediaCatalogDataAccess mediaCatalogDataAccess, Action<OperationProgressState> setOperationProgress)
            : base(deviceName, adaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, setOperationProgress) { }

        /// <summary>
        /// The input string is not read; the device name given to the constructor decides what is
        /// refreshed.
        /// </summary>
        public override OperationExecutionResult Execute(string inputParameters)
        {
            try
            {
                List<VELRITIX.AccessDevice.MediaCatalog.SizeProfileObj> sizeProfileData = new List<VELRITIX.AccessDevice.MediaCatalog.SizeProfileObj>();
                List<SizeProfileItem> sizeProfileList = new List<SizeProfileItem>();
                
                sizeProfileData = FetchSizeProfiles(DeviceName);
                // GenerateSizeProfileList returns null for empty input, so it is called only for a
                // non-empty list; otherwise the empty list created above is stored, so
                // UpdateSizeProfiles never receives null here.
                if ((sizeProfileData != null) && sizeProfileData.Any())
                {
                    sizeProfileList = GenerateSizeProfileList(sizeProfileData);
                }

                MediaCatalogDataAccess.UpdateSizeProfiles(DeviceName, sizeProfileList);
                this.ReportProgress(OperationProgressState.Ending);


                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Successful
                };

            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during getting media catalog items. Exception: {ex}");

                // Failures set IgnoreRetrySettings and carry no StatusInfo; the exception text
                // only reaches the log.
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    IgnoreRetrySettings = true
                };
            }
        }

        /// <summary>
        /// Like the import operations, this rebuilds adaptor parameters and a controller from the
        /// device name on every call instead of using the base fields.
        /// </summary>
        protected List<VELRITIX.AccessDevice.MediaCatalog.SizeProfileObj> FetchSizeProfiles(string deviceName)
        {
            var adaptorParamsProvider = new DeviceAdaptorParamsProvider();
            DeviceAdaptorParams deviceAdaptorParams = adaptorParamsProvider.GetAdaptorParams(deviceName);

            var deviceFilterInfo = DeviceDataAccess.GetDeviceFilterInfo(deviceName);

            var logInfo = new AdaptorParams(deviceAdaptorParams);

            string[] auth = new string[] { logInfo.AdaptorLoginParams.UserAccessLogin, logInfo.AdaptorLoginParams.UserAccessPassword };
            string model = deviceFilterInfo.ModelName;
            IMediaCatalogController mediaCatalogItemController = VELRITIX.AccessDevice.MediaCatalog.MediaCatalogController.GetController(logInfo.AdaptorSnmpParams, model, auth, logInfo);

            
            _sizeProfileObj = mediaCatalogItemController.GetSizeProfileList();


            return _sizeProfileObj;
        }

        /// <summary>
        /// Maps entry by entry in input order; an entry with a null SizeProfileAttribute throws
        /// NullReferenceException, which Execute catches. Name comes from Size_list and ID from
        /// SizeProfileId.
        /// </summary>
        internal static List<SizeProfileItem> GenerateSizeProfileList(List<VELRITIX.AccessDevice.MediaCatalog.SizeProfileObj> sizeProfileData)
        {
            List<SizeProfileItem> sizeProfileList = new List<SizeProfileItem>();
            
            foreach (var item in sizeProfileData)
            {
                var sizeProfile = new SizeProfileItem()
                {
                    Name = item.SizeProfileAttribute.Size_list,
                    ID = item.SizeProfileId,
                    DimensionUnit = item.SizeProfileAttribute.Dimension_unit.ToString(),
                    DimensionUnitSupported = item.SizeProfileAttribute.Dimension_unitSupported.ToString(),
                    DimensionX = item.SizeProfileAttribute.Dimension_x.ToString(),
                    DimensionXSupported = item.SizeProfileAttribute.Dimension_xSupported.ToString(),
                    DimensionY = item.SizeProfileAttribute.Dimension_y.ToString(),
                    DimensionYSupported = item.SizeProfileAttribute.Dimension_ySupported.ToString(),

                };

                sizeProfileList.Add(sizeProfile);
            }
            // An empty input yields null rather than an empty list: zero entries return null,
            // while one entry returns a one-item list.
            return sizeProfileList.Count > 0 ? sizeProfileList : null;
        }
    }
}
