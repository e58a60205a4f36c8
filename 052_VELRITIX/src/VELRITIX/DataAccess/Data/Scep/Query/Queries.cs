/*
 * Holds the SQL text for SCEP certificate storage as constants that callers run with named @
 * parameters. SCEPCertificates stores each certificate by thumbprint, with its content, password
 * hash and expiration date. SCEPCertificatesDevice links a device_id to a cert_id, and
 * DeviceCertificates lists the certificates that devices report, matched to stored certificates by
 * thumbprint. Further queries handle the per-collection challenge passwords in
 * SCEPChallengePasswords, the polling schedule in ScepPollingJobs, and device network details.
 * Expiry is checked either against a caller-supplied @datetime_now_utc or against the database's
 * CURRENT_TIMESTAMP, depending on the query.
 */
namespace VELRITIX.DataAccess.Data.Scep.Query
{
    public static class Queries
    {
        internal const string DeleteOrphanedCertificates = @"DELETE FROM ""SCEPCertificates"" 
                WHERE ""thumbprint"" IN (SELECT ""cert_id"" FROM ""SCEPCertificatesDevice"")";

        internal const string DeleteDeviceCertificateLinks = @"DELETE FROM ""SCEPCertificatesDevice""
                WHERE ""device_id"" = @device_id";
        /// <summary>
        /// Only the link with this device and the previous thumbprint is repointed; if no such link
        /// exists, no row changes.
        /// </summary>
        internal const string UpdateDeviceCertificateThumbprint = @"UPDATE ""SCEPCertificatesDevice""
                SET ""cert_id"" = @currentThumbprint
            WHERE ""device_id"" = @device_id and ""cert_id"" = @previousThumbprint";

        /// <summary>
        /// Removes only the device's links to certificates that expired before the given time. The
        /// certificate rows stay, but they become unlinked, so
        /// DeleteUnassignedOrExpiredCertificates can remove them afterwards.
        /// </summary>
        internal const string DeleteExpiredDeviceCertificateLinks = @"DELETE FROM ""SCEPCertificatesDevice""
	           WHERE ""device_id"" = @device_id 
                AND EXISTS(
                        SELECT *      
                        FROM   ""SCEPCertificates""
                        WHERE ""thumbprint"" = ""SCEPCertificatesDevice"".""cert_id""
	                        AND ""expiration_date"" < @datetime_now_utc)";

        /// <summary>
        /// The LEFT JOIN leaves cert_id null for certificates with no link, so a certificate is
        /// deleted if it has no device or if it has expired, whichever applies.
        /// </summary>
        internal const string DeleteUnassignedOrExpiredCertificates = @"DELETE FROM ""SCEPCertificates""
	           WHERE ""thumbprint"" IN (
                        SELECT ""thumbprint"" FROM ""SCEPCertificates"" ""sc""
                        LEFT JOIN ""SCEPCertificatesDevice"" ""scd""
		                    ON ""sc"".""thumbprint"" = ""scd"".""cert_id""
	                        WHERE ""scd"".""cert_id"" IS NULL OR
                            ""sc"".""expiration_date"" < @datetime_now_utc)";

        internal const string InsertCertificate = @"INSERT INTO ""SCEPCertificates""(""thumbprint"", ""serial_number"", ""subject"", ""expiration_date"", ""content"", ""password_hash"")
                    VALUES(@thumbprint, @serial_number, @subject, @expiration_date, @content, @password_hash)";

        internal const string SelectCertificateByThumbprint = @"SELECT *
            FROM ""SCEPCertificates""
            WHERE ""thumbprint"" = @thumbprint";

