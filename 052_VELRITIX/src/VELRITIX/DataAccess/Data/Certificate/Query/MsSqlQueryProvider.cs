/*
 * Supplies the SQL Server text for the certificate and protocol statements, with the same
 * placeholders as the Firebird provider.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Certificate.Query
{
    public sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region Properties

        /// <summary>
        /// Selects only the content column of the certificate that matches both device id and
        /// certificate number.
        /// </summary>
        public override string SelectCertificateContent
        {
            get
            {
                return @"SELECT [content]
            FROM [DeviceCertificates]
            WHERE device_id = @deviceId AND certificate_number = @certificateNumber";
            }
        }

        public override string GetProtocolsConstraints
        {
            get
            {
                return @"SELECT * FROM [DeviceProtocolsConstraints]
                WHERE [device_id] = @deviceId";
            }
        }

        public override string InsertOrUpdateProtocolConstraints
        {
            get
            {
                return @"UPDATE [DeviceProtocolsConstraints]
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
            }
        }

        /// <summary>
        /// Returns the stored jsonResult of one task by task_id.
        /// </summary>
        public override string SelectJsonResult
        {
            get
            {
                return @"SELECT [jsonResult]
            FROM [TempOperations]
            WHERE task_id = @task_id";
            }
        }

        #endregion
    }
}
