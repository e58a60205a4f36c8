/*
 * Days numbered Sunday 0 to Saturday 6, the same numbering as System.DayOfWeek, so a cast between
 * the two keeps the day; monday is an alias of Monday.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery.Enums
{
    [DataContract(Name = "weekdays")]
    public enum Weekdays
    {
        [EnumMember]
        Sunday = 0,

        [EnumMember]
        Monday = 1,

        [EnumMember]
        Tuesday = 2,

        [EnumMember]
        Wednesday = 3,

        [EnumMember]
        Thursday = 4,

        [EnumMember]
        Friday = 5,

        [EnumMember]
        Saturday = 6,
        // Members the callers use.
        monday = Monday
    }
}