        /// <summary>
        /// Joining to the links gives one row per certificate and device, so DISTINCT keeps each
        /// certificate to one count. For example, certificate A expires tomorrow and is linked to
        /// two devices, and certificate B has expired with no link. The join yields A-dev1, A-dev2
        /// and B-null, which gives Active 1, Inactive 0, Expired 1 and Total 2. A certificate that
        /// expires exactly at the given time counts as Expired.
        /// </summary>
        internal const string CountCertificatesByStatus = @"  SELECT 
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NOT NULL THEN ""s"".""thumbprint"" END)) AS ""Active"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NULL THEN ""s"".""thumbprint"" END)) AS ""Inactive"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" <= @datetime_now_utc THEN ""s"".""thumbprint"" END)) AS ""Expired"",
                    COUNT(DISTINCT(""thumbprint"")) AS ""Total""
                FROM ""SCEPCertificates"" ""s""
	                LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
		                ON ""cert_id"" = ""thumbprint"";";

        /// <summary>
        /// COUNT skips nulls, so each IIF adds 1 only when its condition holds. There is no
        /// DISTINCT here, so the counts are of joined rows, and expiry is measured against the
        /// database clock.
        /// </summary>
        internal const string CountDeviceCertificateStatuses = @"SELECT
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NOT NULL, 1, NULL)) AS ""Active"",
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NULL, 1, NULL)) AS ""Inactive"",
                COUNT(IIF(""expiration_date"" <= CURRENT_TIMESTAMP, 1, NULL)) AS ""Expired"",
                COUNT(*) AS ""Total""
            FROM ""SCEPCertificates""
            LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
	            ON ""cert_id"" = ""thumbprint""
            WHERE ""device_id"" IN (@deviceIds)";


        internal const string CountDeviceCertificateLinks = @"SELECT COUNT(*)
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" IN (@deviceIds);";

        /// <summary>
        /// The INNER JOIN returns only certificates that have a link to the device. The query
        /// returns one row per link of that device.
        /// </summary>
        internal const string SelectDeviceCertificatesForDevice = @"SELECT ""device_id""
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

        internal const string SelectDeviceCertificateByThumbprint = @"SELECT ""device_id""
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

        /// <summary>
        /// The INSERT has no column list, so the selected device_id and thumbprint must match the
        /// column order of SCEPCertificatesDevice. The NOT EXISTS clause skips pairs that are
        /// already linked, so running the query again adds only new pairs.
        /// </summary>
        internal const string InsertDeviceCertificateLinks = @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	            and not exists (select * 
		  		from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";

        internal const string InsertDeviceCertificateLinksForDevices = @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
                and ""device_id"" IN (@deviceIds)
	            and not exists (select * 
		  		from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";

        internal const string SelectDeviceIdsForCertificate = @" SELECT ""device_id""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
                    UNION
                SELECT ""device_id""
                FROM ""SCEPCertificatesDevice""";


        /// <summary>
        /// The first branch takes the content the device reports and gives no password hash. The
        /// second branch takes the content and hash from SCEPCertificates for the device's linked
        /// certificates and is filtered only by device. UNION drops a row only when all five
        /// columns match, so the two forms of one certificate both appear.
        /// </summary>
        internal const string SelectDeviceCertificateDetails = @"   SELECT ""certificate_number""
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

        internal const string SelectDeviceCertificateLinkIds = @"SELECT ""device_id""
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


        /// <summary>
        /// Returns the certificate numbers of the device's reported certificates that also have a
        /// link for the same device and thumbprint.
        /// </summary>
        internal const string SelectCertificateNumbersForDevice = @"SELECT ""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificatesDevice"" AS ""scd""
                    ON ""dc"".""thumbprint"" = ""scd"".""cert_id""
	                AND ""dc"".""device_id"" = ""scd"".""device_id""
                WHERE ""dc"".""device_id"" = @device_id";

        /// <summary>
        /// Adds one encrypted challenge password to the pool for the collection. Several rows may
        /// share a collection_id.
        /// </summary>
        internal const string InsertChallengePassword = @"INSERT INTO ""SCEPChallengePasswords""(""collection_id"",""encr_password"")
                VALUES(@collection_id,@encr_password)";

        internal const string PopChallengePassword = @"DECLARE @table TABLE([encr_password] VARCHAR(128)) 
DELETE TOP(1) FROM[ndmdb].[dbo].[SCEPChallengePasswords]
        OUTPUT DELETED.[encr_password]
        INTO @table
        WHERE[collection_id]= @collection_id

SELECT @encr_password = [encr_password] FROM @table";

        /// <summary>
        /// Uses the ROWS and RETURNING clauses to remove at most one password of the collection and
        /// return it in a single statement. The row chosen is not fixed by any order.
        /// </summary>
        internal const string DeleteChallengePassword = @"DELETE FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id 
            ROWS(1)
          RETURNING ""encr_password""";

        /// <summary>
        /// Reads the collection's passwords without removing them.
        /// </summary>
        internal const string SelectChallengePassword = @"SELECT ""encr_password"" FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id";

        /// <summary>
        /// Every join is a LEFT JOIN, so the device row comes back even when its details are
        /// missing, with nulls in their place. The interface row is matched on the device's current
        /// ip_address.
        /// </summary>
        internal const string SelectDeviceNetworkInfo = @"SELECT ""host_name""
                    ,""dni"".""ip_address""
                    ,""ipv4_domain_name""
                    ,""ipv6_domain_name""
                    ,""mac_address""
            FROM ""Device"" ""d"" 		
            	LEFT JOIN ""DeviceBaseInfo"" ""dbi"" ON ""dbi"".""device_id"" = ""d"".""device_id"" 
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
	            LEFT JOIN ""DeviceNetwork"" ""dn"" ON ""dn"".""device_id"" = ""d"".""device_id""
            WHERE ""d"".""device_id"" = @device_id";

        /// <summary>
        /// Counts each device once, however many certificates it links.
        /// </summary>
        internal const string CountDevicesWithCertificates = @"SELECT COUNT(DISTINCT ""device_id"") as ""count""
                FROM ""SCEPCertificatesDevice""";

        internal const string DeleteScepConfiguration = @"DELETE FROM ""Configuration"" 
                WHERE ""key"" IN (@scepKeys)";

        /// <summary>
        /// Finds reported certificates that exist in SCEPCertificates but have no link for that
        /// same device and thumbprint. The LEFT JOIN leaves scd.device_id null exactly for those
        /// rows.
        /// </summary>
        internal const string SelectUnassignedDeviceCertificates =
            @"SELECT ""dc"".""device_id""
	                ,""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificates"" AS ""sc""
                ON ""dc"".""thumbprint"" = ""sc"".""thumbprint""
                LEFT JOIN ""SCEPCertificatesDevice"" AS ""scd""
                ON ""dc"".""device_id"" = ""scd"".""device_id""
                    AND ""dc"".""thumbprint"" = ""scd"".""cert_id""
                WHERE ""scd"".""device_id"" IS NULL";

        internal const string CountCertificates =
            @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates""";

        /// <summary>
        /// The IS NOT NULL test keeps only linked certificates, and expiry is checked against the
        /// database clock. Rows are counted per link, so a certificate linked to two devices adds
        /// 2.
        /// </summary>
        internal const string CountActiveCertificatesWithDevice =
            @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""scd"".""cert_id"" IS NOT NULL AND 
              ""sc"".""expiration_date"" > CURRENT_TIMESTAMP";

        internal const string
            SelectUnassignedDeviceCertificatesForDevices =
                @"SELECT ""dc"".""device_id""
	                ,""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificates"" AS ""sc""
                ON ""dc"".""thumbprint"" = ""sc"".""thumbprint""
                LEFT JOIN ""SCEPCertificatesDevice"" AS ""scd""
                ON ""dc"".""device_id"" = ""scd"".""device_id""
                    AND ""dc"".""thumbprint"" = ""scd"".""cert_id""
                WHERE ""dc"".""device_id"" IN (@deviceIds) 
                    AND ""scd"".""device_id"" IS NULL";

        /// <summary>
        /// Counts the unexpired certificates that some device reports but that are not yet linked
        /// to that device. For example, if thumbprint T is reported by devices 1 and 2 and only
        /// device 1 has a link, the subquery yields (2, T) and the count is 1. DISTINCT counts a
        /// thumbprint once even when it is missing for several devices.
        /// </summary>
        internal const string CountDistinctValidCertificatesNotLinked = @"SELECT COUNT(DISTINCT ""cd"".""thumbprint"") AS ""count""
                FROM (SELECT ""device_id"", ""s"".""thumbprint""
	                    FROM ""SCEPCertificates"" ""s"" 
	                        INNER JOIN ""DeviceCertificates"" ""dc""
		                    ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	                    WHERE ""s"".""expiration_date"" > @datetime_now_utc
	                    and not exists (select * 
		  			    from ""SCEPCertificatesDevice"" ""cd""
					        where ""cd"".""device_id"" = ""dc"".""device_id"" 
						    and ""cd"".""cert_id"" = ""dc"".""thumbprint"")) AS ""cd"" ";

        internal const string CountDistinctCertificatesForDevices =
            @"SELECT COUNT (DISTINCT ""cd"".""thumbprint"") AS ""count""
                FROM ( SELECT ""device_id"", ""s"".""thumbprint""
	                FROM ""SCEPCertificates"" ""s"" 
	                    INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	            WHERE ""device_id"" IN (@deviceIds)
	            and not exists (select * 
		  		from ""SCEPCertificatesDevice"" ""cd""
					    where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")) AS ""cd"" ";

        /// <summary>
        /// The LEFT JOIN filters nothing, and DISTINCT collapses the repeated rows it creates for
        /// linked certificates, so each unexpired certificate appears once.
        /// </summary>
        internal const string SelectDistinctCertificateSubjects =
            @"SELECT DISTINCT ""sc"".""content"",""sc"".""password_hash"",""sc"".""thumbprint"",""sc"".""subject"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""sc"".""expiration_date"" > @datetime_now_utc";

        internal const string SelectPollingJobs =
            @"SELECT ""spj"".""job_id"", ""spj"".""interval"" FROM ""ScepPollingJobs"" ""spj""";

        /// <summary>
        /// TruncatePollingJobs and DeletePollingJobs both empty the table, through different
        /// statements.
        /// </summary>
        internal const string
            TruncatePollingJobs = @"TRUNCATE TABLE ""ScepPollingJobs""";

        internal const string DeletePollingJobs = @"DELETE FROM ""ScepPollingJobs""";

        /// <summary>
        /// The INSERT has no column list, so the values must match the table's column order: job id
        /// first, then interval.
        /// </summary>
        internal const string InsertPollingJob =
            @"INSERT INTO ""ScepPollingJobs"" VALUES (@jobId, @interval)";

        /// <summary>
        /// Lists each device that has at least one certificate link, once per device.
        /// </summary>
        internal const string SelectDistinctDeviceIds = @"SELECT DISTINCT ""device_id""
                    FROM ""SCEPCertificatesDevice""";
    }
}
