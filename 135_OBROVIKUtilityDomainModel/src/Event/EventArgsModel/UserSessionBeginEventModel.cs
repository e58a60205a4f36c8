using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Event model of a user session having begun; no caller reads more than the event type.
    /// </summary>
    [DataContract(Name = "userSessionBeginEventModel")]
    public class UserSessionBeginEventModel : ApplicationEventModel
    {
    }
}
