/*
 * Builds the parameter arrays for the certificate and protocol-constraint statements through
 * IDbController.CreateParameter, so the provider-specific parameter type comes from the
 * controller. The names match the placeholders in the certificate Queries without their @ prefix,
 * and a mismatch would leave a placeholder unbound.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;

namespace VELRITIX.DataAccess.Data.Certificate.Helpers
{
    internal class CertificateDbParamsHelper
    {
        /// <summary>
        /// The two names, deviceId and certificateNumber, pair with the placeholders of both
        /// SelectCertificateContent texts.
        /// </summary>
        internal static IDbDataParameter[] CreateViewCertificateParams(IDbController dbController, string deviceId, string certificateNumber)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("certificateNumber", certificateNumber)
            };
        }

        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId)
            };
        }

        /// <summary>
        /// Reads every flag from constraints, so a null constraints object throws
        /// NullReferenceException. Here the flag parameters use the column names, matching the
        /// snake_case placeholders of both InsertOrUpdateProtocolConstraints texts, while the
        /// device id stays camelCase as deviceId.
        /// </summary>
        internal static IDbDataParameter[] CreateProtocolsConstraintsParams(IDbController dbController, string deviceId, AvailableProtocolsConstraints constraints)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId), 
                dbController.CreateParameter("is_thinprint_support", constraints.SupportThinprint),
                dbController.CreateParameter("is_dsm_support", constraints.SupportDSM),
                dbController.CreateParameter("is_escl_support", constraints.SupportEscl),
                dbController.CreateParameter("is_wifi_support", constraints.SupportWifi),
                dbController.CreateParameter("is_syslog_support", constraints.SupportSyslog),
                dbController.CreateParameter("is_smime_support", constraints.SupportSMime),
                dbController.CreateParameter("is_rest_over_ssl_support", constraints.SupportRestOverSsl),
                dbController.CreateParameter("is_rfb_ssl_support", constraints.SupportVncOverSsl),
                dbController.CreateParameter("is_enhanced_rfb_ssl_support", constraints.SupportEnhancedVncOverSsl)
            };
        }

        internal static IDbDataParameter[] CreateGetJsonResultParams(IDbController dbController, int taskId)
        {
            return new[]
            {
                dbController.CreateParameter("task_id", taskId)
            };
        }
    }
}
