/*
 * Supplies the Firebird dialect of the SCEP storage queries. These cover certificate rows in
 * SCEPCertificates keyed by thumbprint, device links in SCEPCertificatesDevice (device_id,
 * cert_id), slot assignments read from DeviceCertificates, and also challenge passwords, polling
 * jobs and configuration keys. Each member overrides a QueryProvider property and returns a fixed
 * verbatim SQL string; callers run it and bind the @-named parameters, so parameter names here
 * must match theirs. Identifiers are double-quoted so Firebird keeps their mixed case exactly. The
 * class holds no state and runs nothing itself.
 */
using VELRITIX.DataAccess.Data.Scep.Query;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Scep.Query
{
    /// <summary>
    /// All behaviour lives in the overridden string properties below; the interface marks this
    /// provider as the Firebird variant.
    /// </summary>
    class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Removes every certificate whose thumbprint appears as a cert_id in any device mapping;
        /// the mapping rows themselves are left in place.
        /// </summary>
        internal override string UnenrollAllCertificates => @"DELETE FROM ""SCEPCertificates"" 
                WHERE ""thumbprint"" IN (SELECT ""cert_id"" FROM ""SCEPCertificatesDevice"")";

        /// <summary>
        /// Drops all mapping rows for one device while leaving the certificate rows in
        /// SCEPCertificates.
        /// </summary>
        internal override string UnenrollCertificatesUsedOnDevice => @"DELETE FROM ""SCEPCertificatesDevice""
                WHERE ""device_id"" = @device_id";

        internal override string UpdateMapping => @"UPDATE ""SCEPCertificatesDevice""
                SET ""cert_id"" = @currentThumbprint
            WHERE ""device_id"" = @device_id and ""cert_id"" = @previousThumbprint";

        internal override string SelectCertificate => @"SELECT *
            FROM ""SCEPCertificates""
            WHERE ""thumbprint"" = @thumbprint";

        internal override string DeleteExpiredCertificatesUsedOnDevice => @"DELETE FROM ""SCEPCertificatesDevice"" ""o""
	           WHERE ""device_id"" = @device_id 
                AND EXISTS(
                        SELECT *      
                        FROM   ""SCEPCertificatesDevice"" 
                        INNER JOIN ""SCEPCertificates""
		                    ON ""cert_id"" = ""thumbprint""
	                        AND ""expiration_date"" < @datetime_now_utc
	                        AND ""cert_id"" = ""o"".""cert_id"")";

        internal override string DeleteExpiredCertificates => @"DELETE FROM ""SCEPCertificates""
	           WHERE ""thumbprint"" IN (
                        SELECT ""thumbprint"" FROM ""SCEPCertificates"" ""sc""
                        LEFT JOIN ""SCEPCertificatesDevice"" ""scd""
		                    ON ""sc"".""thumbprint"" = ""scd"".""cert_id""
	                        WHERE ""scd"".""cert_id"" IS NULL OR
                            ""sc"".""expiration_date"" < @datetime_now_utc)";

        internal override string InsertCertificate => @"INSERT INTO ""SCEPCertificates""(""thumbprint"", ""serial_number"", ""subject"", ""expiration_date"", ""content"", ""password_hash"")
                    VALUES(@thumbprint, @serial_number, @subject, @expiration_date, @content, @password_hash)";

        /// <summary>
        /// DISTINCT on thumbprint means a certificate linked to two devices counts once. For
        /// example, one valid cert on devices A and B plus one expired unmapped cert gives Active
        /// 1, Inactive 0, Expired 1, Total 2. Active and Inactive are split on whether the left
        /// join found a device.
        /// </summary>
        internal override string SelectCertificateCounters => @"  SELECT 
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NOT NULL THEN ""s"".""thumbprint"" END)) AS ""Active"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NULL THEN ""s"".""thumbprint"" END)) AS ""Inactive"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" <= @datetime_now_utc THEN ""s"".""thumbprint"" END)) AS ""Expired"",
                    COUNT(DISTINCT(""thumbprint"")) AS ""Total""
                FROM ""SCEPCertificates"" ""s""
	                LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
		                ON ""cert_id"" = ""thumbprint"";";

        /// <summary>
        /// Unlike the counters above, this counts joined rows rather than distinct thumbprints, and
        /// it compares against the database's CURRENT_TIMESTAMP instead of a passed-in time.
        /// </summary>
        internal override string SelectScepCountersForDevices => @"SELECT
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NOT NULL, 1, NULL)) AS ""Active"",
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NULL, 1, NULL)) AS ""Inactive"",
                COUNT(IIF(""expiration_date"" <= CURRENT_TIMESTAMP, 1, NULL)) AS ""Expired"",
                COUNT(*) AS ""Total""
            FROM ""SCEPCertificates""
            LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
		            ON ""cert_id"" = ""thumbprint""
            WHERE ""device_id"" IN (@deviceIds)";

        /// <summary>
        /// Counts mapping rows, so a device with three linked certificates adds three.
        /// </summary>
        internal override string ScepCertificatesNumberUsedOnDevices => @"SELECT COUNT(*)
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" IN (@deviceIds);";

        internal override string SelectDeviceEnrolledCertificates => @"SELECT ""device_id""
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

        /// <summary>
        /// Same projection as the previous query, narrowed to one thumbprint, so it yields only the
        /// rows for that device and certificate pair.
        /// </summary>
        internal override string SelectDeviceEnrolledCertificate => @"SELECT ""device_id""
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
        /// Creates a mapping for each DeviceCertificates slot whose thumbprint exists in
        /// SCEPCertificates. The NOT EXISTS in the join condition skips pairs that are already
        /// mapped, so running it again adds no duplicates. Expiry is not checked here.
        /// </summary>
        internal override string EnrollAllDevices => @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";

        internal override string EnrollDevices => @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
                and ""device_id"" IN (@deviceIds)
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";

        /// <summary>
        /// UNION removes duplicate device ids; the second branch adds every device that has any
        /// mapping, whatever its thumbprint.
        /// </summary>
        internal override string SelectEnrolledDevices => @" SELECT ""device_id""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
                    UNION
                SELECT ""device_id""
                FROM ""SCEPCertificatesDevice""";

        internal override string SelectEnrolledCertificates => @"   SELECT ""certificate_number""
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

        internal override string GetAllEnrolled => @"SELECT ""device_id""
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
        /// Adds one encrypted challenge password to a collection; a collection can hold many.
        /// </summary>
        internal override string InsertChallengePasswords => @"INSERT INTO ""SCEPChallengePasswords""(""collection_id"",""encr_password"")
                VALUES(@collection_id,@encr_password)";

        /// <summary>
        /// ROWS(1) limits the delete to a single row of the collection, and RETURNING hands its
        /// encrypted password back from the same statement, so reading and consuming happen
        /// together. No ORDER BY picks which row is taken. An empty collection deletes nothing and
        /// returns no value.
        /// </summary>
        internal override string PopSingleChallEncrPass => @"DELETE FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id 
            ROWS(1)
          RETURNING ""encr_password""";

        /// <summary>
        /// Reads a collection's passwords without consuming them, unlike PopSingleChallEncrPass.
        /// </summary>
        internal override string SelectChallPassCollection => @"SELECT ""encr_password"" FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id";

        /// <summary>
        /// Every join is LEFT, so a device lacking base info, a matching network interface or
        /// network rows still yields a row with NULLs in the absent columns. The interface join
        /// also requires the interface address to equal the device's own ip_address.
        /// </summary>
        internal override string SelectDeviceCsrInfo => @"SELECT ""host_name""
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
        /// DISTINCT makes a device with several certificates count once.
        /// </summary>
        internal override string SelectEnrolledDevicesCount => @"SELECT COUNT(DISTINCT ""device_id"") as ""count""
                FROM ""SCEPCertificatesDevice""";

        internal override string CleanScepConfiguration => @"DELETE FROM ""Configuration"" 
                WHERE ""key"" IN (@scepKeys)";

        /// <summary>
        /// A slot counts as enrolled only when a mapping matches both the device and that slot's
        /// thumbprint.
        /// </summary>
        internal override string SelectEnrolledSlots => @"SELECT ""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificatesDevice"" AS ""scd""
                    ON ""dc"".""thumbprint"" = ""scd"".""cert_id""
	                AND ""dc"".""device_id"" = ""scd"".""device_id""
                WHERE ""dc"".""device_id"" = @device_id";

        /// <summary>
        /// The LEFT JOIN with IS NULL keeps slots that hold a stored SCEP certificate but have no
        /// mapping yet for that device and thumbprint. These are the pairs EnrollAllDevices would
        /// insert.
        /// </summary>
        internal override string SelectSlotsToBeEnrolled => @"SELECT ""dc"".""device_id""
	                ,""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificates"" AS ""sc""
                ON ""dc"".""thumbprint"" = ""sc"".""thumbprint""
                LEFT JOIN ""SCEPCertificatesDevice"" AS ""scd""
                ON ""dc"".""device_id"" = ""scd"".""device_id""
                    AND ""dc"".""thumbprint"" = ""scd"".""cert_id""
                WHERE ""scd"".""device_id"" IS NULL";

        /// <summary>
        /// Counts every stored certificate, mapped or not.
        /// </summary>
        internal override string GetTotalAmountOfCertificates => @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates""";

        /// <summary>
        /// Filtering on scd.cert_id IS NOT NULL makes the LEFT JOIN act as an inner join. The rows
        /// are not deduplicated, so a certificate mapped to several devices is counted once per
        /// mapping.
        /// </summary>
        internal override string GetTotalAmountOfActiveCertificates => @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""scd"".""cert_id"" IS NOT NULL AND 
              ""sc"".""expiration_date"" > CURRENT_TIMESTAMP";

        internal override string SelectDevicesSlotsToBeEnrolled => @"SELECT ""dc"".""device_id""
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
        /// Counts distinct thumbprints among unexpired certificates that some device slot holds
        /// without a mapping, so a certificate pending on five devices counts once.
        /// </summary>
        internal override string GetAmountOfCertificatesForEnroll => @"SELECT COUNT(DISTINCT ""cd"".""thumbprint"") AS ""count""
                FROM (SELECT ""device_id"", ""s"".""thumbprint""
	                    FROM ""SCEPCertificates"" ""s"" 
	                        INNER JOIN ""DeviceCertificates"" ""dc""
		                    ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	                    WHERE ""s"".""expiration_date"" > @datetime_now_utc
	                    and not exists (select * 
						    from ""SCEPCertificatesDevice"" ""cd""
					        where ""cd"".""device_id"" = ""dc"".""device_id"" 
						    and ""cd"".""cert_id"" = ""dc"".""thumbprint"")) AS ""cd"" ";

        internal override string GetAmountOfCertificatesForEnrollOnDevices => @"SELECT COUNT (DISTINCT ""cd"".""thumbprint"") AS ""count""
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
        /// The expiry test sits in the LEFT JOIN's ON clause, so it only decides which mapping rows
        /// join. Each stored certificate is still returned, and DISTINCT folds the copies that
        /// several mappings would produce.
        /// </summary>
        internal override string GetCertificatesToExport => @"SELECT DISTINCT ""sc"".""content"",""sc"".""password_hash"",""sc"".""thumbprint"",""sc"".""subject"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              AND ""sc"".""expiration_date"" > @datetime_now_utc";

        /// <summary>
        /// Returns each stored polling job with its interval.
        /// </summary>
        internal override string GetJobIds => @"SELECT ""spj"".""job_id"", ""spj"".""interval"" FROM ""ScepPollingJobs"" ""spj""";

        /// <summary>
        /// Removes every polling job row.
        /// </summary>
        internal override string ClearPollingJobs => @"DELETE FROM ""ScepPollingJobs""";

        /// <summary>
        /// The insert fills columns by position, so the table's column order must be job id then
        /// interval.
        /// </summary>
        internal override string InsertNewJobIds => @"INSERT INTO ""ScepPollingJobs"" VALUES (@jobId, @interval)";

        /// <summary>
        /// Lists each device with at least one mapping once.
        /// </summary>
        internal override string GetSCEPEnrolledDevices => @"SELECT DISTINCT ""device_id""
                    FROM ""SCEPCertificatesDevice""";
    }
}
