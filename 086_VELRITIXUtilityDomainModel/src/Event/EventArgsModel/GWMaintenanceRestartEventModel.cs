/*
 * Event payload carrying one flag for a maintenance restart.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;

[DataContract(Name = "gwMaintenaceRestartEventModel")]
public class GWMaintenanceRestartEventModel : ApplicationEventModel
{
    /// <summary>
    /// Defaults to false when the sender does not set it.
    /// </summary>
    [DataMember(Name = "resetGateway")]
    public bool ResetGateway { get; set; }
}
