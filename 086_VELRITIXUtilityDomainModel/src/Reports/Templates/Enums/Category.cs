/*
 * Report template categories, where several later names alias earlier values, such as TonersReport
 * to Consumables (2) and Unknown to Ignore (0).
 */
namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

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
    CommonReport = Common,
    Counter = 8,
    CounterReport = Counters,
    Toner = 10,
    TonersReport = Consumables,
    Unknown = Ignore
}
