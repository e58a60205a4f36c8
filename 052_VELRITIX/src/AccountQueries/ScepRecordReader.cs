/*
 * Maps rows from an IDataReader into SCEP certificate models, device id lists and maps, counters,
 * passwords and job intervals. It never opens or closes the reader itself. The single-row readers
 * call Read once and return null when no row is left. The list readers for certificates, exports
 * and passwords loop over those single-row readers until they get null. The other readers drive
 * Read themselves in a while loop, and ReadJobIntervals goes through the generic ReadAll. Every
 * method advances the shared reader, so two calls on the same reader split its rows between them.
 */
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace AccountQueries
{
    internal static class ScepRecordReader
    {
        /// <summary>
        /// Consumes at most one row and returns null once Read reports no more rows, which is the
        /// stop signal ReadScepCertificates relies on. Subject, thumbprint, serial number and
        /// content are read with GetString by ordinal. The expiration_date and password_hash
        /// columns go through the nullable extension helpers.
        /// </summary>
        internal static SCEPCertificate ReadScepCertificate(IDataReader reader)
        {
            SCEPCertificate certificate = null;

            if (reader.Read())
            {
                certificate = new SCEPCertificate();
                certificate.Subject = reader.GetString(reader.GetOrdinal("subject"));
                certificate.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                certificate.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
                certificate.ExpirationDate = reader.GetDateTimeNullable("expiration_date");
                certificate.Content = reader.GetString(reader.GetOrdinal("content"));
                certificate.Password = reader.GetStringNullable("password_hash");
            }

            return certificate;
        }

        /// <summary>
        /// Calls ReadScepCertificate until it returns null, so every remaining row is read. A
        /// reader with no rows gives an empty list, never null.
        /// </summary>
        internal static List<SCEPCertificate> ReadScepCertificates(IDataReader reader)
        {
            List<SCEPCertificate> certificates = new List<SCEPCertificate>();

            while (true)
            {
                SCEPCertificate certificate = ReadScepCertificate(reader);

                if (certificate == null)
                {
                    break;
                }
                certificates.Add(certificate);
            }

            return certificates;
        }

        /// <summary>
        /// Uses the same loop as ReadScepCertificates, but each row is mapped by
        /// ReadScepCertificateExport, which reads only thumbprint, content, password_hash and
        /// subject.
        /// </summary>
        internal static List<SCEPCertificatesExport> ReadScepCertificatesExport(IDataReader reader)
        {
            List<SCEPCertificatesExport> certificates = new List<SCEPCertificatesExport>();

            while (true)
            {
                SCEPCertificatesExport certificate = ReadScepCertificateExport(reader);

                if (certificate == null)
                {
                    break;
                }
                certificates.Add(certificate);
            }

            return certificates;
        }

        /// <summary>
        /// Keeps every device_id in reader order, including duplicates; ReadDeviceIdSet is the
        /// variant that drops them.
        /// </summary>
        internal static List<string> ReadDeviceIds(IDataReader reader)
        {
            List<string> deviceIds = new List<string>();

            while (reader.Read())
            {
                string deviceId = reader.GetString(reader.GetOrdinal("device_id"));
                deviceIds.Add(deviceId);
            }

            return deviceIds;
        }

        /// <summary>
        /// Each row overwrites counters, so with several rows only the last one is returned. With
        /// no rows the result is null rather than a zeroed object.
        /// </summary>
        internal static SCEPCounters ReadScepCounters(IDataReader reader)
        {
            SCEPCounters counters = null;

            while (reader.Read())
            {
                counters = new SCEPCounters
                {
                    Active = reader.GetInt32(reader.GetOrdinal("Active")),
                    Inactive = reader.GetInt32(reader.GetOrdinal("Inactive")),
                    Expired = reader.GetInt32(reader.GetOrdinal("Expired")),
                    Total = reader.GetInt32(reader.GetOrdinal("Total"))
                };
            }
            return counters;
        }

        /// <summary>
        /// The HashSet collapses repeated device_id values, e.g. rows A, B, A give the two ids A
        /// and B. The returned sequence carries no defined order.
        /// </summary>
        internal static IEnumerable<string> ReadDeviceIdSet(IDataReader reader)
        {
            HashSet<string> deviceIds = new HashSet<string>();

            while (reader.Read())
            {
                deviceIds.Add(reader.GetString(reader.GetOrdinal("device_id")));
            }

            return deviceIds;
        }

        /// <summary>
        /// Each row becomes one certificate, and the assigned_protocols integer is split into the
        /// AssignmentProtocolType members whose bits are all set in it.
        /// </summary>
        internal static IEnumerable<AssignedScepCertificate> ReadAssignedScepCertificates(IDataReader reader)
        {
            List<AssignedScepCertificate> certificates = new List<AssignedScepCertificate>();

            while (reader.Read())
            {
                AssignedScepCertificate certificate = new AssignedScepCertificate();
                certificate.CertificateNumber = reader.GetString(reader.GetOrdinal("certificate_number"));
                certificate.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                certificate.Content = reader.GetString(reader.GetOrdinal("content"));
                certificate.Password = reader.GetStringNullable("password_hash");
                // A null assigned_protocols leaves this list empty, so AssignedProtocols is never
                // null.
                List<AssignmentProtocolType> protocols = new List<AssignmentProtocolType>();
                int? assignedProtocols = reader.GetIntNullable("assigned_protocols");

                if (assignedProtocols.HasValue)
                {
                    foreach (AssignmentProtocolType protocol in Enum.GetValues(typeof(AssignmentProtocolType)))
                    {
                        // A member matches only if all of its bits are set. Example: if the enum
                        // had members 1, 2 and 4, a stored 5 would give the members 1 and 4. A
                        // member with value 0 would pass this test for any stored value.
                        if ((assignedProtocols.Value & (int)protocol) == (int)protocol)
                        {
                            protocols.Add(protocol);
                        }
                    }
                }

                certificate.AssignedProtocols = protocols;
                certificates.Add(certificate);
            }

            return certificates;
        }

        /// <summary>
        /// Groups thumbprints by device_id in the order the rows arrive. A thumbprint seen twice
        /// for one device is added twice, and with no rows the map is empty.
        /// </summary>
        internal static IDictionary<string, List<string>> ReadDeviceCertificateMap(IDataReader reader)
        {
            Dictionary<string, List<string>> map = new Dictionary<string, List<string>>();

            while (reader.Read())
            {
                string deviceId = reader.GetString(reader.GetOrdinal("device_id"));
                string thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));

                if (map.ContainsKey(deviceId))
                {
                    map[deviceId].Add(thumbprint);
                }
                else
                {
                    map.Add(deviceId, new List<string>() { thumbprint });
                }
            }

            return map;
        }

        /// <summary>
        /// Reads one row and returns its encr_password, or null if there is no row. A row whose
        /// encr_password comes back null also returns null.
        /// </summary>
        internal static string ReadEncryptedPassword(IDataReader reader)
        {
            string password = null;

            if (reader.Read())
            {
                password = reader.GetStringNullable("encr_password");
            }

            return password;
        }

        /// <summary>
        /// Stops at the first null from ReadEncryptedPassword. A row with a null encr_password
        /// therefore ends the list as if the reader were exhausted, and any later rows stay unread.
        /// </summary>
        internal static IEnumerable<string> ReadEncryptedPasswords(IDataReader reader)
        {
            List<string> passwords = new List<string>();

            while (true)
            {
                string password = ReadEncryptedPassword(reader);

                if (password == null)
                {
                    break;
                }
                passwords.Add(password);
            }

            return passwords;
        }

        /// <summary>
        /// Consumes at most one row, and every field goes through GetStringNullable. The result is
        /// null only when there is no row.
        /// </summary>
        internal static DeviceCsrInfo ReadDeviceCsrInfo(IDataReader reader)
        {
            DeviceCsrInfo csrInfo = null;

            if (reader.Read())
            {
                csrInfo = new DeviceCsrInfo
                {
                    HostName = reader.GetStringNullable("host_name"),
                    IpAddress = reader.GetStringNullable("ip_address"),
                    Ipv4DomainName = reader.GetStringNullable("ipv4_domain_name"),
                    Ipv6DomainName = reader.GetStringNullable("ipv6_domain_name"),
                    MacAddress = reader.GetStringNullable("mac_address")
                };
            }
            return csrInfo;
        }

        /// <summary>
        /// Looks up the parameter named encr_password and returns its value only when it is an
        /// Output parameter. The as cast gives null for a value that is not a string, such as
        /// DBNull.Value.
        /// </summary>
        internal static string GetOutputPassword(IDbDataParameter[] parameters)
        {
            string password = null;
            IDbDataParameter parameter = parameters.FirstOrDefault(x => x.ParameterName == "encr_password");

            if (parameter.Direction == ParameterDirection.Output)
            {
                password = parameter.Value as string;
            }

            return password;
        }

        /// <summary>
        /// Reads the count column of the first row. A result with no rows throws DataException
        /// instead of returning 0.
        /// </summary>
        internal static int ReadCount(IDataReader reader)
        {
            if (!reader.Read()) throw new DataException("reader");

            return reader.GetInt32(reader.GetOrdinal("count"));
        }

        /// <summary>
        /// Returns certificate_number values in row order, with duplicates kept.
        /// </summary>
        internal static List<string> ReadCertificateNumbers(IDataReader reader)
        {
            List<string> certificateNumbers = new List<string>();

            while (reader.Read())
            {
                certificateNumbers.Add(reader.GetString(reader.GetOrdinal("certificate_number")));
            }

            return certificateNumbers;
        }

        /// <summary>
        /// Pairs device_id with certificate_number for each row, so Slot holds the certificate
        /// number text.
        /// </summary>
        internal static List<CertificateSlot> ReadCertificateSlots(IDataReader reader)
        {
            List<CertificateSlot> slots = new List<CertificateSlot>();

            while (reader.Read())
            {
                CertificateSlot slot = new CertificateSlot
                {
                    DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
                    Slot = reader.GetString(reader.GetOrdinal("certificate_number"))
                };

                slots.Add(slot);
            }

            return slots;
        }

        /// <summary>
        /// Consumes at most one row and returns null when none is left, which ends the loop in
        /// ReadScepCertificatesExport.
        /// </summary>
        internal static SCEPCertificatesExport ReadScepCertificateExport(IDataReader reader)
        {
            SCEPCertificatesExport certificate = null;

            if (reader.Read())
            {
                certificate = new SCEPCertificatesExport();
                certificate.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                certificate.Content = reader.GetString(reader.GetOrdinal("content"));
                certificate.Password = reader.GetStringNullable("password_hash");
                certificate.Subject = reader.GetString(reader.GetOrdinal("subject"));
            }
            return certificate;
        }

        /// <summary>
        /// Each row becomes an unnamed (job_id, interval) tuple, so callers read Item1 and Item2.
        /// </summary>
        internal static IEnumerable<(string, int)> ReadJobIntervals(IDataReader reader)
        {
            return ReadAll(reader, row => (row.GetString(row.GetOrdinal("job_id")), row.GetInt32(row.GetOrdinal("interval"))));
        }

        /// <summary>
        /// Calls read once per row while Read succeeds. The read delegate must map only the current
        /// row and not advance the reader, or rows would be skipped.
        /// </summary>
        private static List<T> ReadAll<T>(IDataReader reader, Func<IDataReader, T> read)
        {
            List<T> items = new List<T>();

            while (reader.Read())
            {
                T item = read(reader);

                items.Add(item);
            }

            return items;
        }
    }
}
