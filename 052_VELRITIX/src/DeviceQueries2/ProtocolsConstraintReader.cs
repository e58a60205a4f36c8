/*
 * Turns the result of a protocol-constraints select into one AvailableProtocolsConstraints object.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement;
using OBROVIK.DataAccess.DbController.Extensions;

namespace DeviceQueries2
{
    internal static class ProtocolsConstraintReader
    {
        #region Internal methods

        internal static AvailableProtocolsConstraints ReadProtocolsConstraints(System.Data.IDataReader reader)
        {
            // Stays null when the reader has no row, so callers can tell a device with no stored
            // constraints from one whose flags are all false.
            AvailableProtocolsConstraints availableProtocols = null;
            // Only the first row is read; any further rows are ignored.
            if (reader.Read())
            {
                availableProtocols = new AvailableProtocolsConstraints();
                // A NULL column becomes false, so a partly filled row still yields a complete
                // object; the column names are those the upsert statements write.
                availableProtocols.SupportThinprint = reader.GetBooleanNullable("is_thinprint_support") ?? false;
                availableProtocols.SupportDSM = reader.GetBooleanNullable("is_dsm_support") ?? false;
                availableProtocols.SupportEscl = reader.GetBooleanNullable("is_escl_support") ?? false;
                availableProtocols.SupportWifi = reader.GetBooleanNullable("is_wifi_support") ?? false;
                availableProtocols.SupportSyslog = reader.GetBooleanNullable("is_syslog_support") ?? false;
                availableProtocols.SupportSMime = reader.GetBooleanNullable("is_smime_support") ?? false;
                availableProtocols.SupportRestOverSsl = reader.GetBooleanNullable("is_rest_over_ssl_support") ?? false;
                availableProtocols.SupportVncOverSsl = reader.GetBooleanNullable("is_rfb_ssl_support") ?? false;
                availableProtocols.SupportEnhancedVncOverSsl = reader.GetBooleanNullable("is_enhanced_rfb_ssl_support") ?? false;
            }

            return availableProtocols;
        }

        #endregion
    }
}
