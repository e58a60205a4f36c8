using OBROVIK.Utility.DomainModel.Maintenance;

namespace OBROVIK.Service.Maintenance.Abstract
{
    /// <summary>
    /// Interface for Maintenance service
    /// </summary>
    public interface IMaintenanceService
    {
        /// <summary>
        /// To create and send a maintenance event of the specified level to the event service.
        /// </summary>
        void SendMaintenanceEvent(MaintenanceLevel level);
    }
}
