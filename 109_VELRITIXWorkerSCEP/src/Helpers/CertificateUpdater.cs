/*
 * Base for replacing a certificate on a device. Update runs Delete, fetches the new certificate
 * file from file storage by Request.FileId, then runs Import and RefreshDatabase. It stops at the
 * first step whose status is not OK. Subclasses supply the three steps and CertificateInfo, and
 * this class provides PollCertificates, which re-reads the device's certificates into the
 * database, and Restart, which restarts the device's network. Device id, request, adaptor params
 * and controller are set once in the constructor and shared by all steps.
 */
using VELRITIX.AccessDevice.CertificateController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Worker.SCEP.Helpers
{
    public abstract class CertificateUpdater
    {
        protected static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Resolves the logger from the IoC container the first time it is used.
        /// </summary>
        protected Microsoft.Extensions.Logging.ILogger<CertificateUpdater> logger => lazyLog.Value;

        //Lazy
        protected readonly Lazy<Microsoft.Extensions.Logging.ILogger<CertificateUpdater>> lazyLog = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<CertificateUpdater>>();

        private Lazy<IDeviceWorkerDataAccess> lazyDeviceAccess = IoC.Instance().GetLazy<IDeviceWorkerDataAccess>();
        private Lazy<ICertificateDataAccess> lazyCertificateDataAccess = IoC.Instance().GetLazy<ICertificateDataAccess>();
        private readonly Lazy<IFileStorage> lazyFileStore = IoC.Instance().GetLazy<IFileStorage>();

        //Fields
        protected readonly string DeviceId;
        protected readonly UpdateCertificateRequest Request;
        protected readonly DeviceAdaptorParams AdaptorParams;

        protected readonly ICertificateController Controller;
        protected readonly WorkerServiceExtension Service;

        protected abstract CertificateIdentifier CertificateInfo { get; set; }

        //Constructor
        public CertificateUpdater(string deviceId, UpdateCertificateRequest request, ICertificateController controller, WorkerServiceExtension service)
        {
            DeviceId = deviceId;
            // Adaptor params are looked up through the service for this device id rather than
            // passed in.
            AdaptorParams = service.GetAddaptorsParams(deviceId);
            Controller = controller;
            this.Service = service;
            Request = request;
        }

        //Methods
        public async Task<OperationStatusInfo> Update()
        {
            // The delete runs before the file is fetched, so when the file is missing the old
            // certificate has already been removed from the device.
            var deleteresult = Delete();
            // Only OK continues here. Success or any other status is returned as the result of
            // Update.
            if (deleteresult != OperationStatusInfo.OK)
            {
                return deleteresult;
            }

            logger.LogDebug("UpdateCertificate(): Removing succeeded");

            var certificateResult = await lazyFileStore.Value.RetrieveFile(Request.FileId).ConfigureAwait(false);
            if (certificateResult == null)
            {
                return OperationStatusInfo.FileNotAssotiatedWithThisDevice;
            }

            var importResult = Import(certificateResult.FileStream);
            if (importResult != OperationStatusInfo.OK)
            {
                return importResult;
            }

            logger.LogDebug("UpdateCertificate(): Import succeeded");

            // The same stream object is given to both Import and RefreshDatabase.
            return RefreshDatabase(certificateResult.FileStream);
        }

        protected abstract OperationStatusInfo Delete();

        protected abstract OperationStatusInfo Import(System.IO.Stream certificate);

        protected abstract OperationStatusInfo RefreshDatabase(System.IO.Stream certificate);

        /// <summary>
        /// Re-reads all certificates from the device and saves them with the protocol constraints.
        /// A CertificateControllerException returns its own status, and any other exception or a
        /// null result gives Unknown. Constraints are written before the save result is checked,
        /// and a failed save gives Unknown.
        /// </summary>
        protected OperationStatusInfo PollCertificates()
        {
            var certExtractor = new CertificatesExtractor(DeviceId, AdaptorParams);
            IEnumerable<DeviceCertificate>? certificates;
            try
            {
                certificates = certExtractor.ExtractProperties(null);
            }            
            catch (CertificateControllerException e)
            {
                logger.LogDebug($"CertificateUpdater.PollCertificates(): CertificateControllerException e - {e}");
                return e.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogDebug($"CertificateUpdater.PollCertificates(): Unknown exception e - {e}");
                return OperationStatusInfo.Unknown;
            }

            if (certificates == null)
            {
                logger.LogDebug("CertificateUpdater.PollCertificates(): Get certificates from device failed. DeviceId - " + LogProtector.Hash(DeviceId));
                return OperationStatusInfo.Unknown;
            }

            var certificatesUpdated = lazyDeviceAccess.Value.UpdateDeviceCertificates(DeviceId, certificates);
            lazyCertificateDataAccess.Value.InsertOrUpdateProtocolConstraints(DeviceId, certExtractor.GetConstraints());
            if (!certificatesUpdated)
            {
                logger.LogDebug("CertificateUpdater.PollCertificates. Save device certificates to Db was failed. DeviceId - " + LogProtector.Hash(DeviceId));
                return OperationStatusInfo.Unknown;
            }
            return OperationStatusInfo.OK;
        }

        /// <summary>
        /// Turns the service's boolean restart result into OK or NetworkRestartFail. Exceptions
        /// from the service are not caught here.
        /// </summary>
        protected OperationStatusInfo Restart()
        {
            var result = this.Service.RestartNetwork(DeviceId, AdaptorParams);

            if (!result)
                return OperationStatusInfo.NetworkRestartFail;

            return OperationStatusInfo.OK;
        }
    }
}
