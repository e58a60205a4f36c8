/*
 * Extension helpers for account search columns and warning levels. A search column maps one-to-one
 * onto the account column of the same name. A filter value typed for a column is checked with
 * FilterValueValidator: counter columns take a whole number or a range, the counter-limit column
 * takes a boolean, and any other column passes. A nullable warning level is valid only when it is
 * one of the two numbered levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.JobAccounting.Constants;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    public static class SearchColumnTypesExtensions
    {
        /// <summary>
        /// Shared static list of the columns treated as descriptive; only AccountId and
        /// AccountStatus are in it.
        /// </summary>
        private static readonly IList<AccountSearchColumnTypes> DescriptiveSearchColumns = new List<AccountSearchColumnTypes>{ AccountSearchColumnTypes.AccountId, AccountSearchColumnTypes.AccountStatus };

        /// <summary>
        /// ToArray builds a new array on each call, so a caller that changes the result leaves the
        /// shared list as it was.
        /// </summary>
        public static AccountSearchColumnTypes[] GetDescriptiveSearchColumns()
        {
            return DescriptiveSearchColumns.ToArray();
        }

        /// <summary>
        /// Each case returns the account column with the same name; for example, ScanFax maps to
        /// AccountColumnsTypes.ScanFax.
        /// </summary>
        public static AccountColumnsTypes GetColumn(this AccountSearchColumnTypes searchColumn)
        {
            switch (searchColumn)
            {
                case AccountSearchColumnTypes.AccountStatus:
                    return AccountColumnsTypes.AccountStatus;
                case AccountSearchColumnTypes.AccountId:
                    return AccountColumnsTypes.AccountId;
                case AccountSearchColumnTypes.PrintTotal:
                    return AccountColumnsTypes.PrintTotal;
                case AccountSearchColumnTypes.PrintFullColor:
                    return AccountColumnsTypes.PrintFullColor;
                case AccountSearchColumnTypes.PrintFullColorLevel1:
                    return AccountColumnsTypes.PrintFullColorLevel1;
                case AccountSearchColumnTypes.PrintFullColorLevel2:
                    return AccountColumnsTypes.PrintFullColorLevel2;
                case AccountSearchColumnTypes.PrintFullColorLevel3:
                    return AccountColumnsTypes.PrintFullColorLevel3;
                case AccountSearchColumnTypes.PrintSingleColor:
                    return AccountColumnsTypes.PrintSingleColor;
                case AccountSearchColumnTypes.PrintMonoColor:
                    return AccountColumnsTypes.PrintMonoColor;
                case AccountSearchColumnTypes.CopyTotal:
                    return AccountColumnsTypes.CopyTotal;
                case AccountSearchColumnTypes.CopyFullColor:
                    return AccountColumnsTypes.CopyFullColor;
                case AccountSearchColumnTypes.CopyFullColorLevel1:
                    return AccountColumnsTypes.CopyFullColorLevel1;
                case AccountSearchColumnTypes.CopyFullColorLevel2:
                    return AccountColumnsTypes.CopyFullColorLevel2;
                case AccountSearchColumnTypes.CopyFullColorLevel3:
                    return AccountColumnsTypes.CopyFullColorLevel3;
                case AccountSearchColumnTypes.CopySingleColor:
                    return AccountColumnsTypes.CopySingleColor;
                case AccountSearchColumnTypes.CopyMonoColor:
                    return AccountColumnsTypes.CopyMonoColor;
                case AccountSearchColumnTypes.FaxReceive:
                    return AccountColumnsTypes.FaxReceive;
                case AccountSearchColumnTypes.ScanTotal:
                    return AccountColumnsTypes.ScanTotal;
                case AccountSearchColumnTypes.ScanCopy:
                    return AccountColumnsTypes.ScanCopy;
                case AccountSearchColumnTypes.ScanFax:
                    return AccountColumnsTypes.ScanFax;
                case AccountSearchColumnTypes.ScanOther:
                    return AccountColumnsTypes.ScanOther;
                case AccountSearchColumnTypes.FaxTransmissionPages:
                    return AccountColumnsTypes.FaxTransmissionPages;
                case AccountSearchColumnTypes.FaxTransmissionTime:
                    return AccountColumnsTypes.FaxTransmissionTime;
                case AccountSearchColumnTypes.CounterLimit:
                    return AccountColumnsTypes.CounterLimit;
                // Any search column value without a case, such as one cast from an unlisted int,
                // throws ArgumentOutOfRangeException carrying that value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
            }
        }

        /// <summary>
        /// Only checks a filter string against the rule for the column; it neither maps the column
        /// nor keeps a parsed value.
        /// </summary>
        public static bool IsValid(this AccountSearchColumnTypes property, string value)
        {
            switch (property)
            {
                case AccountSearchColumnTypes.PrintTotal:
                case AccountSearchColumnTypes.PrintFullColor:
                case AccountSearchColumnTypes.PrintFullColorLevel1:
                case AccountSearchColumnTypes.PrintFullColorLevel2:
                case AccountSearchColumnTypes.PrintFullColorLevel3:
                case AccountSearchColumnTypes.PrintSingleColor:
                case AccountSearchColumnTypes.PrintMonoColor:
                case AccountSearchColumnTypes.CopyTotal:
                case AccountSearchColumnTypes.CopyFullColor:
                case AccountSearchColumnTypes.CopyFullColorLevel1:
                case AccountSearchColumnTypes.CopyFullColorLevel2:
                case AccountSearchColumnTypes.CopyFullColorLevel3:
                case AccountSearchColumnTypes.CopySingleColor:
                case AccountSearchColumnTypes.CopyMonoColor:
                case AccountSearchColumnTypes.FaxReceive:
                case AccountSearchColumnTypes.ScanTotal:
                case AccountSearchColumnTypes.ScanCopy:
                case AccountSearchColumnTypes.ScanFax:
                case AccountSearchColumnTypes.ScanOther:
                case AccountSearchColumnTypes.FaxTransmissionPages:
                case AccountSearchColumnTypes.FaxTransmissionTime:
                    // A counter column accepts the value if either the single-number check or the
                    // range check passes; FilterValueValidator sets the exact formats.
                    return FilterValueValidator.IsValidLong(value) || FilterValueValidator.IsValidLongRange(value);
                case AccountSearchColumnTypes.CounterLimit:
                    return FilterValueValidator.IsValidBool(value);
                // Columns with no rule, such as AccountId and AccountStatus, accept any string,
                // null included, since the value is not inspected.
                default:
                    return true;
            }
        }
    }

    public static class WarningLevelExtensions
    {
        /// <summary>
        /// A switch on a nullable value sends null to default, so null returns false just as
        /// Unknown does. Only WarningLevel60 and WarningLevel80 return true, and any other value,
        /// such as one cast from an unlisted int, returns false.
        /// </summary>
        public static bool IsValid(this WarningLevel? warningLevel)
        {
            switch (warningLevel)
            {
                case WarningLevel.Unknown:
                    return false;
                case WarningLevel.WarningLevel60:
                    return true;
                case WarningLevel.WarningLevel80:
                    return true;
                default:
                    return false;
            }
        }
    }
}
