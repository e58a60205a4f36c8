/*
 * Holds one account's data for a device: its ID, names and status, nullable 64-bit counters for
 * print, copy, scan, fax, duplex, combine and paper-size tallies, string fields with an R suffix,
 * a total counter and an update time. Each member with a leading underscore is a read-only
 * property returning the matching field.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Data
{
    using System;

    public class Account
    {
        public string DeviceID;

        public string AccountID;

        /// <summary>
        /// The three strings match the constants in AccountStatus, whose GetAccountStatusByInt
        /// turns an int code into one of them.
        /// </summary>
        public string AccountStatus; // Normal / Warning / Exceeded

        public Int64? AccountStatusInt; // 0 / 1 / 2 / 4

        public string AccountName;

        public string AccountSubName;

        /// <summary>
        /// The counters are nullable, so an unset counter stays null instead of reading as 0.
        /// </summary>
        public Int64? PrintTotal;

        public Int64? PrintFullColor;

        public Int64? PrintFullColorLevel1;

        public Int64? PrintFullColorLevel2;

        public Int64? PrintFullColorLevel3;

        public Int64? PrintSingleColor;

        public Int64? PrintMonoColor;

        public Int64? CopyTotal;

        public Int64? CopyFullColor;

        public Int64? CopyFullColorLevel1;

        public Int64? CopyFullColorLevel2;

        public Int64? CopyFullColorLevel3;

        public Int64? CopySingleColor;

        public Int64? CopyMonoColor;

        public Int64? FAXReceive;

        public Int64? ScanTotal;

        public Int64? ScanCopy;

        public Int64? ScanFAX;

        public Int64? ScanOther;

        public Int64? FAXTransmissionPages;

        public Int64? FAXTransmissionTime;

        public Int64? Duplex1Sided;

        public Int64? Duplex2Sided;

        public Int64? CombineNone;

        public Int64? Combine2In1;

        public Int64? Combine4In1;

        public Int64? PS1;

        public Int64? PS2;

        public Int64? PS3;

        public Int64? PS4;

        public Int64? PS5;

        public Int64? PSOTHER;

        public string _AccountID => AccountID;

        public string _AccountName => AccountName;

        public string _AccountSubName => AccountSubName;

        /// <summary>
        /// PrinterTotalR and PrinterFullColorR are separate fields from PrintTotalR and
        /// PrintFullColorR. The underscore properties below read the Print fields, not these.
        /// </summary>
        public string PrinterTotalR;

        public string PrinterFullColorR;

        public string _PrintTotalR => PrintTotalR;

        public string _PrintFullColorR => PrintFullColorR;

        public string PrintTotalR;

        public string PrintFullColorR;

        public string PrintSingleColorR;

        public string _PrintSingleColorR => PrintSingleColorR;

        public string CopyTotalR;

        public string CopyFullColorR;

        public string CopySinglecolorR;

        public string _CopyTotalR => CopyTotalR;

        public string _CopyFullColorR => CopyFullColorR;

        public string _CopySinglecolorR => CopySinglecolorR;

        public string ScanTotalR;

        public string ScanOtherR;

        public string _ScanTotalR => ScanTotalR;

        public string _ScanOtherR => ScanOtherR;

        public string FAXTransmissionR;

        public string FAXTransmissionPortR;

        public string _FAXTransmissionR => FAXTransmissionR;

        public string _FAXTransmissionPortR => FAXTransmissionPortR;

        public string TotalCounter;

        /// <summary>
        /// Non-nullable, so if never set it holds DateTime.MinValue.
        /// </summary>
        public DateTime Updated;
    }
}
