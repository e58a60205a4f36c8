/*
 * Declares, as abstract methods, the SQL text for each SCEP data operation, so a database dialect
 * supplies its own strings while callers stay the same. Each method takes no input and returns a
 * query string. Callers bind its placeholders with arrays from ScepParameterBuilder, so an
 * override must keep the placeholder names those builders create. The class holds no state.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AccountQueries
{
    internal abstract class ScepQueryProviderBase : IQueryProviderType
    {
        #region ScepQueries

        internal abstract string DeleteAssignedCertificates();

        internal abstract string DeleteDeviceAssignments();

        internal abstract string UpdateDeviceCertificateAssignment();

        internal abstract string InsertCertificate();

        internal abstract string DeleteExpiredDeviceAssignments();

        internal abstract string DeleteUnassignedOrExpiredCertificates();

        internal abstract string SelectCertificateByThumbprint();

        internal abstract string CountCertificateStatuses();

        internal abstract string CountCertificateStatusesForDevices();

        internal abstract string CountDeviceAssignmentsForDevices();

        internal abstract string SelectDeviceCertificates();

        internal abstract string SelectDeviceCertificateByThumbprint();

        internal abstract string InsertMissingDeviceAssignments();

        internal abstract string InsertMissingDeviceAssignmentsForDevices();

        internal abstract string SelectDeviceIdsForThumbprint();

        internal abstract string SelectDeviceCertificateDetails();

        internal abstract string SelectDeviceThumbprintPairs();

        internal abstract string InsertChallengePassword();

        internal abstract string DequeueChallengePassword();

        internal abstract string SelectChallengePassword();

        internal abstract string SelectDeviceNetworkInfo();

        internal abstract string CountAssignedDevices();

        internal abstract string DeleteScepConfiguration();

        internal abstract string SelectDeviceCertificateNumbers();

        internal abstract string SelectUnmatchedDeviceCertificates();

        internal abstract string CountCertificates();

        internal abstract string CountAssignedActiveCertificates();

        internal abstract string SelectUnassignedDeviceCertificatesForDevices();

        internal abstract string CountUnassignedValidCertificates();

        internal abstract string CountUnassignedCertificatesForDevices();

        internal abstract string SelectDistinctValidCertificates();

        internal abstract string SelectPollingJobs();

        internal abstract string ClearPollingJobs();

        internal abstract string InsertPollingJob();

        internal abstract string SelectAssignedDeviceIds();

        #endregion
    }
}
