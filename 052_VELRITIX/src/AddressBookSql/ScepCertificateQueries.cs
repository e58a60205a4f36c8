/*
 * Builds the Firebird SQL text for storing SCEP certificates. "SCEPCertificates" holds each
 * certificate keyed by thumbprint, and "SCEPCertificatesDevice" links a certificate to a device.
 * Further queries cover challenge passwords, polling jobs and SCEP configuration keys. Each
 * override returns a fixed raw string with no interpolation holes, so values arrive only through
 * named parameters such as @device_id that the caller binds. Several queries compare
 * "DeviceCertificates" with the link table to find, count or insert missing links. The delete
 * queries take the current time as @datetime_now_utc, while some count queries use the server's
 * CURRENT_TIMESTAMP.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql;

/// <summary>
/// Provider for working with Firebird database engine SCEP Controller.
/// </summary>
internal class ScepCertificateQueries : AccountQueries.ScepQueryProviderBase, IFirebirdQueryProviderType
{
    /// <summary>
    /// Deletes every certificate whose thumbprint appears as cert_id in any link row, but leaves
    /// the link rows in place. For example, if certificate A is linked to device 5 and certificate
    /// B has no link, A is removed and B is kept.
    /// </summary>
    internal override string DeleteAssignedCertificates() =>
        $"""
            DELETE FROM "SCEPCertificates" 
                            WHERE "thumbprint" IN (SELECT "cert_id" FROM "SCEPCertificatesDevice")
            """;

    /// <summary>
    /// Removes all links for one device without deleting any certificate. A certificate left with
    /// no link can later be removed by DeleteUnassignedOrExpiredCertificates.
    /// </summary>
    internal override string DeleteDeviceAssignments() =>
        $"""
            DELETE FROM "SCEPCertificatesDevice"
                            WHERE "device_id" = @device_id
            """;

    internal override string UpdateDeviceCertificateAssignment() =>
        $"""
            UPDATE "SCEPCertificatesDevice"
                            SET "cert_id" = @currentThumbprint
                        WHERE "device_id" = @device_id and "cert_id" = @previousThumbprint
            """;

    /// <summary>
    /// Returns every column of the certificate, including content and password_hash. It matches on
    /// thumbprint, the key that every other query joins on.
    /// </summary>
    internal override string SelectCertificateByThumbprint() =>
        $"""
            SELECT *
                        FROM "SCEPCertificates"
                        WHERE "thumbprint" = @thumbprint
            """;

    internal override string DeleteExpiredDeviceAssignments() =>
        $"""
            DELETE FROM "SCEPCertificatesDevice"
            	           WHERE "device_id" = @device_id 
                            AND EXISTS(
                                    SELECT *      
                                    FROM   "SCEPCertificates"
                                    WHERE "thumbprint" = "SCEPCertificatesDevice"."cert_id"
            	                        AND "expiration_date" < @datetime_now_utc)
            """;

    /// <summary>
    /// The LEFT JOIN gives a null "scd"."cert_id" for a certificate with no link, so the subquery
    /// selects certificates that are unlinked or expired. An expired certificate is deleted even
    /// when it is linked, and this statement does not touch its link rows.
    /// </summary>
    internal override string DeleteUnassignedOrExpiredCertificates() =>
        $"""
            DELETE FROM "SCEPCertificates"
            	           WHERE "thumbprint" IN (
                                    SELECT "thumbprint" FROM "SCEPCertificates" "sc"
                                    LEFT JOIN "SCEPCertificatesDevice" "scd"
            		                    ON "sc"."thumbprint" = "scd"."cert_id"
            	                        WHERE "scd"."cert_id" IS NULL OR
                                        "sc"."expiration_date" < @datetime_now_utc)
            """;

    /// <summary>
    /// Adds one certificate row with explicit columns. This text does not check whether the
    /// thumbprint is already present.
    /// </summary>
    internal override string InsertCertificate() =>
        $"""
            INSERT INTO "SCEPCertificates"("thumbprint", "serial_number", "subject", "expiration_date", "content", "password_hash")
                                VALUES(@thumbprint, @serial_number, @subject, @expiration_date, @content, @password_hash)
            """;

    internal override string CountCertificateStatuses() =>
        $"""
              SELECT 
                                COUNT(DISTINCT(CASE WHEN "expiration_date" > @datetime_now_utc AND "sd"."device_id" IS NOT NULL THEN "s"."thumbprint" END)) AS "Active",
                                COUNT(DISTINCT(CASE WHEN "expiration_date" > @datetime_now_utc AND "sd"."device_id" IS NULL THEN "s"."thumbprint" END)) AS "Inactive",
                                COUNT(DISTINCT(CASE WHEN "expiration_date" <= @datetime_now_utc THEN "s"."thumbprint" END)) AS "Expired",
                                COUNT(DISTINCT("thumbprint")) AS "Total"
                            FROM "SCEPCertificates" "s"
            	                LEFT JOIN "SCEPCertificatesDevice" "sd"
            		                ON "cert_id" = "thumbprint";
            """;

    /// <summary>
    /// Counts joined rows rather than distinct certificates, so a certificate linked to two listed
    /// devices adds 2. Time comes from the server's CURRENT_TIMESTAMP, not from a parameter.
    /// </summary>
    internal override string CountCertificateStatusesForDevices() =>
        $"""
            SELECT
                            COUNT(IIF("expiration_date" > CURRENT_TIMESTAMP AND "device_id" IS NOT NULL, 1, NULL)) AS "Active",
                            COUNT(IIF("expiration_date" > CURRENT_TIMESTAMP AND "device_id" IS NULL, 1, NULL)) AS "Inactive",
                            COUNT(IIF("expiration_date" <= CURRENT_TIMESTAMP, 1, NULL)) AS "Expired",
                            COUNT(*) AS "Total"
                        FROM "SCEPCertificates"
                        LEFT JOIN "SCEPCertificatesDevice" "sd"
            		            ON "cert_id" = "thumbprint"
                        WHERE "device_id" IN (@deviceIds)
            """;

    /// <summary>
    /// Counts link rows for the listed devices, one per device and certificate pair.
    /// </summary>
    internal override string CountDeviceAssignmentsForDevices() =>
        $"""
            SELECT COUNT(*)
                          FROM "SCEPCertificatesDevice"
                          WHERE "device_id" IN (@deviceIds);
            """;

    /// <summary>
    /// The INNER JOIN returns only certificates linked to this device, one row per link.
    /// </summary>
    internal override string SelectDeviceCertificates() =>
        $"""
            SELECT "device_id"
            		,"subject"
            		,"serial_number"
            		,"content"
            		,"expiration_date"
            		,"password_hash"
            		,"thumbprint"
            	        FROM "SCEPCertificates" "s"
            	            INNER JOIN "SCEPCertificatesDevice" "cd"
            		            ON "cert_id" = "thumbprint" 
            	        WHERE "device_id" = @device_id
            """;

    /// <summary>
    /// Returns nothing when the device has no link to this thumbprint, even if the certificate
    /// itself is stored.
    /// </summary>
    internal override string SelectDeviceCertificateByThumbprint() =>
        $"""
            SELECT "device_id"
            		,"subject"
            		,"serial_number"
            		,"content"
            		,"expiration_date"
            		,"password_hash"
            		,"thumbprint"
            	        FROM "SCEPCertificates" "s"
            	            INNER JOIN "SCEPCertificatesDevice" "cd"
            		            ON "cert_id" = "thumbprint" 
            	        WHERE "device_id" = @device_id
            			    AND "thumbprint" = @thumbprint
            """;

    /// <summary>
    /// Inserts a link for every reported device certificate that is also a stored SCEP certificate
    /// and is not yet linked. The NOT EXISTS in the join condition stops a second run from adding
    /// duplicates. The insert has no column list, so the link table's columns must be in device_id,
    /// cert_id order.
    /// </summary>
    internal override string InsertMissingDeviceAssignments() =>
        $"""
            INSERT INTO "SCEPCertificatesDevice"
            	            SELECT "device_id", "s"."thumbprint"
            	            FROM "SCEPCertificates" "s" 
            	                INNER JOIN "DeviceCertificates" "dc"
            		                ON "s"."thumbprint" = "dc"."thumbprint"
            	            and not exists (select * 
            						from "SCEPCertificatesDevice" "cd"
            					where "cd"."device_id" = "dc"."device_id" 
            						and "cd"."cert_id" = "dc"."thumbprint")
            """;

    internal override string InsertMissingDeviceAssignmentsForDevices() =>
        $"""
            INSERT INTO "SCEPCertificatesDevice"
            	            SELECT "device_id", "s"."thumbprint"
            	            FROM "SCEPCertificates" "s" 
            	                INNER JOIN "DeviceCertificates" "dc"
            		                ON "s"."thumbprint" = "dc"."thumbprint"
                            and "device_id" IN (@deviceIds)
            	            and not exists (select * 
            						from "SCEPCertificatesDevice" "cd"
            					where "cd"."device_id" = "dc"."device_id" 
            						and "cd"."cert_id" = "dc"."thumbprint")
            """;

    /// <summary>
    /// UNION merges the device ids from both branches and removes duplicates.
    /// </summary>
    internal override string SelectDeviceIdsForThumbprint() =>
        $"""
             SELECT "device_id"
                            FROM "DeviceCertificates"
                            WHERE "thumbprint" = @thumbprint
                                UNION
                            SELECT "device_id"
                            FROM "SCEPCertificatesDevice"
            """;

    /// <summary>
    /// The first branch reads content from "DeviceCertificates" and puts null in password_hash, so
    /// both branches have the same column count and names for UNION. UNION drops only rows that are
    /// identical. A certificate can therefore appear twice, once with a null hash and once with the
    /// stored content and hash.
    /// </summary>
    internal override string SelectDeviceCertificateDetails() =>
        $"""
               SELECT "certificate_number"
            		            ,"assigned_protocols"
            		            ,"thumbprint"
            		            ,"content"
                                ,null AS "password_hash"
                            FROM "DeviceCertificates"
                            WHERE "thumbprint" = @thumbprint
                                AND "device_id" = @device_id
                          UNION
                          SELECT "dc"."certificate_number"
            		            ,"dc"."assigned_protocols"
            		            ,"dc"."thumbprint"
            		            ,"s"."content"
                                ,"s"."password_hash"
            				  FROM "DeviceCertificates" AS "dc"
            					INNER JOIN "SCEPCertificatesDevice" AS "cd"
            						ON "dc"."thumbprint" = "cd"."cert_id"
            						AND "dc"."device_id" = "cd"."device_id"
            					INNER JOIN "SCEPCertificates" AS "s"
            						ON "s"."thumbprint" = "cd"."cert_id"
                           WHERE "dc"."device_id" = @device_id
            """;

    /// <summary>
    /// The second branch yields pairs that a device reports and that are also linked to a stored
    /// SCEP certificate for that same device. UNION removes duplicate pairs.
    /// </summary>
    internal override string SelectDeviceThumbprintPairs() =>
        $"""
            SELECT "device_id"
            		            ,"thumbprint"
                            FROM "DeviceCertificates"
                            WHERE "thumbprint" = @thumbprint
                          UNION
                          SELECT "dc"."device_id"
            		            ,"dc"."thumbprint"
            		        FROM "DeviceCertificates" AS "dc"
            				INNER JOIN "SCEPCertificatesDevice" AS "cd"
            				    ON "dc"."thumbprint" = "cd"."cert_id"
            				    AND "dc"."device_id" = "cd"."device_id"
            			    INNER JOIN "SCEPCertificates" AS "s"
            				    ON "s"."thumbprint" = "cd"."cert_id"
            """;

    /// <summary>
    /// Stores one encrypted challenge password under a collection id. A collection can hold several
    /// rows, and DequeueChallengePassword consumes them one at a time.
    /// </summary>
    internal override string InsertChallengePassword() =>
        $"""
            INSERT INTO "SCEPChallengePasswords"("collection_id","encr_password")
                            VALUES(@collection_id,@encr_password)
            """;

    /// <summary>
    /// ROWS(1) limits the delete to a single matching row, and RETURNING hands back its
    /// encr_password in the same statement. There is no ORDER BY, so the query does not fix which
    /// row is taken. An empty collection returns no row.
    /// </summary>
    internal override string DequeueChallengePassword() =>
        $"""
            DELETE FROM "SCEPChallengePasswords"
                      WHERE "collection_id"=@collection_id 
                        ROWS(1)
                      RETURNING "encr_password"
            """;

    /// <summary>
    /// Reads every password for the collection without removing any, unlike
    /// DequeueChallengePassword.
    /// </summary>
    internal override string SelectChallengePassword() =>
        $"""
            SELECT "encr_password" FROM "SCEPChallengePasswords"
                      WHERE "collection_id"=@collection_id
            """;

    /// <summary>
    /// The LEFT JOINs keep the device row even when the info tables have no rows for it, and those
    /// columns come back null. Only the interface whose address equals the device's own ip_address
    /// is joined. Several "DeviceNetwork" rows for one device would repeat the result.
    /// </summary>
    internal override string SelectDeviceNetworkInfo() =>
        $"""
            SELECT "host_name"
                                ,"dni"."ip_address"
                                ,"ipv4_domain_name"
                                ,"ipv6_domain_name"
                                ,"mac_address"
                        FROM "Device" "d" 		
                        	LEFT JOIN "DeviceBaseInfo" "dbi" ON "dbi"."device_id" = "d"."device_id" 
                          LEFT JOIN "DeviceNetworkInterfaces" AS "dni" ON "d"."device_id" = "dni"."device_id" AND "d"."ip_address" = "dni"."ip_address"
            	            LEFT JOIN "DeviceNetwork" "dn" ON "dn"."device_id" = "d"."device_id"
                        WHERE "d"."device_id" = @device_id
            """;

    /// <summary>
    /// Counts devices with at least one link. A device with several certificates counts once.
    /// </summary>
    internal override string CountAssignedDevices() =>
        $"""
            SELECT COUNT(DISTINCT "device_id") as "count"
                            FROM "SCEPCertificatesDevice"
            """;

    internal override string DeleteScepConfiguration() =>
        $"""
            DELETE FROM "Configuration" 
                            WHERE "key" IN (@scepKeys)
            """;

    /// <summary>
    /// Returns the certificate numbers of the certificates this device reports that are also linked
    /// to this same device.
    /// </summary>
    internal override string SelectDeviceCertificateNumbers() =>
        $"""
            SELECT "dc"."certificate_number"
                            FROM "DeviceCertificates" AS "dc"
                            INNER JOIN "SCEPCertificatesDevice" AS "scd"
                                ON "dc"."thumbprint" = "scd"."cert_id"
            	                AND "dc"."device_id" = "scd"."device_id"
                            WHERE "dc"."device_id" = @device_id
            """;

    /// <summary>
    /// The LEFT JOIN with IS NULL keeps reported SCEP certificates that have no link for the same
    /// device and thumbprint. These are the pairs that InsertMissingDeviceAssignments would add.
    /// </summary>
    internal override string SelectUnmatchedDeviceCertificates() =>
        $"""
            SELECT "dc"."device_id"
            	                ,"dc"."certificate_number"
                            FROM "DeviceCertificates" AS "dc"
                            INNER JOIN "SCEPCertificates" AS "sc"
                            ON "dc"."thumbprint" = "sc"."thumbprint"
                            LEFT JOIN "SCEPCertificatesDevice" AS "scd"
                            ON "dc"."device_id" = "scd"."device_id"
                                AND "dc"."thumbprint" = "scd"."cert_id"
                            WHERE "scd"."device_id" IS NULL
            """;

    /// <summary>
    /// Counts all stored certificates, whether linked or expired.
    /// </summary>
    internal override string CountCertificates() =>
        $"""
            SELECT COUNT(*) AS "count" FROM "SCEPCertificates"
            """;

    /// <summary>
    /// The IS NOT NULL test makes the LEFT JOIN act like an inner join. Rows are counted per link,
    /// so a valid certificate linked to two devices adds 2. Time comes from CURRENT_TIMESTAMP.
    /// </summary>
    internal override string CountAssignedActiveCertificates() =>
        $"""
            SELECT COUNT(*) AS "count" FROM "SCEPCertificates" "sc"
                          LEFT JOIN "SCEPCertificatesDevice" "scd" ON 
                          "sc"."thumbprint" = "scd"."cert_id"
                          WHERE "scd"."cert_id" IS NOT NULL AND 
                          "sc"."expiration_date" > CURRENT_TIMESTAMP
            """;

    internal override string SelectUnassignedDeviceCertificatesForDevices() =>
        $"""
            SELECT "dc"."device_id"
            	                ,"dc"."certificate_number"
                            FROM "DeviceCertificates" AS "dc"
                            INNER JOIN "SCEPCertificates" AS "sc"
                            ON "dc"."thumbprint" = "sc"."thumbprint"
                            LEFT JOIN "SCEPCertificatesDevice" AS "scd"
                            ON "dc"."device_id" = "scd"."device_id"
                                AND "dc"."thumbprint" = "scd"."cert_id"
                            WHERE "dc"."device_id" IN (@deviceIds) 
                                AND "scd"."device_id" IS NULL
            """;

    /// <summary>
    /// Counts distinct unexpired thumbprints that some device reports but has no link for. Example:
    /// thumbprint T is reported by two unlinked devices, so the derived table has two rows and the
    /// count is 1. The alias "cd" names both the derived table and the inner link table. Each alias
    /// applies only within its own scope.
    /// </summary>
    internal override string CountUnassignedValidCertificates() =>
        $"""
            SELECT COUNT(DISTINCT "cd"."thumbprint") AS "count"
                            FROM (SELECT "device_id", "s"."thumbprint"
            	                    FROM "SCEPCertificates" "s" 
            	                        INNER JOIN "DeviceCertificates" "dc"
            		                    ON "s"."thumbprint" = "dc"."thumbprint"
            	                    WHERE "s"."expiration_date" > @datetime_now_utc
            	                    and not exists (select * 
            						    from "SCEPCertificatesDevice" "cd"
            					        where "cd"."device_id" = "dc"."device_id" 
            						    and "cd"."cert_id" = "dc"."thumbprint")) AS "cd" 
            """;

    internal override string CountUnassignedCertificatesForDevices() =>
        $"""
            SELECT COUNT (DISTINCT "cd"."thumbprint") AS "count"
                            FROM ( SELECT "device_id", "s"."thumbprint"
            	                FROM "SCEPCertificates" "s" 
            	                    INNER JOIN "DeviceCertificates" "dc"
            		                ON "s"."thumbprint" = "dc"."thumbprint"
            	            WHERE "device_id" IN (@deviceIds)
            	            and not exists (select * 
            						from "SCEPCertificatesDevice" "cd"
            					    where "cd"."device_id" = "dc"."device_id" 
            						and "cd"."cert_id" = "dc"."thumbprint")) AS "cd" 
            """;

    /// <summary>
    /// Returns every stored certificate that has not expired, assigned or not; DISTINCT folds rows
    /// repeated by multiple assignments.
    /// </summary>
    internal override string SelectDistinctValidCertificates() =>
        $"""
            SELECT DISTINCT "sc"."content","sc"."password_hash","sc"."thumbprint","sc"."subject" FROM "SCEPCertificates" "sc"
                          LEFT JOIN "SCEPCertificatesDevice" "scd" ON 
                          "sc"."thumbprint" = "scd"."cert_id"
                          WHERE "sc"."expiration_date" > @datetime_now_utc
            """;

    /// <summary>
    /// Reads every stored polling job with its interval.
    /// </summary>
    internal override string SelectPollingJobs() =>
        $"""
            SELECT "spj"."job_id", "spj"."interval" FROM "ScepPollingJobs" "spj"
            """;

    /// <summary>
    /// There is no WHERE clause, so every polling job is deleted.
    /// </summary>
    internal override string ClearPollingJobs() =>
        $"""
            DELETE FROM "ScepPollingJobs"
            """;

    /// <summary>
    /// The insert has no column list, so the values go in the table's column order, job id then
    /// interval.
    /// </summary>
    internal override string InsertPollingJob() =>
        $"""
            INSERT INTO "ScepPollingJobs" VALUES (@jobId, @interval)
            """;

    /// <summary>
    /// Returns each device with at least one link once. This is the same set that
    /// CountAssignedDevices counts.
    /// </summary>
    internal override string SelectAssignedDeviceIds() =>
        $"""
            SELECT DISTINCT "device_id"
                                FROM "SCEPCertificatesDevice"
            """;
}
