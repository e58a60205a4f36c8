/*
 * Bit flags for chosen days, one bit per day, from Monday 1 to Sunday 64.
 */
namespace VELRITIX.Utility.DomainModel.Reports.Enums;

[Flags]
public enum SelectedDayOfWeek
{
    None = 0,
    Monday = 1,
    Tuesday = 2,
    Wednesday = 4,
    Thursday = 8,
    Friday = 16,
    Saturday = 32,
    Sunday = 64,
    // Members the callers use.
    AllDays = 128,
    Weekdays = Monday | Tuesday | Wednesday | Thursday | Friday
}
