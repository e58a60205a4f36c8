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
    // Members the callers use.
    HalfYear = 7,
    Last30Days = 8,
    LastYear = 9,
    Month = 10,
    OneWeek = 11,
    Quarter = 12,
    SingleMonth = 13,
    SixMonths = 14,
    ThreeMonths = 15,
    Today = 16,
    Week = 17,
    Year = 18,
    // Members the first-commit tests name.
    Last24Hours = 19
}
