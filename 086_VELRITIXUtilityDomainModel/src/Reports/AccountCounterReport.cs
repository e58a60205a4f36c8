using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Rerpesents the AccountCounterReport.
    /// </summary>
    public class AccountCounterReport
    {
        /// <summary>
        /// Gets or sets the DeviceID
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the IPAddress.
        /// </summary>
        /// <value>
        /// The IPAddress.
        /// </value>
        public DeviceAgentInformation IpAddress { get; set; }

        /// <summary>
        /// Gets or sets the hostname.
        /// </summary>
        /// <value>
        /// The hostname.
        /// </value>
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AccountCounterReport"/> is color.
        /// </summary>
        /// <value>
        ///   <c>true</c> if color; otherwise, <c>false</c>.
        /// </value>
        public bool? IsColor { get; set; }

        /// <summary>
        /// Gets or sets the total printed pages.
        /// </summary>
        /// <value>
        /// The total printed pages.
        /// </value>
        public long? TotalPrintedPagesResult { get; set; }

        /// <summary>
        /// Gets or sets the total scanned pages.
        /// </summary>
        /// <value>
        /// The total scanned pages.
        /// </value>
        public long? TotalScannedPagesResult { get; set; }

        /// <summary>
        /// Gets or sets the print total.
        /// </summary>
        /// <value>
        /// The print total.
        /// </value>
        public long? PrintTotal { get; set; }

        /// <summary>
        /// Gets or sets the print full color.
        /// </summary>
        /// <value>
        /// The print full color.
        /// </value>
        public long? PrintFullColor { get; set; }

        /// <summary>
        /// Gets or sets the print full color level1.
        /// </summary>
        /// <value>
        /// The print full color level1.
        /// </value>
        public decimal? PrintFullColorLevel1 { get; set; }

        /// <summary>
        /// Gets or sets the print full color level2.
        /// </summary>
        /// <value>
        /// The print full color level2.
        /// </value>
        public decimal? PrintFullColorLevel2 { get; set; }

        /// <summary>
        /// Gets or sets the print full color level3.
        /// </summary>
        /// <value>
        /// The print full color level3.
        /// </value>
        public decimal? PrintFullColorLevel3 { get; set; }

        /// <summary>
        /// Gets or sets the print single color.
        /// </summary>
        /// <value>
        /// The print single color.
        /// </value>
        public long? PrintSingleColor { get; set; }

        /// <summary>
        /// Gets or sets the print mono color.
        /// </summary>
        /// <value>
        /// The print mono color.
        /// </value>
        public long? PrintMonoColor { get; set; }

        /// <summary>
        /// Gets or sets the copy total.
        /// </summary>
        /// <value>
        /// The copy total.
        /// </value>
        public long? CopyTotal { get; set; }

        /// <summary>
        /// Gets or sets the copy full color.
        /// </summary>
        /// <value>
        /// The copy full color.
        /// </value>
        public long? CopyFullColor { get; set; }

        /// <summary>
        /// Gets or sets the copy full color level1.
        /// </summary>
        /// <value>
        /// The copy full color level1.
        /// </value>
        public decimal? CopyFullColorLevel1 { get; set; }

        /// <summary>
        /// Gets or sets the copy full color level2.
        /// </summary>
        /// <value>
        /// The copy full color level2.
        /// </value>
        public decimal? CopyFullColorLevel2 { get; set; }

        /// <summary>
        /// Gets or sets the copy full color level3.
        /// </summary>
        /// <value>
        /// The copy full color level3.
        /// </value>
        public decimal? CopyFullColorLevel3 { get; set; }

        /// <summary>
        /// Gets or sets the copy single color.
        /// </summary>
        /// <value>
        /// The copy single color.
        /// </value>
        public long? CopySingleColor { get; set; }

        /// <summary>
        /// Gets or sets the copy mono color.
        /// </summary>
        /// <value>
        /// The copy mono color.
        /// </value>
        public long? CopyMonoColor { get; set; }

        /// <summary>
        /// Gets or sets the FAX receive.
        /// </summary>
        /// <value>
        /// The FAX receive.
        /// </value>
        public long? FAXReceive { get; set; }

        /// <summary>
        /// Gets or sets the scan total.
        /// </summary>
        /// <value>
        /// The scan total.
        /// </value>
        public long? ScanTotal { get; set; }

        /// <summary>
        /// Gets or sets the scan copy.
        /// </summary>
        /// <value>
        /// The scan copy.
        /// </value>
        public long? ScanCopy { get; set; }

        /// <summary>
        /// Gets or sets the scan FAX.
        /// </summary>
        /// <value>
        /// The scan FAX.
        /// </value>
        public long? ScanFAX { get; set; }

        /// <summary>
        /// Gets or sets the scan other.
        /// </summary>
        /// <value>
        /// The scan other.
        /// </value>
        public long? ScanOther { get; set; }

        /// <summary>
        /// Gets or sets the FAX transmission pages.
        /// </summary>
        /// <value>
        /// The FAX transmission pages.
        /// </value>
        public long? FAXTransmissionPages { get; set; }

        /// <summary>
        /// Gets or sets the FAX transmission time.
        /// </summary>
        /// <value>
        /// The FAX transmission time.
        /// </value>
        public string FAXTransmissionTime { get; set; }
    }
}
