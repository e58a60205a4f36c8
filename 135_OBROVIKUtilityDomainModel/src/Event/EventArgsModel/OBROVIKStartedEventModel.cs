using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Event model of the application having started; it carries nothing but the event type.
    /// </summary>
    [DataContract(Name = "obrovikStartedEventModel")]
    public class OBROVIKStartedEventModel : ApplicationEventModel
    {
    }
}
