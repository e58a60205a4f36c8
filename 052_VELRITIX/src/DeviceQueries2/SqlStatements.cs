/*
 * Holds the SQL text for device certificates, protocol constraints and stored task results in two
 * dialects: SQL Server names sit in brackets, and Firebird names sit in double quotes, doubled
 * inside these verbatim strings. The placeholders @deviceId, @certificateNumber, @task_id and the
 * @is_*_support names are the ones ParameterBuilder creates. The constraint selects return the
 * columns that ProtocolsConstraintReader reads by name.
 */
namespace DeviceQueries2
{
    internal sealed class SqlStatements
    {
        #region Constants

        internal const string MsSqlSelectCertificateContent = @"SELECT [content]
            FROM [DeviceCertificates]
            WHERE device_id = @deviceId AND certificate_number = @certificateNumber";

        /// <summary>
        /// SELECT * returns every column, and the reader picks columns by name, so renaming a
        /// column means changing the reader too.
        /// </summary>
        internal const string MsSqlGetProtocolsConstraints = @"SELECT * FROM [DeviceProtocolsConstraints]
                WHERE [device_id] = @deviceId";

        internal const string MsSqlInsertOrUpdateProtocolConstraints = @"UPDATE [DeviceProtocolsConstraints]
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

        internal const string MsSqlSelectJsonResult = @"SELECT [jsonResult]
            FROM [TempOperations]
            WHERE task_id = @task_id";

        internal const string FirebirdGetProtocolsConstraints = @"SELECT * FROM ""DeviceProtocolsConstraints""
                WHERE ""device_id"" = @deviceId";

        internal const string FirebirdSelectCertificateContent = @"SELECT ""content""
            FROM ""DeviceCertificates""
            WHERE ""device_id"" = @deviceId AND ""certificate_number"" = @certificateNumber";

        /// <summary>
        /// Firebird does the same upsert in one statement, where MATCHING on device_id decides
        /// between update and insert.
        /// </summary>
        internal const string FirebirdInsertOrUpdateProtocolConstraints = @"UPDATE OR INSERT INTO ""DeviceProtocolsConstraints""(""device_id"", ""is_thinprint_support"", ""is_dsm_support"", ""is_escl_support"", ""is_wifi_support"", ""is_syslog_support"", ""is_smime_support"", ""is_rest_over_ssl_support"", ""is_rfb_ssl_support"", ""is_enhanced_rfb_ssl_support"")
                    VALUES(@deviceId, @is_thinprint_support, @is_dsm_support, @is_escl_support, @is_wifi_support, @is_syslog_support, @is_smime_support, @is_rest_over_ssl_support, @is_rfb_ssl_support, @is_enhanced_rfb_ssl_support)
                MATCHING (""device_id"");";

        internal const string FirebirdSelectJsonResult = @"SELECT ""jsonResult""
            FROM ""TempOperations""
            WHERE ""task_id"" = @task_id";

        #endregion
    }
}
