using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Maintenance;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Maintenance event model: the maintenance level that was reached.
    /// </summary>
    [DataContract(Name = "maintenanceEventModel")]
    public class MaintenanceEventModel : ApplicationEventModel
    {
        [DataMember(Name = "level")]
        public MaintenanceLevel Level { get; set; }
    }
}
