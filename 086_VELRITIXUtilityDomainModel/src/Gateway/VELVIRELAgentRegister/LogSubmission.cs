/*
 * Maps the log submission settings of an agent registration exchange to XML: polling interval,
 * report type and format, an upload URL and a reporting time. Each property only wraps a private
 * field, and XmlSerializer binds it to the snake_case element named in its attribute.
 */
using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class LogSubmission
    {

        #region Private field declaration

        private int pollingInterval;

        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.ReportType reportType;

        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.ReportFormatType format;

        private string uploadUrl;

        private string reportingTime;

        #endregion Private field declaration

        #region Public property declaration

        /// <summary>
        /// A missing polling_interval element leaves the value at 0.
        /// </summary>
        [XmlElement("polling_interval")]
        public int PollingInterval
        {

            get { return this.pollingInterval; }

            set { this.pollingInterval = value; }

        }

        /// <summary>
        /// The element text must match a member of the enum, or its XmlEnum name if one is set,
        /// otherwise XmlSerializer throws while reading.
        /// </summary>
        [XmlElement("report_type")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.ReportType ReportType
        {

            get { return this.reportType; }

            set { this.reportType = value; }

        }

        /// <summary>
        /// The property is named ReportFormatType, but its field and element are format, and the
        /// element name alone decides the XML.
        /// </summary>
        [XmlElement("format")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.ReportFormatType ReportFormatType
        {

            get { return this.format; }

            set { this.format = value; }

        }

        [XmlElement("upload_url")]
        public string UploadURL
        {

            get { return this.uploadUrl; }

            set { this.uploadUrl = value; }

        }

        /// <summary>
        /// Kept as a string, so XmlSerializer neither parses nor checks the time format.
        /// </summary>
        [XmlElement("reporting_time")]
        public string ReportingTime
        {

            get { return this.reportingTime; }

            set { this.reportingTime = value; }

        }

        #endregion Public property declaration
    }
}
