/*
 * Turns rows from data readers, and output parameters, into SCEP certificate models, device lists,
 * counters, challenge passwords and job schedules. Single-row readers call Read once and return
 * null when no row is left. The list readers either loop on Read directly or repeatedly call a
 * single-row reader until it returns null, so each pass consumes exactly one row. Every method
 * advances the reader it is given, so a reader should be handed to only one converter per result
 * set. Columns that may be absent use the Nullable extension helpers, and the rest use GetString
 * or GetInt32 by ordinal.
 */
namespace VELRITIX.DataAccess.Data.Scep.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using OBROVIK.DataAccess.DbController.Extensions;

    using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
    using VELRITIX.Utility.DomainModel.SCEPCertificates;

    internal static class ScepConverters
    {
        #region Converters

        internal static SCEPCertificate CertificateFrom(IDataReader reader)
        {
            // Stays null when no row is left, and that null is what ends the loops in
            // CertificateListFrom.
            SCEPCertificate result = null;
            if (reader.Read())
            {
                result = new SCEPCertificate();

                result.Subject = reader.GetString(reader.GetOrdinal("subject"));
                result.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                result.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
                // Expiration date and password hash go through the Nullable extension helpers.
                // Subject, thumbprint, serial number and content are read with GetString directly.
                result.ExpirationDate = reader.GetDateTimeNullable("expiration_date");
                result.Content = reader.GetString(reader.GetOrdinal("content"));
                result.Password = reader.GetStringNullable("password_hash");
            }

            return result;
        }

        internal static List<SCEPCertificate> CertificateListFrom(IDataReader reader)
        {
            var result = new List<SCEPCertificate>();
            // CertificateFrom returns a new object for every row it reads, so this loop ends only
            // when Read returns false. For example, three rows give three items and a fourth call
            // that returns null.
            while (true)
            {
                var item = CertificateFrom(reader);
                if (item is null)
                {
                    break;
                }

                result.Add(item);
            }

            return result;
        }

        internal static List<SCEPCertificatesExport> CertificateListExportFrom(IDataReader reader)
        {
            var result = new List<SCEPCertificatesExport>();
            // Same pattern as CertificateListFrom but with the smaller export model. It stops when
            // CertificateExportFrom finds no row.
            while (true)
            {
                var item = CertificateExportFrom(reader);
                if (item is null)
                {
                    break;
                }

                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Keeps every device_id in row order, including duplicates, unlike EnrolledDevicesFrom.
        /// </summary>
        internal static List<string> GetSCEPEnrolledDevices(IDataReader reader)
        {
            var result = new List<string>();
            while (reader.Read())
            {
                var item = reader.GetString(reader.GetOrdinal("device_id"));
                result.Add(item);
            }

            return result;
        }

        internal static SCEPCounters CertificateCountersFrom(IDataReader reader)
        {
            SCEPCounters result = null;
            // Each row replaces the previous result, so the counters come from the last row read.
            // The result is null when there are no rows.
            while (reader.Read())
            {
                result = new SCEPCounters
                {
                    Active = reader.GetInt32(reader.GetOrdinal("Active")),
                    Inactive = reader.GetInt32(reader.GetOrdinal("Inactive")),
                    Expired = reader.GetInt32(reader.GetOrdinal("Expired")),
                    Total = reader.GetInt32(reader.GetOrdinal("Total")),
                };
            }

            return result;
        }

        internal static IEnumerable<string> EnrolledDevicesFrom(IDataReader reader)
        {
            // The HashSet drops repeated device ids. The caller gets an IEnumerable with no
            // promised order.
            var result = new HashSet<string>();
            while (reader.Read())
            {
                result.Add(reader.GetString(reader.GetOrdinal("device_id")));
            }

            return result;
        }

        internal static IEnumerable<AssignedScepCertificate> EnrolledCertificatesFrom(IDataReader reader)
        {
            var result = new List<AssignedScepCertificate>();
            while (reader.Read())
            {
                AssignedScepCertificate assignmentInfo = new AssignedScepCertificate();

                assignmentInfo.CertificateNumber = reader.GetString(reader.GetOrdinal("certificate_number"));
                assignmentInfo.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                assignmentInfo.Content = reader.GetString(reader.GetOrdinal("content"));
                assignmentInfo.Password = reader.GetStringNullable("password_hash");

                List<AssignmentProtocolType> assignedProtocols = new List<AssignmentProtocolType>();
                // assigned_protocols is a bit mask. A null value leaves the list empty, not null.
                int? iFlags = reader.GetIntNullable("assigned_protocols");
                if (iFlags != null)
                {
                    // A member is added when all of its bits are set in the mask. For example,
                    // with a mask of 5, members valued 1 and 4 would be added and one valued 2
                    // would not. A member valued 0 would be added for every non-null mask, because
                    // any value ANDed with 0 gives 0.
                    foreach (int val in Enum.GetValues(typeof(AssignmentProtocolType)))
                    {
                        if ((iFlags.Value & val) == val)
                            assignedProtocols.Add((AssignmentProtocolType)val);
                    }
                }

                assignmentInfo.AssignedProtocols = assignedProtocols;

                result.Add(assignmentInfo);
            }

            return result;
        }

        internal static IDictionary<string, List<string>> AllEnrolledFrom(IDataReader reader)
        {
            var result = new Dictionary<string, List<string>>();
            while (reader.Read())
            {
                var deviceId = reader.GetString(reader.GetOrdinal("device_id"));
                var thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                // Groups thumbprints per device, keeping row order within each device. A
                // thumbprint repeated for the same device appears twice in its list.
                if (result.ContainsKey(deviceId))
                {
                    result[deviceId].Add(thumbprint);
                }
                else
                {
                    result.Add(deviceId, new List<string> { thumbprint });
                }
            }

            return result;
        }

        internal static string ChallengePassFrom(IDataReader reader)
        {
            // Null when no row is left. ChallengePassCollectionFrom uses this to stop.
            string result = null;
            if (reader.Read())
            {
                result = reader.GetStringNullable("encr_password");
            }

            return result;
        }

        internal static IEnumerable<string> ChallengePassCollectionFrom(IDataReader reader)
        {
            var result = new List<string>();
            // The loop stops at the first null, which happens when rows run out and also whenever
            // GetStringNullable yields null for a row. In that second case the rows after it stay
            // unread.
            while (true)
            {
                var item = ChallengePassFrom(reader);
                if (item == null)
                {
                    break;
                }

                result.Add(item);
            }

            return result;
        }

        internal static DeviceCsrInfo DeviceCsrInfoFrom(IDataReader reader)
        {
            // Reads only the first row. Every field goes through GetStringNullable, and the result
            // is null when the reader has no row.
            DeviceCsrInfo result = null;
            if (reader.Read())
            {
                result = new DeviceCsrInfo()
                {
                    HostName = reader.GetStringNullable("host_name"),
                    IpAddress = reader.GetStringNullable("ip_address"),
                    Ipv4DomainName = reader.GetStringNullable("ipv4_domain_name"),
                    Ipv6DomainName = reader.GetStringNullable("ipv6_domain_name"),
                    MacAddress = reader.GetStringNullable("mac_address")
                };
            }

            return result;
        }

        internal static string ChallengePassFrom(IDbDataParameter[] outparams)
        {
            string result = null;
            // The name match is exact and case-sensitive. If no parameter has this name, param is
            // null and reading Direction throws.
            IDbDataParameter param = outparams.FirstOrDefault(p => p.ParameterName == "encr_password");
            // Only a parameter marked Output yields a value. InputOutput or any other direction
            // returns null, and a non-string Value such as DBNull also gives null through the as
            // cast.
            if (param.Direction == ParameterDirection.Output)
            {
                result = param.Value as string;
            }

            return result;
        }

        internal static int CountFrom(IDataReader reader)
        {
            // An empty result is treated as an error rather than a zero count, and the
            // DataException message is just the parameter name. Only the first row is read.
            if (!reader.Read())
            {
                throw new DataException(nameof(reader));
            }

            return reader.GetInt32(reader.GetOrdinal("count"));
        }

        internal static List<string> SlotsFrom(IDataReader reader)
        {
            var result = new List<string>();
            // Collects certificate_number from every row, in row order, with duplicates kept.
            while (reader.Read())
            {
                result.Add(reader.GetString(reader.GetOrdinal("certificate_number")));
            }

            return result;
        }

        internal static List<CertificateSlot> SlotsToBeEnrolledFrom(IDataReader reader)
        {
            var result = new List<CertificateSlot>();
            // Pairs each row's device id with its certificate slot number. Nothing is merged, so a
            // device with several slots appears once per slot.
            while (reader.Read())
            {
                var item = new CertificateSlot()
                {
                    DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
                    Slot = reader.GetString(reader.GetOrdinal("certificate_number"))
                };
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Reads the subset the export model needs: thumbprint, content, password hash and subject.
        /// It skips the serial number and expiration date that CertificateFrom reads.
        /// </summary>
        internal static SCEPCertificatesExport CertificateExportFrom(IDataReader reader)
        {
            SCEPCertificatesExport result = null;
            if (reader.Read())
            {
                result = new SCEPCertificatesExport();

                result.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                result.Content = reader.GetString(reader.GetOrdinal("content"));
                result.Password = reader.GetStringNullable("password_hash");
                result.Subject = reader.GetString(reader.GetOrdinal("subject"));
            }

            return result;
        }

        internal static IEnumerable<(string jobIdentity, int interval)> JobIdsConverter(IDataReader dataReader)
        {
            // The lambda reads from the captured dataReader and ignores its own reader parameter.
            // These are the same object, because ModelsFrom passes dataReader into the delegate.
            // All rows are read before returning, since ModelsFrom builds a List eagerly rather
            // than yielding.
            return ModelsFrom(
                dataReader,
                reader => (dataReader.GetString(dataReader.GetOrdinal("job_id")), dataReader.GetInt32(dataReader.GetOrdinal("interval"))));
        }

        /// <summary>
        /// Calls Read until it returns false and converts each current row with the supplied
        /// delegate. The delegate must not call Read itself, or rows would be skipped.
        /// </summary>
        private static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            var models = new List<T>();
            while (dataReader.Read())
            {
                var scepCertificate = convertOneRow(dataReader);
                models.Add(scepCertificate);
            }

            return models;
        }
        #endregion Converters
    }
}
