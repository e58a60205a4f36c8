/*
 * Supplies the Firebird text for certificate content, protocol constraints and stored task
 * results, repeating the Firebird constants in SqlStatements.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Certificate.Query
{
    public sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Properties

        /// <summary>
        /// The device id and certificate number together select the content, and no matching row
        /// gives an empty result.
        /// </summary>
        public override string SelectCertificateContent
        {
            get
            {
                return @"SELECT ""content""
            FROM ""DeviceCertificates""
            WHERE ""device_id"" = @deviceId AND ""certificate_number"" = @certificateNumber";
            }
        }

        public override string GetProtocolsConstraints
        {
            get
            {
                return @"SELECT * FROM ""DeviceProtocolsConstraints""
                WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// MATCHING on device_id updates the device's existing row or inserts one, so repeated
        /// saves for a device do not add rows.
        /// </summary>
        public override string InsertOrUpdateProtocolConstraints
        {
            get
            {
                return @"UPDATE OR INSERT INTO ""DeviceProtocolsConstraints""(""device_id"", ""is_thinprint_support"", ""is_dsm_support"", ""is_escl_support"", ""is_wifi_support"", ""is_syslog_support"", ""is_smime_support"", ""is_rest_over_ssl_support"", ""is_rfb_ssl_support"", ""is_enhanced_rfb_ssl_support"")
                    VALUES(@deviceId, @is_thinprint_support, @is_dsm_support, @is_escl_support, @is_wifi_support, @is_syslog_support, @is_smime_support, @is_rest_over_ssl_support, @is_rfb_ssl_support, @is_enhanced_rfb_ssl_support)
                MATCHING (""device_id"");";
            }
        }

        public override string SelectJsonResult
        {
            get
            {
                return @"SELECT ""jsonResult""
            FROM ""TempOperations""
            WHERE ""task_id"" = @task_id";
            }
        }

        #endregion
    }
}
