namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum DataRange
{
    /// <summary>
    /// Values start at 1; the later members run implicitly from longest to shortest period, 2 to 6.
    /// </summary>
    AllAvailableData = 1,

    Past12Months,

    Past6Months,

    Past3Months,

    Past30Days,

    Past7Days,
    // The query builders' names of the ranges above (Today reads all the records a device keeps).
    HalfYear = Past6Months,
    Last30Days = Past30Days,
    LastYear = Past12Months,
    Month = Past30Days,
    OneWeek = Past7Days,
    Quarter = Past3Months,
    SingleMonth = Past30Days,
    SixMonths = Past6Months,
    ThreeMonths = Past3Months,
    Today = AllAvailableData,
    Week = Past7Days,
    Year = Past12Months,
    // Members the first-commit tests name.
    Last24Hours = 19
}
