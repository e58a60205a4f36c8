/*
 * Columns a search can target, serialized by data contract as searchColumnType; 1 to 24 repeat the
 * numbering of AccountColumnsTypes.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    [DataContract(Name = "searchColumnType")]
    public enum AccountSearchColumnTypes
    {
        /// <summary>
        /// AllColumns is 0, so an unset search column means all columns; All is the same value.
        /// </summary>
        AllColumns          = 0,
        AccountStatus       = 1,
        AccountId           = 2,
        PrintTotal          = 3, 
        PrintFullColor      = 4,
        PrintFullColorLevel1 = 5,
        PrintFullColorLevel2 = 6,
        PrintFullColorLevel3 = 7,
        PrintSingleColor    = 8,
        PrintMonoColor      = 9,
        CopyTotal           = 10,
        CopyFullColor       = 11,
        CopyFullColorLevel1 = 12,
        CopyFullColorLevel2 = 13,
        CopyFullColorLevel3 = 14,
        CopySingleColor     = 15,
        CopyMonoColor       = 16,
        FaxReceive          = 17,
        ScanTotal           = 18,
        ScanCopy            = 19,
        ScanFax             = 20,
        ScanOther           = 21,
        FaxTransmissionPages = 22,
        FaxTransmissionTime   = 23,
        /// <summary>
        /// After CounterLimit 24 the numbering skips 25; RetentionTime is 26, the number CounterAll
        /// has in AccountColumnsTypes.
        /// </summary>
        CounterLimit        = 24,
        // Members the callers use.
        RetentionTime = 26,
        All = AllColumns
    }
}
