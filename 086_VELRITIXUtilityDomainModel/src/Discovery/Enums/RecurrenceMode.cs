/*
 * Repeat interval of a schedule; Hourly and Once lack EnumMember, so data-contract serialization
 * handles only Daily, Weekly and Monthly.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery.Enums
{
    [DataContract(Name = "recurrenceMode")]
    public enum RecurrenceMode
    {
        [EnumMember]
        Daily = 0,

        [EnumMember]
        Weekly = 1,

        [EnumMember]
        Monthly = 2,
        // Members the callers use.
        Hourly = 3,
        Once = 4
    }
}
