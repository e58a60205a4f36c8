/*
 * Handles root-certificate updates for one device by turning the request's slot into a root
 * installation area once, then sending deletes and imports for that area to the controller. A
 * delete or import that succeeds is followed by a call to the inherited Restart, whose status
 * becomes the result. A refresh does not use the given stream.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.MaintenanceManagement;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.IO;

namespace VELRITIX.Worker.SCEP.Helpers
{
    public class RootCertificateUpdater : CertificateUpdater
    {
        protected ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE rootNumber;
        protected override CertificateIdentifier CertificateInfo { get; set; }
        public RootCertificateUpdater(string deviceId, UpdateCertificateRequest request,
            AccessDevice.CertificateController.ICertificateController controller,
            WorkerServiceExtension service) : base(deviceId, request, controller, service)
        {
            CertificateInfo = new CertificateIdentifier
            {
                CertificateNumber = request.Slot,
                CertificateType = Utility.DomainModel.CertificateManagement.Enum.CertificateType.ROOT
            };

            // This reads from CertificateInfo, so it must run after the assignment above, and
            // Delete and Import both use it.
            rootNumber = CertificateInfo.GetCertificateNumber<ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE>();
        }

        protected override OperationStatusInfo Delete()
        {
            OperationStatusInfo deleteStatus= Controller.DeleteRootCertificate(rootNumber);

            switch (deleteStatus)
            {
                // Here ignoredAlreadyMatch counts as success, so a delete reported as already
                // matching still restarts the device.
                case OperationStatusInfo.OK:
                case OperationStatusInfo.ignoredAlreadyMatch:
                    return Restart();
                default:
                    return deleteStatus;
            }
        }
        protected override OperationStatusInfo Import(Stream certificate)
        {
            OperationStatusInfo installStatus = Controller.ImportRootCertificate(certificate, rootNumber);

            // Unlike in Delete, ignoredAlreadyMatch is returned here without a restart.
            if (installStatus != OperationStatusInfo.OK)
            {
                return installStatus;
            }

            return Restart();
        }
        protected override OperationStatusInfo RefreshDatabase(Stream certificate)
        {
            // The stream is ignored, and the result comes only from polling.
            return PollCertificates();
        }
    }
}
