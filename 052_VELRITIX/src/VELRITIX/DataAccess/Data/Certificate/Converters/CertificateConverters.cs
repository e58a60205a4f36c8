/*
 * Reads the protocol-support flags of a device from the first row of a reader into an
 * AvailableProtocolsConstraints. A NULL flag is treated as false. When the reader has no row the
 * result is null, so callers must check for it.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using OBROVIK.DataAccess.DbController.Extensions;

namespace VELRITIX.DataAccess.Data.Certificate.Converters
{
    internal static class CertificateConverters
    {
        internal static AvailableProtocolsConstraints GetConstraints(IDataReader reader)
        {
            AvailableProtocolsConstraints constraints = null;

            // Only the first row is read; any further rows are left unread.
            if (reader.Read())
            {
                constraints = new AvailableProtocolsConstraints();

                // GetBooleanNullable yields null for a NULL column, and ?? false turns that into
                // "not supported".
                constraints.SupportThinprint = reader.GetBooleanNullable("is_thinprint_support") ?? false;
                constraints.SupportDSM = reader.GetBooleanNullable("is_dsm_support") ?? false;
                constraints.SupportEscl = reader.GetBooleanNullable("is_escl_support") ?? false;
                constraints.SupportWifi = reader.GetBooleanNullable("is_wifi_support") ?? false;
                constraints.SupportSyslog = reader.GetBooleanNullable("is_syslog_support") ?? false;
                constraints.SupportSMime = reader.GetBooleanNullable("is_smime_support") ?? false;
                constraints.SupportRestOverSsl = reader.GetBooleanNullable("is_rest_over_ssl_support") ?? false;
                constraints.SupportVncOverSsl = reader.GetBooleanNullable("is_rfb_ssl_support") ?? false;
                constraints.SupportEnhancedVncOverSsl = reader.GetBooleanNullable("is_enhanced_rfb_ssl_support") ?? false;
            }

            return constraints;
        }
    }
}
