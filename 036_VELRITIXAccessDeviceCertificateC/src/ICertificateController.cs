/*
 * Declares the certificate operations for one device. Importing and deleting a device certificate
 * each come in two overloads, one taking the SOAP device enum and one the domain enum, and every
 * change reports an OperationStatusInfo.
 */
using System.Collections.Generic;
using System.IO;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.Device.Certificates.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.CertificateController
{
    /// <summary>
    /// Lists, imports, deletes and assigns the device and root certificates of one device.
    /// </summary>
    public interface ICertificateController
    {
        List<CertificateWrapper> GetImportedCertificates();

        OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);

        /// <summary>
        /// CertificateController casts this domain-enum overload onto the device-enum one, since
        /// both enums keep the same numbers.
        /// </summary>
        OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, DeviceCertificateInstallationAreaType installationArea);

        /// <summary>
        /// Root imports take no password, unlike device imports.
        /// </summary>
        OperationStatusInfo ImportRootCertificate(Stream certStream, ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);

        OperationStatusInfo DeleteDeviceCertificate(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);

        OperationStatusInfo DeleteDeviceCertificate(DeviceCertificateInstallationAreaType installationArea);

        OperationStatusInfo DeleteRootCertificate(ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);

        /// <summary>
        /// Each dictionary key is one device area, and its value lists the protocols assigned to
        /// that area.
        /// </summary>
        OperationStatusInfo AssignCertificateToProtocols(IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> assignmentProtocols);
    }
}
