/*
 * Maps account column identifiers to their search-column counterparts and checks filter text
 * against each column's expected form. GetSearchExpressionColumn turns each listed
 * AccountColumnsTypes member into the AccountSearchColumnTypes member of the same name and throws
 * for any column it has no case for. IsValid picks a rule by column: columns in a numeric span of
 * the enum need a long or a long range, CounterLimit needs a boolean, and every other column
 * accepts any text.
 */
using System;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    public static class ColumnTypesExtensions
    {
        /// <summary>
        /// The mapping is one to one by name, so adding a member to AccountColumnsTypes needs a
        /// matching case here or calls with it will throw.
        /// </summary>
        public static AccountSearchColumnTypes GetSearchExpressionColumn(this AccountColumnsTypes searchColumn)
        {
            switch (searchColumn)
            {
                case AccountColumnsTypes.AccountStatus:
                    return AccountSearchColumnTypes.AccountStatus;
                case AccountColumnsTypes.AccountId:
                    return AccountSearchColumnTypes.AccountId;
                case AccountColumnsTypes.PrintTotal:
                    return AccountSearchColumnTypes.PrintTotal;
                case AccountColumnsTypes.PrintFullColor:
                    return AccountSearchColumnTypes.PrintFullColor;
                case AccountColumnsTypes.PrintFullColorLevel1:
                    return AccountSearchColumnTypes.PrintFullColorLevel1;
                case AccountColumnsTypes.PrintFullColorLevel2:
                    return AccountSearchColumnTypes.PrintFullColorLevel2;
                case AccountColumnsTypes.PrintFullColorLevel3:
                    return AccountSearchColumnTypes.PrintFullColorLevel3;
                case AccountColumnsTypes.PrintSingleColor:
                    return AccountSearchColumnTypes.PrintSingleColor;
                case AccountColumnsTypes.PrintMonoColor:
                    return AccountSearchColumnTypes.PrintMonoColor;
                case AccountColumnsTypes.CopyTotal:
                    return AccountSearchColumnTypes.CopyTotal;
                case AccountColumnsTypes.CopyFullColor:
                    return AccountSearchColumnTypes.CopyFullColor;
                case AccountColumnsTypes.CopyFullColorLevel1:
                    return AccountSearchColumnTypes.CopyFullColorLevel1;
                case AccountColumnsTypes.CopyFullColorLevel2:
                    return AccountSearchColumnTypes.CopyFullColorLevel2;
                case AccountColumnsTypes.CopyFullColorLevel3:
                    return AccountSearchColumnTypes.CopyFullColorLevel3;
                case AccountColumnsTypes.CopySingleColor:
                    return AccountSearchColumnTypes.CopySingleColor;
                case AccountColumnsTypes.CopyMonoColor:
                    return AccountSearchColumnTypes.CopyMonoColor;
                case AccountColumnsTypes.FaxReceive:
                    return AccountSearchColumnTypes.FaxReceive;
                case AccountColumnsTypes.ScanTotal:
                    return AccountSearchColumnTypes.ScanTotal;
                case AccountColumnsTypes.ScanCopy:
                    return AccountSearchColumnTypes.ScanCopy;
                case AccountColumnsTypes.ScanFax:
                    return AccountSearchColumnTypes.ScanFax;
                case AccountColumnsTypes.ScanOther:
                    return AccountSearchColumnTypes.ScanOther;
                case AccountColumnsTypes.FaxTransmissionPages:
                    return AccountSearchColumnTypes.FaxTransmissionPages;
                case AccountColumnsTypes.FaxTransmissionTime:
                    return AccountSearchColumnTypes.FaxTransmissionTime;
                case AccountColumnsTypes.CounterLimit:
                    return AccountSearchColumnTypes.CounterLimit;
                default:
                    // The exception carries the parameter name and the unmatched value, so an
                    // unmapped column fails at the call instead of mapping to a wrong search
                    // column.
                    throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
            }
        }

        public static bool IsValid(this AccountColumnsTypes property, string value)
        {
            // This test compares underlying enum values, so it covers every member numerically
            // between PrintTotal and FaxTransmissionPages inclusive; reordering or inserting
            // members changes which columns get numeric checks.
            if (property >= AccountColumnsTypes.PrintTotal && property <= AccountColumnsTypes.FaxTransmissionPages)
                return FilterValueValidator.IsValidLong(value) || FilterValueValidator.IsValidLongRange(value);

            if (property == AccountColumnsTypes.CounterLimit)
                return FilterValueValidator.IsValidBool(value);

            // The value is not inspected on this path, so even null or empty text passes for
            // columns outside the rules above.
            return true;
        }
    }
}
