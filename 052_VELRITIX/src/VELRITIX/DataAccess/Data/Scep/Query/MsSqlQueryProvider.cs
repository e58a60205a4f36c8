/*
 * Supplies the SQL Server text for each query its base class declares, each as a getter that
 * returns a fixed string with double-quoted identifiers and @-prefixed placeholders. Parameter
 * arrays built elsewhere fill these placeholders, so renaming one in a query means renaming the
 * parameter that binds it. SCEPCertificates holds certificates identified by thumbprint, and
 * SCEPCertificatesDevice maps a device_id to a cert_id. DeviceCertificates lists per-device
 * certificate entries, each with a certificate_number. Enrolment adds mapping rows, unenrolment
 * and clean-up remove rows, and the counter queries classify certificates by expiry and by
 * mapping.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Scep.Query
{
	internal class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
	{
        /// <summary>
        /// Removes each certificate whose thumbprint appears in the mapping table, that is, every
        /// certificate mapped to at least one device; unmapped certificates are kept, and this
        /// statement itself deletes no mapping rows.
        /// </summary>
        internal override string UnenrollAllCertificates
        {
            get
            {
                return @"DELETE FROM ""SCEPCertificates"" 
                WHERE ""thumbprint"" IN (SELECT ""cert_id"" FROM ""SCEPCertificatesDevice"")";
            }
        }

        /// <summary>
        /// Drops all of one device's mappings while the certificate rows stay; such a certificate
        /// left with no mapping at all then falls under the unmapped case of
        /// DeleteExpiredCertificates.
        /// </summary>
        internal override string UnenrollCertificatesUsedOnDevice
        {
            get
            {
                return @"DELETE FROM ""SCEPCertificatesDevice""
                WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Only a row matching both the device and the old thumbprint is rewritten; if the device
        /// has no such mapping, nothing is updated and no row is added.
        /// </summary>
        internal override string UpdateMapping
        {
            get
            {
                return @"UPDATE ""SCEPCertificatesDevice""
                SET ""cert_id"" = @currentThumbprint
            WHERE ""device_id"" = @device_id and ""cert_id"" = @previousThumbprint";
            }
        }

        internal override string SelectCertificate
        {
            get
            {
                return @"SELECT *
            FROM ""SCEPCertificates""
            WHERE ""thumbprint"" = @thumbprint";

            }
        }
        /// <summary>
        /// Removes one device's mapping rows whose certificate expired strictly before the given
        /// time. The correlated EXISTS checks each mapping row against its own certificate, and the
        /// certificate rows are left in place.
        /// </summary>
        internal override string DeleteExpiredCertificatesUsedOnDevice
        {
            get
            {
                return @"DELETE FROM ""SCEPCertificatesDevice""
	           WHERE ""device_id"" = @device_id 
                AND EXISTS(
                        SELECT *      
                        FROM   ""SCEPCertificates"" 
                        WHERE ""SCEPCertificates"".""thumbprint"" = ""SCEPCertificatesDevice"".""cert_id""
	                        AND ""SCEPCertificates"".""expiration_date"" < @datetime_now_utc)";
            }
        }

        /// <summary>
        /// Deletes two kinds of certificate: those with no mapping row at all, and those already
        /// expired, whether mapped or not. The LEFT JOIN yields a null cert_id exactly for unmapped
        /// certificates. A certificate mapped to several devices appears several times in the
        /// subquery, which IN tolerates.
        /// </summary>
        internal override string DeleteExpiredCertificates
        {
            get
            {
                return @"DELETE FROM ""SCEPCertificates""
	           WHERE ""thumbprint"" IN (
                        SELECT ""thumbprint"" FROM ""SCEPCertificates"" ""sc""
                        LEFT JOIN ""SCEPCertificatesDevice"" ""scd""
		                    ON ""sc"".""thumbprint"" = ""scd"".""cert_id""
	                        WHERE ""scd"".""cert_id"" IS NULL OR
                            ""sc"".""expiration_date"" < @datetime_now_utc)";
            }
        }

        internal override string InsertCertificate
        {
            get
            {
                return @"INSERT INTO ""SCEPCertificates""(""thumbprint"", ""serial_number"", ""subject"", ""expiration_date"", ""content"", ""password_hash"")
                    VALUES(@thumbprint, @serial_number, @subject, @expiration_date, @content, @password_hash)";
            }
        }

        /// <summary>
        /// Classifies each certificate once. The join repeats a certificate for each mapped device,
        /// and each CASE yields the thumbprint or NULL, which COUNT(DISTINCT) skips along with
        /// repeats. Example: unexpired A mapped to two devices gives two rows, both A, so Active
        /// counts 1. Unexpired unmapped B gives one row with a null device and counts as Inactive.
        /// An expiration equal to the given time counts as Expired.
        /// </summary>
        internal override string SelectCertificateCounters
        {
            get
            {
                return @"  SELECT 
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NOT NULL THEN ""s"".""thumbprint"" END)) AS ""Active"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NULL THEN ""s"".""thumbprint"" END)) AS ""Inactive"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" <= @datetime_now_utc THEN ""s"".""thumbprint"" END)) AS ""Expired"",
                    COUNT(DISTINCT(""thumbprint"")) AS ""Total""
                FROM ""SCEPCertificates"" ""s""
	                LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
		                ON ""cert_id"" = ""thumbprint"";";
            }
        }

        /// <summary>
        /// IIF yields 1 or NULL, so each COUNT tallies matching joined rows rather than distinct
        /// certificates; expiry is judged by CURRENT_TIMESTAMP on the server, so no time parameter
        /// is bound.
        /// </summary>
        internal override string SelectScepCountersForDevices
        {
            get
            {
                return @"SELECT
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NOT NULL, 1, NULL)) AS ""Active"",
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NULL, 1, NULL)) AS ""Inactive"",
                COUNT(IIF(""expiration_date"" <= CURRENT_TIMESTAMP, 1, NULL)) AS ""Expired"",
                COUNT(*) AS ""Total""
            FROM ""SCEPCertificates""
            LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
		            ON ""cert_id"" = ""thumbprint""
            WHERE ""device_id"" IN (@deviceIds)";
            }
        }

        /// <summary>
        /// Counts mapping rows, so one device holding three certificates adds three.
        /// </summary>
        internal override string ScepCertificatesNumberUsedOnDevices
        {
            get
            {
                return @"SELECT COUNT(*)
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" IN (@deviceIds);";
            }
        }

        /// <summary>
        /// The inner join returns only certificates mapped to this device, one row for each
        /// mapping, with the device id repeated on each row.
        /// </summary>
        internal override string SelectDeviceEnrolledCertificates
        {
            get
            {
                return @"SELECT ""device_id""
		,""subject""
		,""serial_number""
		,""content""
		,""expiration_date""
		,""password_hash""
		,""thumbprint""
	        FROM ""SCEPCertificates"" ""s""
	            INNER JOIN ""SCEPCertificatesDevice"" ""cd""
		            ON ""cert_id"" = ""thumbprint"" 
	        WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Returns a row only when that certificate is mapped to that device.
        /// </summary>
        internal override string SelectDeviceEnrolledCertificate
        {
            get
            {
                return @"SELECT ""device_id""
		,""subject""
		,""serial_number""
		,""content""
		,""expiration_date""
		,""password_hash""
		,""thumbprint""
	        FROM ""SCEPCertificates"" ""s""
	            INNER JOIN ""SCEPCertificatesDevice"" ""cd""
		            ON ""cert_id"" = ""thumbprint"" 
	        WHERE ""device_id"" = @device_id
			    AND ""thumbprint"" = @thumbprint";
            }
        }

        /// <summary>
        /// Creates a mapping for each pair in DeviceCertificates whose thumbprint is a known SCEP
        /// certificate, skipping pairs already mapped, so a second run finds nothing new to insert.
        /// The insert lists no columns, so device_id and thumbprint fill the mapping table's
        /// columns in their declared order.
        /// </summary>
        internal override string EnrollAllDevices
        {
            get
            {
                return @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";
            }
        }

        internal override string EnrollDevices
        {
            get
            {
                return @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
                and ""device_id"" IN (@deviceIds)
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";
            }
        }

        /// <summary>
        /// UNION merges both sources and removes duplicate ids; the thumbprint filter applies only
        /// to the first SELECT, while the second returns every mapped device.
        /// </summary>
        internal override string SelectEnrolledDevices
        {
            get
            {
                return @" SELECT ""device_id""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
                    UNION
                SELECT ""device_id""
                FROM ""SCEPCertificatesDevice""";
            }
        }

        /// <summary>
        /// Returns a device's entries from two sources. The first is the entry matching the
        /// thumbprint, with a null password_hash. The second is each entry mapped to a SCEP
        /// certificate, whose content and password_hash come from SCEPCertificates. UNION removes
        /// only fully identical rows, so a mapped entry that also matches the thumbprint appears
        /// twice when the two content values differ.
        /// </summary>
        internal override string SelectEnrolledCertificates
        {
            get
            {
                return @"   SELECT ""certificate_number""
		            ,""assigned_protocols""
		            ,""thumbprint""
		            ,""content""
                    ,null AS ""password_hash""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
                    AND ""device_id"" = @device_id
              UNION
              SELECT ""dc"".""certificate_number""
		            ,""dc"".""assigned_protocols""
		            ,""dc"".""thumbprint""
		            ,""s"".""content""
                    ,""s"".""password_hash""
				  FROM ""DeviceCertificates"" AS ""dc""
					INNER JOIN ""SCEPCertificatesDevice"" AS ""cd""
						ON ""dc"".""thumbprint"" = ""cd"".""cert_id""
						AND ""dc"".""device_id"" = ""cd"".""device_id""
					INNER JOIN ""SCEPCertificates"" AS ""s""
						ON ""s"".""thumbprint"" = ""cd"".""cert_id""
               WHERE ""dc"".""device_id"" = @device_id";
            }
        }
        /// <summary>
        /// Same two-part union without the device filter, listing device and thumbprint pairs;
        /// identical pairs from both parts collapse into one row.
        /// </summary>
        internal override string GetAllEnrolled
        {
            get
            {
                return @"SELECT ""device_id""
		            ,""thumbprint""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
              UNION
              SELECT ""dc"".""device_id""
		            ,""dc"".""thumbprint""
		        FROM ""DeviceCertificates"" AS ""dc""
				INNER JOIN ""SCEPCertificatesDevice"" AS ""cd""
				    ON ""dc"".""thumbprint"" = ""cd"".""cert_id""
				    AND ""dc"".""device_id"" = ""cd"".""device_id""
			    INNER JOIN ""SCEPCertificates"" AS ""s""
				    ON ""s"".""thumbprint"" = ""cd"".""cert_id""";
            }
        }
        internal override string InsertChallengePasswords
        {
            get
            {
                return @"INSERT INTO ""SCEPChallengePasswords""(""collection_id"",""encr_password"")
                VALUES(@collection_id,@encr_password)";
            }
        }

        internal override string PopSingleChallEncrPass
        {
            get
            {
                return "DECLARE @table TABLE([encr_password] VARCHAR(128)) \r\n" +
                    "DELETE TOP(1) FROM[ndmdb].[dbo].[SCEPChallengePasswords]\r\n" +
                    "        OUTPUT DELETED.[encr_password]\r\n" +
                    "        INTO @table\r\n" +
                    "        WHERE[collection_id]= "+
                    "@collection_id\r\n\r\n" +
                "SELECT @encr_password = [encr_password] FROM @table";
            }
        }

        /// <summary>
        /// Reads all stored passwords of a collection without removing them.
        /// </summary>
        internal override string SelectChallPassCollection
        {
            get
            {
                return @"SELECT ""encr_password"" FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id";
            }
        }

        /// <summary>
        /// Left joins keep the device row when detail tables lack data, giving nulls instead. The
        /// interface join keeps only the interface whose ip_address equals the device's. Several
        /// matching rows in a joined table yield several result rows.
        /// </summary>
        internal override string SelectDeviceCsrInfo
        {
            get
            {
                return @"SELECT ""host_name""
                    ,""dni"".""ip_address""
                    ,""ipv4_domain_name""
                    ,""ipv6_domain_name""
                    ,""mac_address""
            FROM ""Device"" ""d"" 		
            	LEFT JOIN ""DeviceBaseInfo"" ""dbi"" ON ""dbi"".""device_id"" = ""d"".""device_id"" 
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
	            LEFT JOIN ""DeviceNetwork"" ""dn"" ON ""dn"".""device_id"" = ""d"".""device_id""
            WHERE ""d"".""device_id"" = @device_id";
            }
        }
        /// <summary>
        /// Counts each device once, however many certificates it has mapped.
        /// </summary>
        internal override string SelectEnrolledDevicesCount
        {
            get
            {
                return @"SELECT COUNT(DISTINCT ""device_id"") as ""count""
                FROM ""SCEPCertificatesDevice""";
            }
        }

        internal override string CleanScepConfiguration
        {
            get
            {
                return @"DELETE FROM ""Configuration"" 
                WHERE ""key"" IN (@scepKeys)";
            }
        }
        
        /// <summary>
        /// Lists the certificate_number of each entry on the device whose thumbprint is mapped to
        /// that same device.
        /// </summary>
        internal override string SelectEnrolledSlots
        {
            get
            {
                return @"SELECT ""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificatesDevice"" AS ""scd""
                    ON ""dc"".""thumbprint"" = ""scd"".""cert_id""
	                AND ""dc"".""device_id"" = ""scd"".""device_id""
                WHERE ""dc"".""device_id"" = @device_id";
            }
        }
        
        /// <summary>
        /// Anti-join: keeps entries whose thumbprint is a SCEP certificate but whose device and
        /// thumbprint pair has no mapping row, the same pairs EnrollAllDevices would insert.
        /// </summary>
        internal override string SelectSlotsToBeEnrolled
        {
            get
            {
                return @"SELECT ""dc"".""device_id""
	                ,""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificates"" AS ""sc""
                ON ""dc"".""thumbprint"" = ""sc"".""thumbprint""
                LEFT JOIN ""SCEPCertificatesDevice"" AS ""scd""
                ON ""dc"".""device_id"" = ""scd"".""device_id""
                    AND ""dc"".""thumbprint"" = ""scd"".""cert_id""
                WHERE ""scd"".""device_id"" IS NULL";
            }
        }
        
        internal override string GetTotalAmountOfCertificates
        {
            get
            {
                return @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates""";
            }
        }
        
        /// <summary>
        /// The join yields one row for each mapping, so an unexpired certificate mapped to two
        /// devices counts 2; the IS NOT NULL test drops unmapped certificates.
        /// </summary>
        internal override string GetTotalAmountOfActiveCertificates
        {
            get
            {
                return @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""scd"".""cert_id"" IS NOT NULL AND 
              ""sc"".""expiration_date"" > CURRENT_TIMESTAMP";
            }
        }
        
        /// <summary>
        /// Same anti-join as SelectSlotsToBeEnrolled, limited to the listed devices.
        /// </summary>
        internal override string SelectDevicesSlotsToBeEnrolled
        {
            get
            {
                return @"SELECT ""dc"".""device_id""
	                ,""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificates"" AS ""sc""
                ON ""dc"".""thumbprint"" = ""sc"".""thumbprint""
                LEFT JOIN ""SCEPCertificatesDevice"" AS ""scd""
                ON ""dc"".""device_id"" = ""scd"".""device_id""
                    AND ""dc"".""thumbprint"" = ""scd"".""cert_id""
                WHERE ""dc"".""device_id"" IN (@deviceIds) 
                    AND ""scd"".""device_id"" IS NULL";
            }
        }
        
        /// <summary>
        /// Counts distinct thumbprints among unexpired pairs that have no mapping. Example:
        /// thumbprint T sits on devices D1 and D2 and only D1 is mapped, so the pair for D2 remains
        /// and the count is 1. If D1 were unmapped too, T still counts once.
        /// </summary>
        internal override string GetAmountOfCertificatesForEnroll
        {
            get
            {
                return @"SELECT COUNT(DISTINCT ""cd"".""thumbprint"") AS ""count""
                FROM (SELECT ""device_id"", ""s"".""thumbprint""
	                    FROM ""SCEPCertificates"" ""s"" 
	                        INNER JOIN ""DeviceCertificates"" ""dc""
		                    ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	                    WHERE ""s"".""expiration_date"" > @datetime_now_utc
	                    and not exists (select * 
						    from ""SCEPCertificatesDevice"" ""cd""
					        where ""cd"".""device_id"" = ""dc"".""device_id"" 
						    and ""cd"".""cert_id"" = ""dc"".""thumbprint"")) AS ""cd"" ";
            }
        }

        /// <summary>
        /// Counts distinct thumbprints among the listed devices' pairs that EnrollDevices would
        /// insert.
        /// </summary>
        internal override string GetAmountOfCertificatesForEnrollOnDevices
        {
            get
            {
                return @"SELECT COUNT (DISTINCT ""cd"".""thumbprint"") AS ""count""
                FROM ( SELECT ""device_id"", ""s"".""thumbprint""
	                FROM ""SCEPCertificates"" ""s"" 
	                    INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	            WHERE ""device_id"" IN (@deviceIds)
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					    where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")) AS ""cd"" ";
            }
        }

        /// <summary>
        /// DISTINCT collapses the repeats the join creates when a certificate is mapped to several
        /// devices.
        /// </summary>
        internal override string GetCertificatesToExport
        {
            get
            {
                return @"SELECT DISTINCT ""sc"".""content"",""sc"".""password_hash"",""sc"".""thumbprint"",""sc"".""subject"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              AND ""sc"".""expiration_date"" > @datetime_now_utc";
            }
        }
        internal override string GetJobIds
        {
            get
            {
                return @"SELECT ""spj"".""job_id"", ""spj"".""interval"" FROM ""ScepPollingJobs"" ""spj""";
            }
        }

        /// <summary>
        /// TRUNCATE removes every polling job row with no filter, leaving the table empty.
        /// </summary>
        internal override string ClearPollingJobs
        {
            get
            {
                return @"TRUNCATE TABLE ""ScepPollingJobs""";
            }
        }

        /// <summary>
        /// Inserts without a column list, so the jobId and interval values must follow the table's
        /// column order.
        /// </summary>
        internal override string InsertNewJobIds
        {
            get
            {
                return @"INSERT INTO ""ScepPollingJobs"" VALUES (@jobId, @interval)";
            }
        }

        internal override string GetSCEPEnrolledDevices
        {
            get
            {
                return @"SELECT DISTINCT ""device_id""
                    FROM ""SCEPCertificatesDevice""";
            }
        }
    }
}
