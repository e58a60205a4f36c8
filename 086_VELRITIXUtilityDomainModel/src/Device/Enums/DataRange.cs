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

    Past7Days
}
