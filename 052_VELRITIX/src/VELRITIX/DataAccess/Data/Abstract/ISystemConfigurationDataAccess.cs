using OBROVIK.DataAccess.Data.Abstract;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Data access for system configuration task.
    /// </summary>
    public interface ISystemConfigurationDataAccess: OBROVIK.DataAccess.Data.Abstract.ISystemConfigurationDataAccess
    {
        /// <summary>
        /// Check if auto re-enrollment setting is enabled and get promise for it.
        /// </summary>
        /// <returns>true if auto enrollment is enabled, false otherwise.</returns>
        bool IsAutoReEnrollmentEnabled();
    }
}
