/*
 * Account table columns for data-contract use as columnType, numbered 1 to 27; numbers 1 to 24
 * match AccountSearchColumnTypes member for member, so those convert by cast, but 25 to 27 do not
 * line up with it.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    [DataContract(Name = "columnType")]
    public enum AccountColumnsTypes
    {
        /// <summary>
        /// No member is 0, so default(AccountColumnsTypes) names no column.
        /// </summary>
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
        CounterLimit        = 24,
        // Members the callers use.
        AccountAccountStatusId = 25,
        CounterAll = 26,
        Undefined = 27
    }
}
