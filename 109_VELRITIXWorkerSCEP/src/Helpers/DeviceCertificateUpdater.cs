/*
 * Replaces a device certificate, stored as untrusted, in the slot named by the request. Delete
 * clears that slot. Import installs the file with the decrypted request password, assigns it to
 * the requested protocols and restarts the device's network, in that order and stopping at the
 * first status that is not OK. RefreshDatabase records the new certificate in the SCEP store in
 * place of the previous thumbprint, then polls the device so the database matches it.
 */
using VELRITIX.AccessDevice.CertificateController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Converters;
using VELRITIX.Worker.SCEP.Services;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;


namespace VELRITIX.Worker.SCEP.Helpers
{
    public class DeviceCertificateUpdater : CertificateUpdater
    {
        /// <summary>
        /// Converted once in the constructor from the request's slot and used in every device call.
        /// </summary>
        protected DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE deviceCertificateNumber;

        private Lazy<IScepDataAccess> lazyScepDataAccess = IoC.Instance().GetLazy<IScepDataAccess>();
        private Lazy<ISCEPWorkerService> lazySCEPWorkerService = IoC.Instance().GetLazy<ISCEPWorkerService>();

        protected override CertificateIdentifier CertificateInfo { get; set; }

        public DeviceCertificateUpdater(string deviceId, UpdateCertificateRequest request, ICertificateController controller, WorkerServiceExtension service) : base(deviceId, request, controller, service)
        {
            CertificateInfo = new CertificateIdentifier()
            {
                CertificateNumber = request.Slot,
                CertificateType = CertificateType.Untrusted
            };

            deviceCertificateNumber = CertificateInfo.GetCertificateNumber<DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE>();
        }

        protected override OperationStatusInfo Delete()
        {
            // The controller's status is returned unchanged, and only OK lets Update go on.
            return Controller.DeleteDeviceCertificate(deviceCertificateNumber);
        }

        protected override OperationStatusInfo Import(Stream certificate)
        {
            var status = Install(certificate);

            if (status != OperationStatusInfo.OK)
            {
                return status;
            }

            status = AssignCertificate();

            if (status != OperationStatusInfo.OK)
            {
                return status;
            }

            return Restart();
        }

        /// <summary>
        /// Copies the stream from its current position into bytes and opens them as an
        /// X509Certificate2 with the decrypted password. The Exportable flag lets the private key
        /// be exported while converting to the SCEP form.
        /// </summary>
        protected override OperationStatusInfo RefreshDatabase(Stream certificate)
        {
            byte[] certificateBytes;

            using (MemoryStream ms = new MemoryStream())
            {
                certificate.CopyTo(ms);
                certificateBytes = ms.ToArray();
            }

            var decryptedPassword = Decrypt(Request.Password);
            var scepCertificate = CertificateConverter.ConvertToScep(new X509Certificate2(certificateBytes, decryptedPassword, X509KeyStorageFlags.Exportable), decryptedPassword);
            // The stored record keeps the password in its encrypted form, as it came in the
            // request.
            scepCertificate.Password = Request.Password;
            // Renew is given the previous thumbprint, so the new record takes the place of the old
            // one for this device.
            lazyScepDataAccess.Value.Renew(DeviceId, Request.PreviousThumbprint, scepCertificate);

            return PollCertificates();
        }

        private OperationStatusInfo Install(Stream cert)
        {
            var decryptedPassword = Decrypt(Request.Password);

            return Controller.ImportDeviceCertificate(cert, decryptedPassword, deviceCertificateNumber);
        }

        private OperationStatusInfo AssignCertificate()
        {
            // A null or empty protocol list counts as success, with no call to the device.
            if (Request.AssignedProtocols == null || Request.AssignedProtocols.Any() == false)
            {
                return OperationStatusInfo.OK;
            }

            // Casting between the two enum types keeps the slot's underlying number, not its name.
            IDictionary certsToAssign = new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>()
            {
                { (DeviceCertificateInstallationAreaType)deviceCertificateNumber, Request.AssignedProtocols }
            };

            return Controller.AssignCertificateToProtocols((Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>)certsToAssign);
        }

        private string Decrypt(string input)
        {
            // A null result from decryption becomes an empty string, so the import and the X509
            // load always get a non-null password.
            return encryptor.Decrypt(input) ?? string.Empty;
        }
    }
}
