/*
 * Reads and writes SCEP certificate data: certificates, their assignments to devices, challenge
 * passwords, polling jobs and summary counters. Each public method opens its own controller from
 * DatabaseFactory using the inherited Settings and ConnectionString, and disposes it when its
 * using block ends. Every method gets its SQL from the shared query provider in the model field,
 * which the constructor builds once. ScepParameterBuilder binds the parameters and
 * ScepRecordReader turns the result rows into domain objects. Methods that run several dependent
 * statements open a transaction and commit only after the last one succeeds. Two methods switch to
 * a query with the ids embedded in it when a device-id list is too long to bind as parameters.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.Utility.Common.Log;
using System.Data.SqlClient;
using OBROVIK.Utility.Common.Security;
using AccountQueries;
using AddressBookSql;

namespace VELRITIX.DataAccess.Data.Scep
{
    public class ScepDataAccess : BaseDataAccess, IScepDataAccess
    {
        /// <summary>
        /// Static, so every instance writes through one logger; all messages here are at debug
        /// level.
        /// </summary>
        private static readonly ILogger<ScepDataAccess> logger = Logger.Create<ScepDataAccess>();

        // Instance reference for the query provider
        private readonly ScepQueryProviderBase model;

        public ScepDataAccess() : base()
        {
            // The provider is created once per instance and reused by every method, so queries are
            // never rebuilt per call.
            model = DatabaseFactory.CreateQueryProvider<ScepQueryProviderBase, MsSqlScepQueryProvider, ScepCertificateQueries>(this.Settings);
        }

        /// <summary>
        /// Unenrolls all the certificates
        /// </summary>
        /// <returns></returns>
        public SCEPUnenrollCounters UnenrollAllCertificates()
        {
            // The log label reads UnenrollCertificates() although the method is
            // UnenrollAllCertificates.
            logger.LogDebug("UnenrollCertificates(): Received request to unenroll all certificates");
            var select = this.model.CountAssignedDevices();
            var unenroll = this.model.DeleteAssignedCertificates();
            int enrolled;
            int unenrolled;

            // No transaction is opened here, so the count and the delete are two independent
            // statements on the same connection.
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The count runs before the delete, so EnrolledDevices describes the state before
                // removal. Running it afterwards would measure what the delete left behind.
                enrolled = controller.Select(select, reader => ScepRecordReader.ReadCount(reader));
                // ExecuteNonQuery returns the affected row count, which is reported as
                // DeletedCertificates.
                unenrolled = controller.ExecuteNonQuery(unenroll);
                logger.LogDebug($"UnenrollCertificates(): Unenrolled {unenrolled} certificates");
            }

            // For example, if the count reads 5 and the delete removes 12 rows, the caller gets
            // EnrolledDevices = 5 and DeletedCertificates = 12.
            return new SCEPUnenrollCounters()
            {
                EnrolledDevices = enrolled,
                DeletedCertificates = unenrolled
            };
        }

        /// <summary>
        /// Unenrolls all the certificates and drops the SCEP configuration.
        /// </summary>
        /// <returns></returns>
        public int UnenrollAllCertificatesAndDropScepConf()
        {
            // The log label is shared with UnenrollAllCertificates, so the two callers can't be
            // told apart by this message.
            logger.LogDebug("UnenrollCertificates(): Received request to unenroll all certificates");
            var unenroll = this.model.DeleteAssignedCertificates();
            int unenrolled;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                controller.BeginTransaction();
                // The builder takes the configuration-delete query and returns it with its
                // parameters as a Query/ParametersArray pair.
                var dropScepConf = ScepParameterBuilder.CreateScepKeysParams(controller, this.model.DeleteScepConfiguration());
                controller.ExecuteNonQuery(dropScepConf.Query, dropScepConf.ParametersArray);
                unenrolled = controller.ExecuteNonQuery(unenroll);
                logger.LogDebug($"UnenrollCertificates(): Unenrolled {unenrolled} certificates");
                controller.Commit();
            }

            return unenrolled;
        }

        /// <summary>
        /// Unenrolls all the certificates which are being used by the given device ID
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public IReadOnlyCollection<string> UnenrollCertificatesUsedOnDevice(string deviceId)
        {
            // The device id is hashed with LogProtector before it is written to the log.
            logger.LogDebug("UnenrollCertificatesUsedOnDevice(): Received request to unenroll certificates used on device " + LogProtector.Hash(deviceId));
            var toReturn = new List<string>();

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                controller.BeginTransaction();
                // One parameter set serves both the select and the delete, so both statements
                // target the same device id.
                var param = ScepParameterBuilder.CreateDeviceIdParams(controller, deviceId);
                // The certificate numbers are read inside the transaction before the assignments
                // are deleted. After the delete they could no longer be selected, so the caller
                // would receive nothing.
                toReturn = controller.Select(this.model.SelectDeviceCertificateNumbers(), param, reader => ScepRecordReader.ReadCertificateNumbers(reader));
                // rowsAffected is only logged; the caller gets the certificate numbers, not this
                // count.
                var rowsAffected = controller.ExecuteNonQuery(this.model.DeleteDeviceAssignments(), param);
                controller.Commit();
                logger.LogDebug($"UnenrollCertificatesUsedOnDevice(): Unenrolled {rowsAffected} certificates");
            }

            return toReturn;
        }

        /// <summary>
        /// Cleans expired certificates which are being used by the given device ID
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public int CleanCertificatesUsedOnDevice(string deviceId)
        {
            logger.LogDebug("CleanCertificatesUsedOnDevice(): Received request to remove expired certificates used on device " + deviceId);
            // Unlike the unenroll methods, this statement runs without a transaction because it is
            // a single statement.
            var removeQuery = this.model.DeleteExpiredDeviceAssignments();
            int removed = 0;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The builder supplies the device id together with a current-time value, which the
                // expiry query receives as a parameter.
                var param = ScepParameterBuilder.CreateDeviceIdAndNowParams(controller, deviceId);
                removed = controller.ExecuteNonQuery(removeQuery, param);
                logger.LogDebug($"CleanCertificatesUsedOnDevice(): Removed {removed} certificates");
            }

            return removed;
        }

        /// <summary>
        /// Cleans expired certificates
        /// </summary>
        /// <returns></returns>
        public int CleanExpiredCertificates()
        {
            // The log label names CleanCertificatesUsedOnDevice, although this method cleans
            // across all devices.
            logger.LogDebug("CleanCertificatesUsedOnDevice(): Received request to remove expired certificates from DB");
            var removeQuery = this.model.DeleteUnassignedOrExpiredCertificates();
            int removed;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Only the current-time parameter is bound; no device filter is passed to this
                // query.
                var param = ScepParameterBuilder.CreateNowUtcParams(controller);
                removed = controller.ExecuteNonQuery(removeQuery, param);
                logger.LogDebug($"CleanCertificatesUsedOnDevice(): Removed {removed} certificates");
            }

            return removed;
        }

        /// <summary>
        /// Inserts certificate to the database
        /// </summary>
        /// <param name="certificate"></param>
        /// <returns></returns>
        public bool InsertCertificate(SCEPCertificate certificate)
        {
            // The method returns false in three cases: the thumbprint already exists, the insert
            // affects no rows, or a primary-key SqlException is raised. Any other exception
            // propagates to the caller.
            var toReturn = false;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The existence check reuses this controller through the private SelectCertificate
                // overload, so no second connection is opened.
                if (this.SelectCertificate(controller, certificate.Thumbprint) != null)
                {
                    return toReturn;
                }

                // The parameters are built only after the duplicate check passes, so nothing is
                // bound for a certificate that is already stored.
                var param = ScepParameterBuilder.CreateCertificateParams(controller, certificate);

                try
                {
                    // A row count of 1 or more means the insert succeeded.
                    toReturn = controller.ExecuteNonQuery(this.model.InsertCertificate(), param) > 0;
                }
                catch (SqlException exc) when (exc.Message.Contains("PRIMARY KEY"))
                {
                    // The check and the insert are not in one transaction, so a row with the same
                    // key can appear between them. The exception filter turns that case into false
                    // instead of an error.
                    toReturn = false;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Checks all the devices if the have all certificates enrolled and enrolls them if they do not.
        /// </summary>
        /// <returns>Counters of enrollments</returns>
        public SCEPCheckEnrollCounters CheckAndEnrollAllDevices()
        {
            // All three statements run in one transaction, in this order: read the slots, count,
            // then insert.
            List<CertificateSlot> slots = new List<CertificateSlot>();
            int enrolled = 0;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                controller.BeginTransaction();
                slots = controller.Select(this.model.SelectUnmatchedDeviceCertificates(), reader => ScepRecordReader.ReadCertificateSlots(reader));
                // The same time parameter is shared by the count and the insert, so both use one
                // instant.
                var param = ScepParameterBuilder.CreateNowUtcParams(controller);
                enrolled = controller.Select(this.model.CountUnassignedValidCertificates(), param, reader => ScepRecordReader.ReadCount(reader));
                controller.ExecuteNonQuery(this.model.InsertMissingDeviceAssignments(), param);
                controller.Commit();
            }

            return new SCEPCheckEnrollCounters()
            {
                SlotsToBeEnrolled = slots,
                EnrolledCertificates = enrolled
            };
        }

        /// <summary>
        /// Checks given devices if the have all certificates enrolled and enrolls them if they do not.
        /// </summary>
        /// <param name="deviceIds">Device Ids of devices for which the certificates should be checked.</param>
        /// <returns>Counters of enrollments</returns>
        public SCEPCheckEnrollCounters CheckAndEnrollDevices(string[] deviceIds)
        {
            // Each of the three statements gets its own parameter set because each list helper
            // rewrites its own query text around the id list.
            List<CertificateSlot> slots = new List<CertificateSlot>();

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                controller.BeginTransaction();
                // The generic list helper expands the @deviceIds placeholder into one parameter
                // per id and returns the rewritten query with its parameter array.
                var p1 = BaseDbParamsHelper.CreateListParams(controller, deviceIds, "@deviceIds", this.model.SelectUnassignedDeviceCertificatesForDevices(), null);
                slots = controller.Select(p1.Query, p1.ParametersArray, reader => ScepRecordReader.ReadCertificateSlots(reader));
                // The SCEP-specific list builder plays the same role for the count and the insert
                // that follow.
                var p2 = ScepParameterBuilder.CreateDeviceIdListParams(controller, deviceIds, this.model.CountUnassignedCertificatesForDevices());
                var enrolled = controller.Select(p2.Query, p2.ParametersArray, reader => ScepRecordReader.ReadCount(reader));
                var p3 = ScepParameterBuilder.CreateDeviceIdListParams(controller, deviceIds, this.model.InsertMissingDeviceAssignmentsForDevices());
                controller.ExecuteNonQuery(p3.Query, p3.ParametersArray);
                controller.Commit();

                // The result is built inside the using block after Commit, so the counters are
                // only returned once the insert is committed.
                return new SCEPCheckEnrollCounters()
                {
                    SlotsToBeEnrolled = slots,
                    EnrolledCertificates = enrolled
                };
            }
        }

        /// <summary>
        /// Gets summarized counts of active SCEP certificates
        /// </summary>
        /// <returns>SCEP Certificate summarized data</returns>
        public SCEPCounters GetCertificateCounters()
        {
            SCEPCounters counters = null;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The current-time parameter is bound so the status counts can be computed against
                // it.
                var p1 = ScepParameterBuilder.CreateNowUtcParams(controller);
                counters = controller.Select(this.model.CountCertificateStatuses(), p1, reader => ScepRecordReader.ReadScepCounters(reader));
                logger.LogDebug("GetCertificateCounters(): Retrieved certificate counters from DB");
                return counters;
            }
        }

        /// <summary>
        /// Gets summarized counts of active SCEP certificates
        /// </summary>
        /// <returns>SCEP Certificate summarized data</returns>
        public SCEPCounters GetCertificateCounters(string[] deviceIds)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The id count is checked against the database's parameter limit; when it fits,
                // the ids are bound as parameters together with the current time.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(controller.GetDatabaseName(), deviceIds.Length, 1))
                {
                    var p1 = ScepParameterBuilder.CreateDeviceIdListAndNowParams(controller, deviceIds, this.model.CountCertificateStatusesForDevices());
                    var counters1 = controller.Select(p1.Query, p1.ParametersArray, reader => ScepRecordReader.ReadScepCounters(reader));
                    return counters1;
                }

                // When the ids exceed the limit, they are wrapped and written into the query text
                // at the @deviceIds placeholder. Only the current-time parameter is then bound.
                var unlimitedHelper = new DataAccessUnlimitedHelper(controller);
                var ids = deviceIds.Select(id => new ItemWrapper<string>(id));
                var param = ScepParameterBuilder.CreateNowUtcParams(controller);
                var query = unlimitedHelper.GetSelectUnlimitedQuery(ids, this.model.CountCertificateStatusesForDevices(), new string[] { "@deviceIds" });
                var counters2 = controller.Select(query, param, reader => ScepRecordReader.ReadScepCounters(reader));

                return counters2;
            }
        }

        /// <summary>
        /// Returns true is any of the given device IDs has a certificate enrolled.
        /// </summary>
        /// <param name="deviceIds">Device IDs to be checked.</param>
        /// <returns>True if any of the devices has a certificate enrolled.</returns>
        public bool IsAnyDeviceEnrolled(string[] deviceIds)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // This uses the same parameter-limit branch as GetCertificateCounters(string[]),
                // with the same null-array behaviour.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(controller.GetDatabaseName(), deviceIds.Length, 1))
                {
                    var p1 = BaseDbParamsHelper.CreateListParams(controller, deviceIds, "@deviceIds", this.model.CountDeviceAssignmentsForDevices(), null);
                    // ExecuteScalar returns an object; Convert.ToInt64 turns a null result into 0,
                    // which yields false. For example, a count of 3 gives true.
                    var count1 = Convert.ToInt64(controller.ExecuteScalar(p1.Query, p1.ParametersArray));
                    return count1 > 0;
                }

                var unlimitedHelper = new DataAccessUnlimitedHelper(controller);
                var ids = deviceIds.Select(id => new ItemWrapper<string>(id));
                var query = unlimitedHelper.GetSelectUnlimitedQuery(ids, this.model.CountDeviceAssignmentsForDevices(), new string[] { "@deviceIds" });
                // In this branch the ids are inlined into the query text, so ExecuteScalar is
                // called without parameters.
                var count2 = Convert.ToInt64(controller.ExecuteScalar(query));

                return count2 > 0;
            }
        }

        /// <summary>
        /// Selects the SCEP certificate with the given thumbprint.
        /// </summary>
        /// <param name="controller">DB Controller</param>
        /// <param name="thumbPrint">Certificate thumbprint (SHA - 1)</param>
        /// <returns>The certificate with the given thumbprint</returns>
        private SCEPCertificate SelectCertificate(IDbController controller, string thumbPrint)
        {
            // This overload uses the caller's controller, so the lookup in InsertCertificate
            // shares that caller's connection.
            var param = ScepParameterBuilder.CreateThumbprintParams(controller, thumbPrint);
            return controller.Select(this.model.SelectCertificateByThumbprint(), param, reader => ScepRecordReader.ReadScepCertificate(reader));
        }

        /// <summary>
        /// Returns all enrolled SCEP certificates for specifies device.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <returns>List of enrolled certificates.</returns>
        public List<SCEPCertificate> SelectDeviceEnrolledCertificates(string deviceId)
        {
            // The result is returned from inside the using block, before the controller is
            // disposed.
            List<SCEPCertificate> certificates = null;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = ScepParameterBuilder.CreateDeviceIdParams(controller, deviceId);
                certificates = controller.Select(this.model.SelectDeviceCertificates(), param, reader => ScepRecordReader.ReadScepCertificates(reader));
                return certificates;
            }
        }

        /// <summary>
        /// Returns enrolled SCEP certificate for specifies device and thumbprint.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="thumbprint">Certificate thumbprint (SHA - 1)</param>
        /// <returns>Certificate of not found.</returns>
        public SCEPCertificate SelectDeviceEnrolledCertificate(string deviceId, string thumbprint)
        {
            SCEPCertificate certificate = null;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The device id and the thumbprint are bound together, so the lookup must match
                // both of them.
                var param = ScepParameterBuilder.CreateDeviceThumbprintParams(controller, deviceId, thumbprint);
                certificate = controller.Select(this.model.SelectDeviceCertificateByThumbprint(), param, reader => ScepRecordReader.ReadScepCertificate(reader));
                return certificate;
            }
        }

        /// <summary>
        /// Renews a certificate for specified device (enrolls new and revokes the old certificate).
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="thumbprint">Certificate thumbprint (SHA - 1) which should be renewed.</param>
        /// <param name="renewed">New certificate which should be enrolled to the device.</param>
        public void Renew(string deviceId, string thumbprint, SCEPCertificate renewed)
        {
            // The new certificate is inserted, and then the device's assignment is moved from the
            // old thumbprint to renewed.Thumbprint. Both steps commit together.
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                controller.BeginTransaction();
                var p1 = ScepParameterBuilder.CreateCertificateParams(controller, renewed);
                // Unlike InsertCertificate, there is no existence check here; a duplicate-key
                // exception propagates, and Commit is never reached.
                controller.ExecuteNonQuery(this.model.InsertCertificate(), p1);
                // The update needs the old thumbprint to find the current assignment and the new
                // one to replace it.
                var p2 = ScepParameterBuilder.CreateAssignmentUpdateParams(controller, deviceId, thumbprint, renewed.Thumbprint);
                controller.ExecuteNonQuery(this.model.UpdateDeviceCertificateAssignment(), p2);
                controller.Commit();
            }
        }

        /// <summary>
        /// Creates a list of all enrolled devices
        /// </summary>
        /// <param name="thumbprint">Certificate thumbprint to be used.</param>
        /// <returns>List of device IDs.</returns>
        public IEnumerable<string> GetEnrolledDevices(string thumbprint)
        {
            IEnumerable<string> devices;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = ScepParameterBuilder.CreateThumbprintParams(controller, thumbprint);
                // ScepRecordReader.ReadDeviceIdSet maps the rows into device ids, which are
                // returned after the controller is disposed.
                devices = controller.Select(this.model.SelectDeviceIdsForThumbprint(), param, reader => ScepRecordReader.ReadDeviceIdSet(reader));
            }

            return devices;
        }

        /// <summary>
        /// Gets a list of certificates assigned to the device
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        /// <param name="caThumbprint"></param>
        /// <returns>List of certificates</returns>
        public IEnumerable<AssignedScepCertificate> GetEnrolledCertificates(string deviceId, string caThumbprint = null)
        {
            IEnumerable<AssignedScepCertificate> certs;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // caThumbprint defaults to null and is passed unchanged to the builder, so any
                // filtering for null is decided by the query.
                var param = ScepParameterBuilder.CreateDeviceThumbprintParams(controller, deviceId, caThumbprint);
                certs = controller.Select(this.model.SelectDeviceCertificateDetails(), param, reader => ScepRecordReader.ReadAssignedScepCertificates(reader));
            }

            return certs;
        }

        /// <summary>
        /// Reads device/thumbprint pairs for the given CA thumbprint. ScepRecordReader groups them
        /// into a dictionary whose values are lists of strings.
        /// </summary>
        public IDictionary<string, List<string>> GetAllEnrolled(string caThumbprint)
        {
            IDictionary<string, List<string>> certs;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = ScepParameterBuilder.CreateThumbprintParams(controller, caThumbprint);
                certs = controller.Select(this.model.SelectDeviceThumbprintPairs(), param, reader => ScepRecordReader.ReadDeviceCertificateMap(reader));
            }

            return certs;
        }

        /// <summary>
        /// Selects a certificate from DB according to the given thumbprint
        /// </summary>
        /// <param name="thumbprint">Certificate thumbprint (SHA - 1)</param>
        /// <returns>SCEP certificate or null</returns>
        public SCEPCertificate SelectCertificate(string thumbprint)
        {
            // This runs the same query as the private overload but opens its own controller, for
            // callers that have none.
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = ScepParameterBuilder.CreateThumbprintParams(controller, thumbprint);
                return controller.Select(this.model.SelectCertificateByThumbprint(), param, reader => ScepRecordReader.ReadScepCertificate(reader));
            }
        }

        /// <summary>
        /// Save challenge passwords
        /// </summary>
        /// <param name="passes">Password list</param>
        /// <returns>Collection Id</returns>
        public string SaveChallengePasswords(IEnumerable<string> passes)
        {
            // The collection id is created inside the using block, but it is generated before any
            // insert, so every password is stored under the same id.
            string returnValue = null;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Guid.ToString() uses the hyphenated format, so the first 8 characters are the
                // first hex group, e.g. "3f2a9c1e". Only 32 random bits are kept.
                returnValue = Guid.NewGuid().ToString().Substring(0, 8);

                // Each password is inserted by its own statement with no transaction; if one
                // insert throws, the earlier ones stay stored. An empty sequence returns an id
                // with no rows behind it.
                foreach (string pass in passes)
                {
                    var param = ScepParameterBuilder.CreateChallengePasswordParams(controller, pass, returnValue);
                    controller.ExecuteNonQuery(this.model.InsertChallengePassword(), param);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Pops first encrypted pass form a collection
        /// </summary>
        /// <param name="collectionId">Collection ID</param>
        /// <returns>Encrypted passphrase value</returns>
        public string PopEncrChallengePass(string collectionId)
        {
            string returnValue;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The builder adds an output parameter, which the dequeue statement fills with the
                // password.
                var param = ScepParameterBuilder.CreateChallengePasswordOutputParams(controller, collectionId);
                controller.ExecuteNonQuery(this.model.DequeueChallengePassword(), param);
                // The password is read from the parameter after ExecuteNonQuery. Reading it
                // earlier would find the output value not yet set.
                returnValue = ScepRecordReader.GetOutputPassword(param);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the device's CSR info
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        /// <returns>CSR Info</returns>
        public DeviceCsrInfo GetDeviceCsrInfo(string deviceId)
        {
            DeviceCsrInfo deviceCsrInfo;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = ScepParameterBuilder.CreateDeviceIdParams(controller, deviceId);
                deviceCsrInfo = controller.Select(this.model.SelectDeviceNetworkInfo(), param, reader => ScepRecordReader.ReadDeviceCsrInfo(reader));
            }

            return deviceCsrInfo;
        }

        /// <summary>
        /// Queries the DB and gets a collection of challenge passphrases.
        /// </summary>
        /// <param name="collectionId">Collection ID</param>
        /// <returns>List of pass in a collection</returns>
        public IEnumerable<string> GetChallengePassCollection(string collectionId)
        {
            IEnumerable<string> returnValue;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The parameter builder from PopEncrChallengePass is reused here, but this query
                // selects the collection's passwords as rows and does not dequeue them.
                var param = ScepParameterBuilder.CreateChallengePasswordOutputParams(controller, collectionId);
                returnValue = controller.Select(this.model.SelectChallengePassword(), param, reader => ScepRecordReader.ReadEncryptedPasswords(reader));
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the total amount of certificates
        /// </summary>
        /// <returns>Total amount of certificates</returns>
        public int GetTotalAmountOfCertificates()
        {
            int amount;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The count query takes no parameters; ReadCount turns the result row into an int.
                amount = controller.Select(this.model.CountCertificates(), reader => ScepRecordReader.ReadCount(reader));
            }

            return amount;
        }

        /// <summary>
        /// Gets the total amount of active certificates
        /// </summary>
        /// <returns>Total amount of active certificates</returns>
        public int GetTotalAmountOfActiveCertificates()
        {
            int amount;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // This works like GetTotalAmountOfCertificates, but runs the assigned-and-active
                // count query instead.
                amount = controller.Select(this.model.CountAssignedActiveCertificates(), reader => ScepRecordReader.ReadCount(reader));
            }

            return amount;
        }

        /// <summary>
        /// Queries the DB and gets a collection of certificates which can be used to export existing certificates
        /// </summary>
        /// <returns>List of certificates</returns>
        public List<SCEPCertificatesExport> GetSCEPCertificatesForExport()
        {
            List<SCEPCertificatesExport> certs;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The current-time parameter lets the query tell valid certificates from expired
                // ones for the export.
                var param = ScepParameterBuilder.CreateNowUtcParams(controller);
                certs = controller.Select(this.model.SelectDistinctValidCertificates(), param, reader => ScepRecordReader.ReadScepCertificatesExport(reader));
            }

            return certs;
        }

        /// <summary>
        /// Gets the last job Ids
        /// </summary>
        /// <returns>Collection of job ids</returns>
        public IEnumerable<(string, int)> GetOldJobIds()
        {
            IEnumerable<(string, int)> jobIds;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The job id/interval pairs are read as tuples through
                // ScepRecordReader.ReadJobIntervals.
                jobIds = controller.Select(model.SelectPollingJobs(), reader => ScepRecordReader.ReadJobIntervals(reader));
            }

            // A null or empty result is normalized to null, so callers must test for null rather
            // than for an empty sequence.
            return (jobIds != null && jobIds.Any()) ? jobIds : null;
        }

        /// <summary>
        /// Clears the job table
        /// </summary>
        public void ClearJobTable()
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // A single parameterless statement, run without a transaction.
                controller.ExecuteNonQuery(this.model.ClearPollingJobs());
            }
        }

        /// <summary>
        /// Inserts new job in the job table
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public bool InsertNewPollingJobs(string jobId, int interval)
        {
            int returnValue;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = ScepParameterBuilder.CreatePollingJobParams(controller, jobId, interval);
                // The job id and its interval are bound together as one row.
                returnValue = controller.ExecuteNonQuery(this.model.InsertPollingJob(), param);
            }

            // True means at least one row was inserted.
            return returnValue > 0;
        }

        /// <summary>
        /// Gets SCEP enrolled device ids
        /// </summary>
        /// <returns></returns>
        public List<string> GetSCEPEnrolledDevices()
        {
            List<string> devices;

            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The query takes no parameters; ReadDeviceIds builds the list of device ids from
                // the rows.
                devices = controller.Select(model.SelectAssignedDeviceIds(), reader => ScepRecordReader.ReadDeviceIds(reader));
            }

            return devices;
        }
    }
}
