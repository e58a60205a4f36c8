/*
 * Imports media catalog data into a device. Each file method resolves a stored file to a local
 * path through the file storage service, requires that path to have a file name and an extension,
 * parses size profiles or media groups from it, and hands the resulting list to a media catalog
 * controller. Two methods take a ready controller and first ask it to accept the file. The other
 * two build their own controller from the device's adaptor parameters, login pair and model name,
 * all looked up by device id. Every storage lookup blocks on the task's Result, so all methods run
 * synchronously.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace DeviceMediaCatalog
{
    internal sealed class MediaCatalogImporter
    {
        #region Dependencies

        /// <summary>
        /// The container hands back lazy wrappers, so each service is only resolved on first access
        /// through the properties below.
        /// </summary>
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        protected IDeviceDataAccess DeviceDataAccess => _deviceDataAccess.Value;
        private IFileStorage FileStorage => _fileStorage.Value;

        #endregion

        #region Private Fields

            /// <summary>
            /// Suffixes matched with EndsWith against the imported file name in ImportCatalogFile.
            /// The comparison is case-sensitive, so "Site_MediaGroup.xml" matches while
            /// "mediagroup.xml" does not.
            /// </summary>
            private readonly string _mediaGroupXmlFileName = "MediaGroup" + ".xml";
            private readonly string _sizeProfileXmlFileName = "SizeProfile" + ".xml";

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the bare file name whenever storage yields a path, even if the file ends up not
        /// being imported; it returns an empty string when storage yields null or empty.
        /// </summary>
        public string ImportSizeProfiles(IMediaCatalogController mediaCatalogController, string filename)
        {
            var importFileName = "";
            Task<string> fileProviderTask = FileStorage.RetrieveFilePath(filename);
            // Result blocks until storage answers; a null or empty path skips every step and
            // leaves the returned name empty.
            if (!string.IsNullOrEmpty(fileProviderTask.Result))
            {
                string fileFullPath = fileProviderTask.Result;
                string extension = Path.GetExtension(fileFullPath);
                // Set before the extension check, so a path with no extension still reports its
                // file name although nothing is imported.
                importFileName = Path.GetFileName(fileFullPath);
                if (!string.IsNullOrEmpty(extension) && !string.IsNullOrEmpty(importFileName))
                {
                    // The controller's own deserialization acts as a gate: only when it reports
                    // success is the file parsed again into a list and pushed to the device.
                    var isSizeProfileDocumentDeserialized = mediaCatalogController.DeserializeSizeProfiles(fileFullPath);
                    List<SizeProfileObj> sizeProfilesList = new List<SizeProfileObj>();
                    if (isSizeProfileDocumentDeserialized)
                    {
                        DocumentController.DeserializeSizeProfileFile(fileFullPath, out sizeProfilesList);
                        mediaCatalogController.ImportSizeProfile(sizeProfilesList);
                    }
                }
            }
            return importFileName;
        }


        /// <summary>
        /// Same flow as ImportSizeProfiles, but it gates on DeserializeMediaProfiles and imports
        /// media groups parsed from the file.
        /// </summary>
        public string ImportMediaProfiles(IMediaCatalogController mediaCatalogController, string filename)
        {
            var importFileName = "";
            Task<string> fileProviderTask = FileStorage.RetrieveFilePath(filename);
            if (!string.IsNullOrEmpty(fileProviderTask.Result))
            {
                string fileFullPath = fileProviderTask.Result;
                string extension = Path.GetExtension(fileFullPath);
                importFileName = Path.GetFileName(fileFullPath);
                if (!string.IsNullOrEmpty(extension) && !string.IsNullOrEmpty(importFileName))
                {
                    var isMediaProfileDocumentDeserialized = mediaCatalogController.DeserializeMediaProfiles(fileFullPath);
                    List<MediaGroupObj> mediaGroupList = new List<MediaGroupObj>();
                    if (isMediaProfileDocumentDeserialized)
                    {
                        DocumentController.DeserializeMediaGroupFile(fileFullPath, out mediaGroupList);
                        mediaCatalogController.ImportMediaProfile(mediaGroupList);
                    }
                }
            }
            return importFileName;
        }

        /// <summary>
        /// Picks the kind of import from the file name suffix and the caller's flags. For example
        /// "a_SizeProfile.xml" with SizeList true imports size profiles, while the same name with
        /// SizeList false imports nothing but still returns the name. No controller-side validation
        /// runs before parsing here.
        /// </summary>
        public string ImportCatalogFile(string filename, MediaCatalogInfo importedItems, string deviceId)
        {
            DeviceAdaptorParams deviceParams = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
            DeviceFilterInfo deviceInfo = DeviceDataAccess.GetDeviceFilterInfo(deviceId);


            var adaptorParams = new AdaptorParams(deviceParams);
            // Login first and password second; GetController receives the credentials in this
            // two-element order.
            string[] userLoginPassword = { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
            string deviceModelName = deviceInfo.ModelName;
            var mediaCatalogController = MediaCatalogController.GetController(adaptorParams.AdaptorSnmpParams, deviceModelName, userLoginPassword, adaptorParams);


            var fileName = "";
            Task<string> fileProviderTask = FileStorage.RetrieveFilePath(filename);
            if (!string.IsNullOrEmpty(fileProviderTask.Result))
            {
                string fileFullPath = fileProviderTask.Result;
                string extension = Path.GetExtension(fileFullPath);
                fileName = Path.GetFileName(fileFullPath);
                if (!string.IsNullOrEmpty(extension) && !string.IsNullOrEmpty(fileName))
                {
                    // The media group branch is tried first. A name that fails it, whether because
                    // of the flag or the suffix, falls through to the size profile check.
                    if (importedItems.MediaGroup && fileName.EndsWith(_mediaGroupXmlFileName))
                    {
                        List<MediaGroupObj> mediaGroupList = new List<MediaGroupObj>();
                        DocumentController.DeserializeMediaGroupFile(fileFullPath, out mediaGroupList);
                        mediaCatalogController.ImportMediaProfile(mediaGroupList);
                    }
                    else if (importedItems.SizeList && fileName.EndsWith(_sizeProfileXmlFileName))
                    {
                        List<SizeProfileObj> sizeProfilesList = new List<SizeProfileObj>();
                        DocumentController.DeserializeSizeProfileFile(fileFullPath, out sizeProfilesList);
                        mediaCatalogController.ImportSizeProfile(sizeProfilesList);
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// Builds a controller for the device exactly as ImportCatalogFile does, asks it to import
        /// ICC profile data, and returns that call's result.
        /// </summary>
        public bool ImportIccProfile(string deviceId)
        {
            DeviceAdaptorParams deviceParams = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
            DeviceFilterInfo deviceInfo = DeviceDataAccess.GetDeviceFilterInfo(deviceId);

            var adaptorParams = new AdaptorParams(deviceParams);
            string[] userLoginPassword = { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
            string deviceModelName = deviceInfo.ModelName;
            var mediaCatalogController = MediaCatalogController.GetController(adaptorParams.AdaptorSnmpParams, deviceModelName, userLoginPassword, adaptorParams);

            var isInitialised = mediaCatalogController.ImportICCProfileData();

            // Temporary files are deleted after the import returns, whatever its result; an
            // exception from the import would skip this step.
            mediaCatalogController.DeleteTempFiles();
            return isInitialised;
        }

        #endregion
    }
}
