/*
 * Event payload carrying one flag for a reset.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;

[DataContract(Name = "gwResetEventModel")]
public class GWResetEventModel : ApplicationEventModel
{
    /// <summary>
    /// Defaults to false when unset.
    /// </summary>
    [DataMember(Name = "resetDb")]
    public bool ResetDb { get; set; } 
}
