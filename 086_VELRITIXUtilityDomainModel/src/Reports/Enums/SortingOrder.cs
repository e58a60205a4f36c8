/*
 * Sort direction; None is the zero default, and DESC aliases Descending (2).
 */
namespace VELRITIX.Utility.DomainModel.Reports.Enums;

public enum SortingOrder
{
    None = 0,
    Ascending = 1,
    Descending = 2,
    DESC = Descending
}
