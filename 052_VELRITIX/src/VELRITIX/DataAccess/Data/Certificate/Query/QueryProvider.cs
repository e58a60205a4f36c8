/*
 * Declares the four certificate and protocol statements that each dialect provider overrides, so
 * callers can hold either provider through this type.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Certificate.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        #region Properties

        public abstract string SelectCertificateContent { get; }

        public abstract string GetProtocolsConstraints { get; }

        public abstract string InsertOrUpdateProtocolConstraints { get; }

        public abstract string SelectJsonResult { get; }

        #endregion
    }
}
