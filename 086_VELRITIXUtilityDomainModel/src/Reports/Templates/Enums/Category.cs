namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

/// <summary>
/// Ignore is zero, so an unset category value reads as Ignore.
/// </summary>
public enum Category
{
    Ignore = 0,
    Common = 1,
    Consumables = 2,
    Counters = 3,
    AccountCounters = 4,
    AccountsList = 5,
    // Members the callers use.
    Base = 6,
    CommonReport = 7,
    Counter = 8,
    CounterReport = 9,
    Toner = 10,
    TonersReport = 11,
    Unknown = 12
}
