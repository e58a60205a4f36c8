/*
 * Holds one account's data as settable properties: identity fields, usage counters, a fax-port
 * restriction, balance item and limit objects, and per-function reference numbers. Every integer
 * property starts at -1 and both name fields start at the empty string, so an unset value can be
 * told apart from a real zero. AccountID alone starts null unless the string constructor fills it.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public class AccountsValue
    {
        /// <summary>
        /// Leaves AccountID null, while every other property keeps its initializer default.
        /// </summary>
        public AccountsValue()
        {
        }


        /// <summary>
        /// Sets only AccountID from code. Property initializers still run first, so all counters
        /// stay at -1.
        /// </summary>
        public AccountsValue(string code)
        {
            this.AccountID = code;
        }
        #region brain added

        /// <summary>
        /// Starts at -1, which lies outside any zero-based index range, until an index is assigned.
        /// </summary>
        public int AccountIndex { get; set; } = -1;

        public string AccountID { get; set; }

        public string AccountName { get; set; } = string.Empty;

        public string AccountSubName { get; set; } = string.Empty;


        /// <summary>
        /// Each counter from here on starts at -1 rather than 0. Summing counters without checking
        /// for -1 takes off one for each unset field, so three unset counters add up to -3.
        /// </summary>
        public int Count_TotalPrint { get; set; } = -1;

        public int Count_TotalFullColorPrint { get; set; } = -1;

        public int Count_TotalFullColor1 { get; set; } = -1;

        public int Count_TotalFullColor2 { get; set; } = -1;

        public int Count_TotalFullColor3 { get; set; } = -1;

        public int Count_TotalMonoColorPrint { get; set; } = -1;

        public int Count_TotalBlackWhite { get; set; } = -1;

        public int Count_CopyTotal { get; set; } = -1;

        public int Count_CopyFullColor { get; set; } = -1;

        public int Count_CopyFullColor1 { get; set; } = -1;

        public int Count_CopyFullColor2 { get; set; } = -1;

        public int Count_CopyFullColor3 { get; set; } = -1;

        public int Count_CopyMonoColor { get; set; } = -1;

        public int Count_CopyBlackWhite { get; set; } = -1;

        public int Count_PrinterTotal { get; set; } = -1;

        public int Count_PrinterFullColor { get; set; } = -1;

        public int Count_PrinterFullColor1 { get; set; } = -1;

        public int Count_PrinterFullColor2 { get; set; } = -1;

        public int Count_PrinterFullColor3 { get; set; } = -1;

        public int Count_PrinterBlackWhite { get; set; } = -1;

        public int Count_ScanTotal { get; set; } = -1;

        public int Count_ScanCopy { get; set; } = -1;

        public int Count_ScanFax { get; set; } = -1;

        public int Count_ScanOther { get; set; } = -1;

        public int Count_FaxSend { get; set; } = -1;

        public int Count_FaxReceivePrint { get; set; } = -1;

        public int Count_Duplex { get; set; } = -1;

        public int Count_Simplex { get; set; } = -1;

        public int Count_NupNone { get; set; } = -1;

        public int Count_NupTwoInOne { get; set; } = -1;

        public int Count_NupFourInOne { get; set; } = -1;

        public int Count_Media1 { get; set; } = -1;

        public int Count_Media2 { get; set; } = -1;

        public int Count_Media3 { get; set; } = -1;

        public int Count_Media4 { get; set; } = -1;

        public int Count_Media5 { get; set; } = -1;

        public int Count_MediaOther { get; set; } = -1;

        public int FaxSendTime { get; set; } = -1;


        /// <summary>
        /// Like the -1 counters, this starts at an explicit unknown member, so an unset restriction
        /// can be told apart from a real one.
        /// </summary>
        public faxPortRestrictions FaxPortRestriction { get; set; } = faxPortRestrictions.Unknouwn;

        /// <summary>
        /// Neither balance object has an initializer, so both stay null until they are assigned.
        /// Check them before reading their members.
        /// </summary>
        public AccountsBalanceItemValue BalItemValue
        {
            get;
            set;
        }

        public AccountsBalanceLimitValue BalLimitValue
        {
            get;
            set;
        }

        /// <summary>
        /// These reference numbers also start at -1, so -1 means no reference has been assigned
        /// yet.
        /// </summary>
        public int PrinterCSetRef { get; set; } = -1;

        public int CopierCSetRef { get; set; } = -1;

        public int FaxCSetRef { get; set; } = -1;

        public int ScannerCSetRef { get; set; } = -1;

        public int FaxReceiveCSetRef { get; set; } = -1;

        public int MediaKindCSetRef { get; set; } = -1;

        public int CopyScannerCSetRef { get; set; } = -1;

        public int OtherScannerCSetRef { get; set; } = -1;

        public int DuplexPrintCSetRef { get; set; } = -1;

        public int SimplexPrintCSetRef { get; set; } = -1;
        #endregion
    }
}
