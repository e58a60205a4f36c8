/*
 * Holds paired SQL texts for the certificate data: a SQL Server form with bracketed identifiers,
 * whose names end in MsSql, and a Firebird form with double-quoted identifiers, whose names end in
 * Firebird. Each pair does the same job with the same parameter names, so one parameter array from
 * CertificateDbParamsHelper fits either form.
 */
namespace VELRITIX.DataAccess.Data.Certificate
{
    internal sealed class Queries
    {
        /// <summary>
        /// Returns the stored content of a single certificate, chosen by device and certificate
        /// number.
        /// </summary>
        internal const string SelectCertificateContentMsSql = @"SELECT [content]
            FROM [DeviceCertificates]
            WHERE device_id = @deviceId AND certificate_number = @certificateNumber";

        internal const string GetProtocolsConstraintsMsSql = @"SELECT * FROM [DeviceProtocolsConstraints]
                WHERE [device_id] = @deviceId";

        internal const string InsertOrUpdateProtocolConstraintsMsSql = @"UPDATE [DeviceProtocolsConstraints]
                SET [is_thinprint_support] = @is_thinprint_support,
                    [is_dsm_support] = @is_dsm_support,
                    [is_escl_support] = @is_escl_support,
                    [is_wifi_support] = @is_wifi_support,
                    [is_syslog_support] = @is_syslog_support,
                    [is_smime_support] = @is_smime_support,
                    [is_rest_over_ssl_support] = @is_rest_over_ssl_support,
                    [is_rfb_ssl_support] = @is_rfb_ssl_support,
                    [is_enhanced_rfb_ssl_support] = @is_enhanced_rfb_ssl_support
                WHERE [device_id] = @deviceId


                IF @@ROWCOUNT = 0 
                    INSERT INTO [DeviceProtocolsConstraints]([device_id], [is_thinprint_support], [is_dsm_support], [is_escl_support], [is_wifi_support], [is_syslog_support], [is_smime_support], [is_rest_over_ssl_support], [is_rfb_ssl_support], [is_enhanced_rfb_ssl_support])
                    VALUES(@deviceId, @is_thinprint_support, @is_dsm_support, @is_escl_support, @is_wifi_support, @is_syslog_support, @is_smime_support, @is_rest_over_ssl_support, @is_rfb_ssl_support, @is_enhanced_rfb_ssl_support)";

        /// <summary>
        /// Returns the stored JSON result of a task from TempOperations.
        /// </summary>
        internal const string SelectJsonResultMsSql = @"SELECT [jsonResult]
            FROM [TempOperations]
            WHERE task_id = @task_id";


        /// <summary>
        /// Firebird form of GetProtocolsConstraintsMsSql, returning all columns for the device.
        /// </summary>
        internal const string GetProtocolsConstraintsFirebird = @"SELECT * FROM ""DeviceProtocolsConstraints""
                WHERE ""device_id"" = @deviceId";


        internal const string SelectCertificateContentFirebird = @"SELECT ""content""
            FROM ""DeviceCertificates""
            WHERE ""device_id"" = @deviceId AND ""certificate_number"" = @certificateNumber";

        /// <summary>
        /// Firebird's UPDATE OR INSERT ... MATCHING does the upsert in one statement. It updates
        /// the row whose device_id matches, or inserts one when none does.
        /// </summary>
        internal const string InsertOrUpdateProtocolConstraintsFirebird =
            @"UPDATE OR INSERT INTO ""DeviceProtocolsConstraints""(""device_id"", ""is_thinprint_support"", ""is_dsm_support"", ""is_escl_support"", ""is_wifi_support"", ""is_syslog_support"", ""is_smime_support"", ""is_rest_over_ssl_support"", ""is_rfb_ssl_support"", ""is_enhanced_rfb_ssl_support"")
                    VALUES(@deviceId, @is_thinprint_support, @is_dsm_support, @is_escl_support, @is_wifi_support, @is_syslog_support, @is_smime_support, @is_rest_over_ssl_support, @is_rfb_ssl_support, @is_enhanced_rfb_ssl_support)
                MATCHING (""device_id"");";

        /// <summary>
        /// Firebird form of SelectJsonResultMsSql; it binds the same task_id parameter.
        /// </summary>
        internal const string SelectJsonResultFirebird = @"SELECT ""jsonResult""
            FROM ""TempOperations""
            WHERE ""task_id"" = @task_id";
    }
}
