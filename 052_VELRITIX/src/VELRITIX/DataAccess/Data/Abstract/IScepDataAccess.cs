using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.SCEPCertificates;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Data access for SCEP certificates feature.
    /// </summary>
    public interface IScepDataAccess
    {
        /// <summary>
        /// Unenrolls all devices from feature.
        /// </summary>
        /// <returns>SCEPUnenrollCounters</returns>
        SCEPUnenrollCounters UnenrollAllCertificates();

        /// <summary>
        /// Unenrolls all certificates from database and drop SCEP Configuration from database.
        /// </summary>
        /// <returns>Number of records being dropped from table, -1 in case of failure.</returns>
        int UnenrollAllCertificatesAndDropScepConf();

        /// <summary>
        /// Unenrolls each certificate used on device.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>List of SCEP ids for certificates which are used to unenroll.</returns>
        IReadOnlyCollection<string> UnenrollCertificatesUsedOnDevice(string deviceId);

        /// <summary>
        /// Cleans all SCEP certificates stored in database for particular device.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Number of cleared certificates, -1 if failure.</returns>
        int CleanCertificatesUsedOnDevice(string deviceId);

        /// <summary>
        /// Insert the certificate into database.
        /// </summary>
        /// <param name="certificate"></param>
        /// <returns></returns>
        bool InsertCertificate(SCEPCertificate certificate);

        /// <summary>
        /// Selects certificate from database.
        /// The certificate can be selected only if it is assigned to some device.
        /// </summary>
        /// <param name="thumbprint">The thumbprint of a certificate</param>
        /// <returns>Instance of <see cref="SCEPCertificate"/>or null if it does not exists in database.</returns>
        SCEPCertificate SelectCertificate(string thumbprint);

        /// <summary>
        /// Check and enroll all disconnected devices that are responding to sever.
        /// Devices for enroll are selected by rules:
        /// - Devices with policy enroll with thumbprints that have invalid, expired or invalid cert.
        /// - Devices with assigned thumbprints that don't exist together with policy enroll.
        /// - Devices without thumbprints but with policy enroll.
        /// - Selected devices are then checked on connection state and enrolled only those which are connected.
        /// </summary>
        /// <returns>SCEPCheckEnrollCounters</returns>
        SCEPCheckEnrollCounters CheckAndEnrollAllDevices();

        /// <summary>
        /// Check and enroll all disconnected devices that are responding to sever.
        /// Devices for enroll are selected from given list of devices which:
        /// - Have policy enroll with thumbprints that have invalid, expired or invalid cert.
        /// - Have assigned thumbprints that don't exist together with policy enroll.
        /// - Have no thumbprints but with policy enroll.
        /// - Selected devices are then checked on connection state and enrolled only those which are connected.
        /// </summary>
        /// <returns>SCEPCheckEnrollCounters</returns>
        SCEPCheckEnrollCounters CheckAndEnrollDevices(string[] deviceIds);

        /// <summary>
        /// Gets the certificate info counters.
        /// </summary>
        /// <returns>Counters instance.</returns>
        SCEPCounters GetCertificateCounters();

        /// <summary>
        /// Gets the certificate info counters by deviceIds.
        /// </summary>
        /// <param name="deviceIds">Device ids.</param>
        /// <returns>Counters instance.</returns>
        SCEPCounters GetCertificateCounters(string[] deviceIds);

        /// <summary>
        /// Determines whether any device is enrolled.
        /// </summary>
        /// <param name="deviceIds">Device ids.</param>
        /// <returns>
        /// 	<c>true</c> if [is any device enrolled] [the specified device ids]; otherwise, <c>false</c>.
        /// </returns>
        bool IsAnyDeviceEnrolled(string[] deviceIds);

        /// <summary>
        /// Cleans all certificates from database which have expired.
        /// </summary>
        /// <returns>Number of deleted records, -1 in case of failure.</returns>
        int CleanExpiredCertificates();

        /// <summary>
        /// Selects all assigned certificates for device.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>List of certificates.</returns>
        List<SCEPCertificate> SelectDeviceEnrolledCertificates(string deviceId);

        /// <summary>
        /// Selects certificate for device.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="thumbprint">Thumbprint.</param>
        /// <returns>SCEPCertificate</returns>
        SCEPCertificate SelectDeviceEnrolledCertificate(string deviceId, string thumbprint);

        /// <summary>
        /// Renews the assigned certificary for device.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="thumbprint">Thumbprint.</param>
        /// <param name="renewed">The renewed certificate.</param>
        void Renew(string deviceId, string thumbprint, SCEPCertificate renewed);

        /// <summary>
        /// Gets all enrolled devices for certificate.
        /// </summary>
        /// <param name="thumbprint">Thumbprint.</param>
        /// <returns>The Device Ids.</returns>
        IEnumerable<string> GetEnrolledDevices(string thumbprint);

        /// <summary>
        /// The second version of a method `GetEnrolledDevices` in favor of ScepService/ListEnrolledDevices.
        /// Get all enrolled certificates for the specified device. 
        /// You can point out to filter them by the certification authority's thumbrint, if needed.
        /// </summary>
        /// <param name="deviceId">The device id</param>
        /// <param name="caThumbprint">The certification authority's certificate thumbprint.
        /// If unfilled, all devices with all certificates will be selected.</param>
        /// <returns>The list of certificates.</returns>
        IEnumerable<AssignedScepCertificate> GetEnrolledCertificates(string deviceId, string caThumbprint = null);

        /// <summary>
        /// The third version of a method `GetEnrolledDevices` in favor of ScepService/ListEnrolledDevices.
        /// Gets all enrolled devices for certificates under Certification Authority selected by CAThumbprint in dictionary, in the way that the key is CagencyDeviceId
        /// and value is list of VELRITIX Device Ids.
        /// </summary>
        /// <param name="caThumbprint">The certification authority's certificate thumbprint. If unfilled, all devices with all certificates will be selected.</param>
        /// <returns>The dictionary where the key is CagencyDeviceId and value is list of VELRITIX Device Ids.</returns>
        IDictionary<string, List<string>> GetAllEnrolled(string caThumbprint);

        /// <summary>
        /// Saves the challenge passwords and gets an identification (collection id) for selecting them batchwise.
        /// </summary>
        /// <param name="passes">The list of unencrypted passwords string.</param>
        /// <returns>The collection id. An empty string otherwise.</returns>
        string SaveChallengePasswords(IEnumerable<string> passes);

        /// <summary>
        /// For worker fulfilling the enrollment of device certificate, the result of method `SaveChallengePasswords` above, 
        /// the encrypted password string, is provided one-by-one.
        /// Because it is stored decrypted, the encryption is also part of this method.
        /// </summary>
        /// <param name="collectionId">The collection id given by `SaveChallengePasswords` individual research.</param>
        /// <returns>The encrypted challenge.</returns>
        string PopEncrChallengePass(string collectionId);

        /// <summary>
        /// Same as `PopEncrChallengePass` above, but to prevent the various SELECT, DELETE statements, this
        /// method provides the whole encrypted challenge password collection according to the collection id.
        /// </summary>
        /// <param name="collectionId"></param>
        /// <returns>The encrypted challage passwords collection.</returns>
        IEnumerable<string> GetChallengePassCollection(string collectionId);

        /// <summary>
        /// Get the information about SCEP csr where device is assigned.
        /// </summary>
        /// <param name="deviceId"><see cref="string"/> device id to get info for.</param>
        /// <returns>The <see cref="DeviceCsrInfo"/> if csr is found, null otherwise</returns>
        DeviceCsrInfo GetDeviceCsrInfo(string deviceId);

        /// <summary>
        /// Get total amount of all SCEP Certificates, whether active or not.
        /// </summary>
        /// <returns></returns>
        int GetTotalAmountOfCertificates();

        /// <summary>
        /// Get total amount of active SCEP Certificates.
        /// </summary>
        /// <returns></returns>
        int GetTotalAmountOfActiveCertificates();

        /// <summary>
        /// Retrieve SCEP certificates for exporting to JSON.
        /// </summary>
        /// <returns>List of certificates available for export</returns>
        List<SCEPCertificatesExport> GetSCEPCertificatesForExport();

        /// <summary>
        /// Retrieve a list of job ids that need to be removed from Quartz.NET schedlue.
        /// </summary>
        /// <returns></returns>
        IEnumerable<(string jobId, int intervalInsSeconds)> GetOldJobIds();

        /// <summary>
        /// Delete all the job ids from the <see cref="Query.TableNames.JobKeys.SCEPJobKeys">Job keys</see> table.
        /// Currently, only SCEP uses the table.
        /// </summary>
        void ClearJobTable();

        /// <summary>
        /// Insert a new job id to the <see cref="Query.TableNames.JobKeys.SCEPJobKeys">Job keys</see> table.
        /// Currently, only SCEP uses the table.
        /// </summary>
        /// <param name="jobId">New job id.</param>
        /// <param name="interval">A time interval converted to milliseconds.</param>
        /// <returns>true if a new row was addeed, false otherwise.</returns>
        bool InsertNewPollingJobs(string jobId, int interval);

        /// <summary>
        /// Retrieves a list of device ids that are enrolled in the certificate.
        /// </summary>
        /// <returns>List of enrolled device ids.</returns>
        List<string> GetSCEPEnrolledDevices();
    }
}
