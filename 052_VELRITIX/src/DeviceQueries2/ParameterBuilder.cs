/*
 * Builds the parameter arrays that go with the certificate, protocol-constraint and task
 * statements in SqlStatements, so each name given here must match an @-placeholder in that SQL.
 * Every method asks the supplied controller to create its parameters and returns a new array on
 * each call.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using OBROVIK.DataAccess.DbController.Controller;

namespace DeviceQueries2
{
    internal class ParameterBuilder
    {
        #region Internal methods

        /// <summary>
        /// The two values together pick one certificate row, so both must be given for the content
        /// select to match.
        /// </summary>
        internal static IDbDataParameter[] CreateCertificateParameters(IDbController controller, string deviceId, string certificateNumber)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("certificateNumber", certificateNumber)
            };
        }

        internal static IDbDataParameter[] CreateDeviceParameters(IDbController controller, string deviceId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("deviceId", deviceId)
            };
        }
        
        /// <summary>
        /// Produces deviceId plus the nine is_*_support flags bound by both upsert statements;
        /// is_rfb_ssl_support and is_enhanced_rfb_ssl_support take the two VncOverSsl properties.
        /// </summary>
        internal static IDbDataParameter[] CreateProtocolsConstraintParameters(IDbController controller, string deviceId, AvailableProtocolsConstraints protocols)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("is_thinprint_support", protocols.SupportThinprint),
                controller.CreateParameter("is_dsm_support", protocols.SupportDSM),
                controller.CreateParameter("is_escl_support", protocols.SupportEscl),
                controller.CreateParameter("is_wifi_support", protocols.SupportWifi),
                controller.CreateParameter("is_syslog_support", protocols.SupportSyslog),
                controller.CreateParameter("is_smime_support", protocols.SupportSMime),
                controller.CreateParameter("is_rest_over_ssl_support", protocols.SupportRestOverSsl),
                controller.CreateParameter("is_rfb_ssl_support", protocols.SupportVncOverSsl),
                controller.CreateParameter("is_enhanced_rfb_ssl_support", protocols.SupportEnhancedVncOverSsl)
            };
        }

        internal static IDbDataParameter[] CreateTaskParameters(IDbController controller, int taskId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("task_id", taskId)
            };
        }
        #endregion
    }
}
