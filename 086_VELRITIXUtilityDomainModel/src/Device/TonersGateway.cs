/*
 * Extends Toners with coverage fields for gateways, each serialised under the camelCase name in
 * its DataMember attribute. The coverage values follow one pattern: a job kind (total, copy,
 * printer, fax), a colour, and an Avg or Usage figure, which gives twelve numbers for each kind.
 * Every field is nullable, so a value that is not reported stays null rather than 0, and readers
 * must check HasValue before using one.
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Toner levels together with the toner coverage (average and usage per colour) that gateway
    /// devices report for a period, in total and for copy, printer and fax jobs.
    /// </summary>
    [DataContract(Name = "tonersGateway")]
    public class TonersGateway : Toners
    {
        /// <summary>
        /// Start of the coverage period as the numeric time the device reports.
        /// </summary>
        [DataMember(Name = "periodStartDate")]
        public long? PeriodStartDate { get; set; }

        /// <summary>
        /// End of the coverage period as the numeric time the device reports.
        /// </summary>
        [DataMember(Name = "periodEndDate")]
        public long? PeriodEndDate { get; set; }

        /// <summary>
        /// Total group: black comes in three Avg/Usage pairs (Total, Color, Monochrome), and cyan,
        /// magenta and yellow in one pair each; the copy, printer and fax groups below repeat this
        /// layout exactly.
        /// </summary>
        [DataMember(Name = "totalBlackTotalAvg")]
        public long? TotalBlackTotalAvg { get; set; }

        [DataMember(Name = "totalBlackTotalUsage")]
        public long? TotalBlackTotalUsage { get; set; }

        /// <summary>
        /// The Color and Monochrome black pairs are separate fields; nothing in this class adds
        /// them up into the Total pair.
        /// </summary>
        [DataMember(Name = "totalBlackColorAvg")]
        public long? TotalBlackColorAvg { get; set; }

        [DataMember(Name = "totalBlackColorUsage")]
        public long? TotalBlackColorUsage { get; set; }

        [DataMember(Name = "totalBlackMonochromeAvg")]
        public long? TotalBlackMonochromeAvg { get; set; }

        [DataMember(Name = "totalBlackMonochromeUsage")]
        public long? TotalBlackMonochromeUsage { get; set; }

        /// <summary>
        /// Cyan, magenta and yellow have no Color/Monochrome split, only one Avg and one Usage
        /// each.
        /// </summary>
        [DataMember(Name = "totalCyanAvg")]
        public long? TotalCyanAvg { get; set; }

        [DataMember(Name = "totalCyanUsage")]
        public long? TotalCyanUsage { get; set; }

        [DataMember(Name = "totalMagentaAvg")]
        public long? TotalMagentaAvg { get; set; }

        [DataMember(Name = "totalMagentaUsage")]
        public long? TotalMagentaUsage { get; set; }

        [DataMember(Name = "totalYellowAvg")]
        public long? TotalYellowAvg { get; set; }

        [DataMember(Name = "totalYellowUsage")]
        public long? TotalYellowUsage { get; set; }

        /// <summary>
        /// Copy group: the same twelve fields as the total group, with the copy prefix on both the
        /// property and the JSON name.
        /// </summary>
        [DataMember(Name = "copyBlackTotalAvg")]
        public long? CopyBlackTotalAvg { get; set; }

        [DataMember(Name = "copyBlackTotalUsage")]
        public long? CopyBlackTotalUsage { get; set; }

        [DataMember(Name = "copyBlackColorAvg")]
        public long? CopyBlackColorAvg { get; set; }

        [DataMember(Name = "copyBlackColorUsage")]
        public long? CopyBlackColorUsage { get; set; }

        [DataMember(Name = "copyBlackMonochromeAvg")]
        public long? CopyBlackMonochromeAvg { get; set; }

        [DataMember(Name = "copyBlackMonochromeUsage")]
        public long? CopyBlackMonochromeUsage { get; set; }

        [DataMember(Name = "copyCyanAvg")]
        public long? CopyCyanAvg { get; set; }

        [DataMember(Name = "copyCyanUsage")]
        public long? CopyCyanUsage { get; set; }

        [DataMember(Name = "copyMagentaAvg")]
        public long? CopyMagentaAvg { get; set; }

        [DataMember(Name = "copyMagentaUsage")]
        public long? CopyMagentaUsage { get; set; }

        [DataMember(Name = "copyYellowAvg")]
        public long? CopyYellowAvg { get; set; }

        [DataMember(Name = "copyYellowUsage")]
        public long? CopyYellowUsage { get; set; }

        /// <summary>
        /// Printer group: the same twelve fields again, with the printer prefix.
        /// </summary>
        [DataMember(Name = "printerBlackTotalAvg")]
        public long? PrinterBlackTotalAvg { get; set; }

        [DataMember(Name = "printerBlackTotalUsage")]
        public long? PrinterBlackTotalUsage { get; set; }

        [DataMember(Name = "printerBlackColorAvg")]
        public long? PrinterBlackColorAvg { get; set; }

        [DataMember(Name = "printerBlackColorUsage")]
        public long? PrinterBlackColorUsage { get; set; }

        [DataMember(Name = "printerBlackMonochromeAvg")]
        public long? PrinterBlackMonochromeAvg { get; set; }

        [DataMember(Name = "printerBlackMonochromeUsage")]
        public long? PrinterBlackMonochromeUsage { get; set; }

        [DataMember(Name = "printerCyanAvg")]
        public long? PrinterCyanAvg { get; set; }

        [DataMember(Name = "printerCyanUsage")]
        public long? PrinterCyanUsage { get; set; }

        [DataMember(Name = "printerMagentaAvg")]
        public long? PrinterMagentaAvg { get; set; }

        [DataMember(Name = "printerMagentaUsage")]
        public long? PrinterMagentaUsage { get; set; }

        [DataMember(Name = "printerYellowAvg")]
        public long? PrinterYellowAvg { get; set; }

        [DataMember(Name = "printerYellowUsage")]
        public long? PrinterYellowUsage { get; set; }

        /// <summary>
        /// Fax group: the same twelve fields with the fax prefix; the colour members exist here too
        /// and stay null when nothing is set.
        /// </summary>
        [DataMember(Name = "faxBlackTotalAvg")]
        public long? FaxBlackTotalAvg { get; set; }

        [DataMember(Name = "faxBlackTotalUsage")]
        public long? FaxBlackTotalUsage { get; set; }

        [DataMember(Name = "faxBlackColorAvg")]
        public long? FaxBlackColorAvg { get; set; }

        [DataMember(Name = "faxBlackColorUsage")]
        public long? FaxBlackColorUsage { get; set; }

        [DataMember(Name = "faxBlackMonochromeAvg")]
        public long? FaxBlackMonochromeAvg { get; set; }

        [DataMember(Name = "faxBlackMonochromeUsage")]
        public long? FaxBlackMonochromeUsage { get; set; }

        [DataMember(Name = "faxCyanAvg")]
        public long? FaxCyanAvg { get; set; }

        [DataMember(Name = "faxCyanUsage")]
        public long? FaxCyanUsage { get; set; }

        [DataMember(Name = "faxMagentaAvg")]
        public long? FaxMagentaAvg { get; set; }

        [DataMember(Name = "faxMagentaUsage")]
        public long? FaxMagentaUsage { get; set; }

        /// <summary>
        /// Last coverage pair; a new job kind would need its own twelve members and DataMember
        /// names, since nothing builds these names from parts.
        /// </summary>
        [DataMember(Name = "faxYellowAvg")]
        public long? FaxYellowAvg { get; set; }

        [DataMember(Name = "faxYellowUsage")]
        public long? FaxYellowUsage { get; set; }

        /// <summary>
        /// Whether the device is a color device (the color_mono column); null when not known.
        /// </summary>
        [DataMember(Name = "isColor")]
        public bool? IsColor { get; set; }
    }
}
