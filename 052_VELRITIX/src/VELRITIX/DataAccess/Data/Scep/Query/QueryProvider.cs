/*
 * Declares the SCEP queries as abstract read-only string properties, one for each data operation,
 * so the data layer can ask for query text without knowing the database dialect. A concrete
 * provider overrides each property with its own SQL, and the placeholders in that SQL must match
 * the names used by the parameter builders. Adding an operation here forces each concrete subclass
 * to supply text for it, because an abstract member left unimplemented fails to compile.
 */
using OBROVIK.DataAccess.DbController.Abstract;
namespace VELRITIX.DataAccess.Data.Scep.Query
{
    internal abstract class QueryProvider : IQueryProviderType
    {
        internal abstract string UnenrollAllCertificates { get; }
        internal abstract string UnenrollCertificatesUsedOnDevice { get; }
        internal abstract string UpdateMapping { get; }
        internal abstract string InsertCertificate { get; }
        internal abstract string DeleteExpiredCertificatesUsedOnDevice { get; }
        internal abstract string DeleteExpiredCertificates { get; }
        internal abstract string SelectCertificate { get; }
        internal abstract string SelectCertificateCounters { get; }
        internal abstract string SelectScepCountersForDevices { get; }
        internal abstract string ScepCertificatesNumberUsedOnDevices { get; }
        internal abstract string SelectDeviceEnrolledCertificates { get; }
        internal abstract string SelectDeviceEnrolledCertificate { get; }
        internal abstract string EnrollAllDevices { get; }
        internal abstract string EnrollDevices { get; }
        internal abstract string SelectEnrolledDevices { get; }
        internal abstract string SelectEnrolledCertificates { get; }
        internal abstract string GetAllEnrolled { get; }
        internal abstract string InsertChallengePasswords { get; }
        /// <summary>
        /// In the SQL Server text this operation returns its value through encr_password, the one
        /// parameter the helper marks as output, rather than as a result set.
        /// </summary>
        internal abstract string PopSingleChallEncrPass { get; }
        internal abstract string SelectChallPassCollection { get; }
        internal abstract string SelectDeviceCsrInfo { get; }
        internal abstract string SelectEnrolledDevicesCount { get; }
        internal abstract string CleanScepConfiguration { get; }
        internal abstract string SelectEnrolledSlots { get; }
        internal abstract string SelectSlotsToBeEnrolled { get; }
        internal abstract string GetTotalAmountOfCertificates { get; }
        internal abstract string GetTotalAmountOfActiveCertificates { get; }
        internal abstract string SelectDevicesSlotsToBeEnrolled { get; }
        internal abstract string GetAmountOfCertificatesForEnroll { get; }
        internal abstract string GetAmountOfCertificatesForEnrollOnDevices { get; }
        internal abstract string GetCertificatesToExport { get; }
        internal abstract string GetJobIds { get; }
        internal abstract string ClearPollingJobs { get; }
        internal abstract string InsertNewJobIds { get; }
        internal abstract string GetSCEPEnrolledDevices { get; }
    }
}
