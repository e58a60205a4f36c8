using VELRITIX.Utility.DomainModel.Reports;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// <para>Create AccountsListReport Model </para>
    /// </summary>
    public class AccountsListReport
    {
        #region Public Properties

        /// <summary>
        /// Account status
        /// </summary>
        public string AccountStatus { get; set; }

        /// <summary>
        /// Account Id
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// Account name
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Print Total
        /// </summary>
        public long? PrintTotal { get; set; }

        /// <summary>
        /// Print full color
        /// </summary>
        public long? PrintFullColor { get; set; }

        /// <summary>
        /// Print Full Color Level 1
        /// </summary>
        public decimal? PrintFullColorLevel1 { get; set; }

        /// <summary>
        /// Print Full Color Level 2
        /// </summary>
        public decimal? PrintFullColorLevel2 { get; set; }

        /// <summary>
        /// Print Full Color Level 3
        /// </summary>
        public decimal? PrintFullColorLevel3 { get; set; }

        /// <summary>
        /// Print Single Color
        /// </summary>
        public long? PrintSingleColor { get; set; }

        /// <summary>
        /// Print Mono Color
        /// </summary>
        public long? PrintMonoColor { get; set; }

        /// <summary>
        /// Copy Total
        /// </summary>
        public long? CopyTotal { get; set; }

        /// <summary>
        /// Copy Full Color
        /// </summary>
        public long? CopyFullColor { get; set; }

        /// <summary>
        /// Copy Full Color Level 1
        /// </summary>
        public decimal? CopyFullColorLevel1 { get; set; }

        /// <summary>
        /// Copy Full Color Level 2
        /// </summary>
        public decimal? CopyFullColorLevel2 { get; set; }

        /// <summary>
        /// Copy Full Color Level 3
        /// </summary>
        public decimal? CopyFullColorLevel3 { get; set; }

        /// <summary>
        /// Copy Single Color
        /// </summary>
        public long? CopySingleColor { get; set; }

        /// <summary>
        /// Copy Mono Color
        /// </summary>
        public long? CopyMonoColor { get; set; }

        /// <summary>
        /// FAX Receive
        /// </summary>
        public long? FAXReceive { get; set; }

        /// <summary>
        /// Scan Total
        /// </summary>
        public long? ScanTotal { get; set; }

        /// <summary>
        /// Scan Copy
        /// </summary>
        public long? ScanCopy { get; set; }

        /// <summary>
        /// Scan FAX
        /// </summary>
        public long? ScanFAX { get; set; }

        /// <summary>
        /// Scan Other
        /// </summary>
        public long? ScanOther { get; set; }

        /// <summary>
        /// FAX Transmission Pages
        /// </summary>
        public long? FAXTransmissionPages { get; set; }

        /// <summary>
        /// FAX Transmission Time
        /// </summary>
        public string FAXTransmissionTime { get; set; }

        #endregion

    }
}
