/*
 * Supplies the SQL Server text for each SCEP query declared by ScepQueryProviderBase. The data
 * covers certificates in SCEPCertificates and device-to-certificate links in
 * SCEPCertificatesDevice, whose cert_id holds a certificate thumbprint. It also covers
 * certificates reported per device in DeviceCertificates, challenge passwords, configuration keys
 * and polling jobs. Each method returns a fixed string and keeps no state. Callers bind the @
 * placeholders with arrays from ScepParameterBuilder. Identifiers are double-quoted, which SQL
 * Server reads as names only with QUOTED_IDENTIFIER on; DequeueChallengePassword uses brackets
 * instead. Time comparisons take @datetime_now_utc, except in two queries that use the server's
 * CURRENT_TIMESTAMP.
 */
using AccountQueries;
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql
{
    internal class MsSqlScepQueryProvider : ScepQueryProviderBase, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Removes every certificate that any assignment row points to. It takes no parameters, and
        /// the assignment rows themselves are left in place.
        /// </summary>
        internal override string DeleteAssignedCertificates()
        {
            return @"DELETE FROM ""SCEPCertificates"" 
                WHERE ""thumbprint"" IN (SELECT ""cert_id"" FROM ""SCEPCertificatesDevice"")";
        }
        internal override string DeleteDeviceAssignments()
        {
            return @"DELETE FROM ""SCEPCertificatesDevice""
                WHERE ""device_id"" = @device_id";
        }
        /// <summary>
        /// Repoints one device's link from the previous thumbprint to the current one. If that
        /// exact device and thumbprint pair does not exist, no row matches and nothing changes.
        /// </summary>
        internal override string UpdateDeviceCertificateAssignment()
        {
            return @"UPDATE ""SCEPCertificatesDevice""
                SET ""cert_id"" = @currentThumbprint
            WHERE ""device_id"" = @device_id and ""cert_id"" = @previousThumbprint";
        }
        internal override string SelectCertificateByThumbprint()
        {
            return @"SELECT *
            FROM ""SCEPCertificates""
            WHERE ""thumbprint"" = @thumbprint";
        }
        /// <summary>
        /// For one device, drops links whose certificate expired before the passed time. A link
        /// whose cert_id has no certificate row is kept, because EXISTS finds nothing.
        /// </summary>
        internal override string DeleteExpiredDeviceAssignments()
        {
            return @"DELETE FROM ""SCEPCertificatesDevice""
	           WHERE ""device_id"" = @device_id 
                AND EXISTS(
                        SELECT *      
                        FROM   ""SCEPCertificates""
                        WHERE  ""thumbprint"" = ""SCEPCertificatesDevice"".""cert_id""
	                        AND ""expiration_date"" < @datetime_now_utc)";
        }
        /// <summary>
        /// The LEFT JOIN leaves scd.cert_id null for certificates nobody links to. A certificate
        /// goes if it is unlinked or expired. Example: A is linked and expired, so it is deleted. B
        /// is unlinked and valid, so it is deleted. C is linked and valid, so it stays.
        /// </summary>
        internal override string DeleteUnassignedOrExpiredCertificates()
        {
            return @"DELETE FROM ""SCEPCertificates""
	           WHERE ""thumbprint"" IN (
                        SELECT ""thumbprint"" FROM ""SCEPCertificates"" ""sc""
                        LEFT JOIN ""SCEPCertificatesDevice"" ""scd""
		                    ON ""sc"".""thumbprint"" = ""scd"".""cert_id""
	                        WHERE ""scd"".""cert_id"" IS NULL OR
                            ""sc"".""expiration_date"" < @datetime_now_utc)";
        }
        /// <summary>
        /// Column order and placeholder names match CreateCertificateParams one for one.
        /// </summary>
        internal override string InsertCertificate()
        {
            return @"INSERT INTO ""SCEPCertificates""(""thumbprint"", ""serial_number"", ""subject"", ""expiration_date"", ""content"", ""password_hash"")
                    VALUES(@thumbprint, @serial_number, @subject, @expiration_date, @content, @password_hash)";
        }
        internal override string CountCertificateStatuses()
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
        /// <summary>
        /// Compares against the server clock CURRENT_TIMESTAMP, so no time parameter is bound.
        /// COUNT counts joined rows, so a certificate linked to two listed devices adds 2 to Total.
        /// </summary>
        internal override string CountCertificateStatusesForDevices()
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
        internal override string CountDeviceAssignmentsForDevices()
        {
            return @"SELECT COUNT(*)
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" IN (@deviceIds);";
        }
        /// <summary>
        /// The INNER JOIN returns only certificates linked to the device, one row per link.
        /// </summary>
        internal override string SelectDeviceCertificates()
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
        internal override string SelectDeviceCertificateByThumbprint()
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
        /// <summary>
        /// Links a device to a SCEP certificate when DeviceCertificates reports that thumbprint for
        /// the device and no link exists yet. The INSERT has no column list, so it relies on the
        /// table's column order. Example: device D reports T, T is in SCEPCertificates and (D, T)
        /// is missing, so one row is added. Running it again adds nothing.
        /// </summary>
        internal override string InsertMissingDeviceAssignments()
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
        internal override string InsertMissingDeviceAssignmentsForDevices()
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
        /// <summary>
        /// UNION merges device ids from DeviceCertificates that carry the thumbprint with the
        /// device ids in SCEPCertificatesDevice, dropping duplicates.
        /// </summary>
        internal override string SelectDeviceIdsForThumbprint()
        {
            return @" SELECT ""device_id""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
                    UNION
                SELECT ""device_id""
                FROM ""SCEPCertificatesDevice""";
        }
        /// <summary>
        /// UNION removes duplicates only when whole rows are equal, and the first branch always
        /// yields a null password_hash. Example: device D has a linked certificate T. The first
        /// branch returns T with DeviceCertificates content and null, and the second returns T with
        /// the stored content and hash, so T appears twice.
        /// </summary>
        internal override string SelectDeviceCertificateDetails()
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
        internal override string SelectDeviceThumbprintPairs()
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
        internal override string InsertChallengePassword()
        {
            return @"INSERT INTO ""SCEPChallengePasswords""(""collection_id"",""encr_password"")
                VALUES(@collection_id,@encr_password)";
        }
        internal override string DequeueChallengePassword()
        {
            return @"DECLARE @table TABLE([encr_password] VARCHAR(128)) 
DELETE TOP(1) FROM[ndmdb].[dbo].[SCEPChallengePasswords]
        OUTPUT DELETED.[encr_password]
        INTO @table
        WHERE[collection_id]= @collection_id

SELECT @encr_password = [encr_password] FROM @table";
        }
        /// <summary>
        /// Reads passwords without removing them and returns one row for each stored password of
        /// the collection.
        /// </summary>
        internal override string SelectChallengePassword()
        {
            return @"SELECT ""encr_password"" FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id";
        }
        /// <summary>
        /// The LEFT JOINs keep the device row even when it has no network data. The interface join
        /// picks the interface whose ip_address equals the device's own ip_address. A device may
        /// return several rows if the joined tables hold several matching rows.
        /// </summary>
        internal override string SelectDeviceNetworkInfo()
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
        /// <summary>
        /// Counts distinct devices that have at least one link, so a device with three links counts
        /// once.
        /// </summary>
        internal override string CountAssignedDevices()
        {
            return @"SELECT COUNT(DISTINCT ""device_id"") as ""count""
                FROM ""SCEPCertificatesDevice""";
        }
        internal override string DeleteScepConfiguration()
        {
            return @"DELETE FROM ""Configuration"" 
                WHERE ""key"" IN (@scepKeys)";
        }
        /// <summary>
        /// Returns certificate numbers only for certificates whose link exists for this same
        /// device.
        /// </summary>
        internal override string SelectDeviceCertificateNumbers()
        {
            return @"SELECT ""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificatesDevice"" AS ""scd""
                    ON ""dc"".""thumbprint"" = ""scd"".""cert_id""
	                AND ""dc"".""device_id"" = ""scd"".""device_id""
                WHERE ""dc"".""device_id"" = @device_id";
        }
        /// <summary>
        /// Finds reported certificates that are SCEP certificates but have no link for that device
        /// and thumbprint pair. These are the rows InsertMissingDeviceAssignments would add.
        /// </summary>
        internal override string SelectUnmatchedDeviceCertificates()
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
        /// <summary>
        /// Counts every stored certificate, expired and unlinked ones included.
        /// </summary>
        internal override string CountCertificates()
        {
            return @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates""";
        }
        /// <summary>
        /// The IS NOT NULL test makes the LEFT JOIN act as an inner join. COUNT(*) then counts
        /// links, so a valid certificate on two devices counts twice.
        /// </summary>
        internal override string CountAssignedActiveCertificates()
        {
            return @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""scd"".""cert_id"" IS NOT NULL AND 
              ""sc"".""expiration_date"" > CURRENT_TIMESTAMP";
        }
        internal override string SelectUnassignedDeviceCertificatesForDevices()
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
        /// <summary>
        /// Counts distinct thumbprints among pending device links whose certificate has not
        /// expired. Example: T is reported by D1 and D2 and neither is linked, so the count is 1.
        /// </summary>
        internal override string CountUnassignedValidCertificates()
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
        /// <summary>
        /// Like CountUnassignedValidCertificates, but limited to the listed devices and with no
        /// expiry filter.
        /// </summary>
        internal override string CountUnassignedCertificatesForDevices()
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
        /// <summary>
        /// DISTINCT over the four columns collapses the repeats the join makes for certificates
        /// with several links. Any unexpired certificate is returned whether it is linked or not.
        /// </summary>
        internal override string SelectDistinctValidCertificates()
        {
            return @"SELECT DISTINCT ""sc"".""content"",""sc"".""password_hash"",""sc"".""thumbprint"",""sc"".""subject"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""sc"".""expiration_date"" > @datetime_now_utc";
        }
        internal override string SelectPollingJobs()
        {
            return @"SELECT ""spj"".""job_id"", ""spj"".""interval"" FROM ""ScepPollingJobs"" ""spj""";
        }
        internal override string ClearPollingJobs()
        {
            // Removes every polling job row in one statement.
            return @"TRUNCATE TABLE ""ScepPollingJobs""";
        }
        internal override string InsertPollingJob()
        {
            // The INSERT has no column list, so the values go in by table column order;
            // SelectPollingJobs reads those columns as job_id, interval.
            return @"INSERT INTO ""ScepPollingJobs"" VALUES (@jobId, @interval)";
        }
        internal override string SelectAssignedDeviceIds()
        {
            // Returns the same device set that CountAssignedDevices counts.
            return @"SELECT DISTINCT ""device_id""
                    FROM ""SCEPCertificatesDevice""";
        }
    }
}
