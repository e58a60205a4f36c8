using System;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// This type describes the Report E-mail Settings
    /// </summary>
    public sealed class ReportEmailSetting : BaseDeviceControllerType
    {
        /// <summary>
        /// The event report items element name for
        /// device controller configuration serialization
        /// </summary>
        public const string EventReportItemsElementName = "EventReportItems";

        /// <summary>
        /// The scheduled report items element name for
        /// device controller configuration serialization
        /// </summary>
        public const string ScheduledReportItemsElementName = "ScheduledReportItems";

        /// <summary>
        /// The scheduled months element name for 
        /// device controller configuration serialization
        /// </summary>
        public const string ScheduledMonthsElementName = "ScheduledMonths";

        /// <summary>
        /// E-mail address of the recipient for the Report.
        /// </summary>
        public string RecipientEmailAddress { get; set; }

        /// <summary>
        /// Email subject for all the email report.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Simple Report Item Type desribe all event items.
        /// </summary>
        public EventReportItems EventReportItems { get; set; }       

        /// <summary>
        /// specifies Event (Log) report intervals in seconds.
        /// </summary>
        public uint? EventReportInterval { get; set; }

        /// <summary>
        /// Simple Report Item Type desribe all schedule items.
        /// </summary>
        public ScheduledReportItems ScheduledReportItems { get; set; }

        /// <summary>
        /// specifies Scheduled report interval in Day(s), Week(s) or Month(s).
        /// </summary>
        public string ScheduledReportInterval { get; set; }

        /// <summary>
        /// Scheduled Months.
        /// </summary>
        public ScheduledMonths ScheduledMonths { get; set; }

        /// <summary>
        /// Specifies the day of the month when the report should be sent
        /// </summary>
        public uint? ScheduledDayOfMonth { get; set; }

        /// <summary>
        /// Specifies the day of the week when the report should be sent
        /// </summary>
        public string ScheduledDayOfWeek { get; set; }

        /// <summary>
        /// Specifies the scheduled time of day when the report should be sent
        /// </summary>
        public uint? ScheduledTime { get; set; }

        /// <summary>
        /// Interval to send Scheduled report in hours
        /// </summary>        
        public uint? ScheduledEveryHour { get; set; }

        /// <summary>
        /// Initializes a new instance of the ReportEmailSetting class
        /// </summary>
        public ReportEmailSetting()
        {
            // The sub-objects are created before Reset, because Reset calls into them and would
            // throw on null.
            EventReportItems = new EventReportItems();
            ScheduledReportItems = new ScheduledReportItems();
            ScheduledMonths = new ScheduledMonths();

            Reset();
        }

        /// <summary>
        /// Resets the recipient, the subject and the report items
        /// </summary>
        public void Reset()
        {
            // Reset leaves the interval, day and time fields untouched. Only the recipient, the
            // subject and the item and month flags are cleared.
            RecipientEmailAddress = null;
            Subject = null;

            EventReportItems.Reset();

            ScheduledReportItems.Reset();
            ScheduledMonths.Reset();
        }

        /// <summary>
        /// Adds the class Attribute
        /// </summary>
        protected override void Init()
        {
            // EventReportItems, ScheduledReportItems and ScheduledMonths are left out of this list
            // on purpose. They are written as child elements by FillXmlElement instead.
            savePropertiesNames.Add("RecipientEmailAddress");
            savePropertiesNames.Add("Subject");
            savePropertiesNames.Add("EventReportInterval");
            
            savePropertiesNames.Add("ScheduledReportInterval");
            savePropertiesNames.Add("ScheduledDayOfMonth");
            savePropertiesNames.Add("ScheduledDayOfWeek");
            savePropertiesNames.Add("ScheduledTime");
            savePropertiesNames.Add("ScheduledEveryHour");
        }

        /// <summary>
        /// Fill the Xml element
        /// </summary>
        /// <param name="xmlElement">the XML to add element</param>
        public override void FillXmlElement(XElement xmlElement)
        {
            // The base writes the properties listed in Init, and then the nested objects are added
            // as named child elements. ParceXmlElement reads them back by these same element
            // names.
            base.FillXmlElement(xmlElement);

            /// Fill the Event report items
            if (EventReportItems != null)
            {
                var eventReportItemsElement = new XElement(EventReportItemsElementName);
                EventReportItems.FillXmlElement(eventReportItemsElement);
                xmlElement.Add(eventReportItemsElement);
            }

            // Fill the Scheduled report items
            if (ScheduledReportItems != null)
            {
                var scheduledReportItemsElement = new XElement(ScheduledReportItemsElementName);
                ScheduledReportItems.FillXmlElement(scheduledReportItemsElement);
                xmlElement.Add(scheduledReportItemsElement);
            }

            // Fill the Scheduled Months
            if (ScheduledMonths != null)
            {
                var scheduledMonthsElement = new XElement(ScheduledMonthsElementName);
                ScheduledMonths.FillXmlElement(scheduledMonthsElement);
                xmlElement.Add(scheduledMonthsElement);
            }
        }

        /// <summary>
        /// Parce the Xml element
        /// </summary>        
        /// <param name="xmlElement">the parced document</param>
        public override void ParceXmlElement(XmlElement xmlElement)
        {
            base.ParceXmlElement(xmlElement);

            // The foreach casts every child node to XmlElement. A text or comment node among the
            // children would throw InvalidCastException.
            foreach (XmlElement element in xmlElement.ChildNodes)
            {
                /// Parce the Event report items
                if (element.Name.Equals(EventReportItemsElementName))
                {
                    EventReportItems = new EventReportItems();
                    EventReportItems.ParceXmlElement(element);
                }

                /// Parce the Scheduled report items
                else if (element.Name.Equals(ScheduledReportItemsElementName))
                {
                    ScheduledReportItems = new ScheduledReportItems();
                    ScheduledReportItems.ParceXmlElement(element);
                }

                /// Parce the Scheduled months
                else if (element.Name.Equals(ScheduledMonthsElementName))
                {
                    ScheduledMonths = new ScheduledMonths();
                    ScheduledMonths.ParceXmlElement(element);
                }
            }
        }

        /// <summary>
        /// Verifies the equality of the object that is supplied with
        /// the instance of object
        /// </summary>
        ///<param name="obj">the report email data to compare</param>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            ReportEmailSetting that = obj as ReportEmailSetting;
            // The comparison is one-sided: "that" holds the wanted settings and this instance
            // holds what the device reports. A null or empty field in "that" matches anything, so
            // a.Equals(b) need not equal b.Equals(a).
            if (that != null &&
                (string.IsNullOrEmpty(that.RecipientEmailAddress) ||
                string.CompareOrdinal(RecipientEmailAddress, that.RecipientEmailAddress) == 0) &&
                (string.IsNullOrEmpty(that.Subject) ||
                string.CompareOrdinal(Subject, that.Subject) == 0) &&
                EventReportItems.Equals(that.EventReportItems) &&
                (that.EventReportInterval == null ||
                EventReportInterval == that.EventReportInterval) &&
                ScheduledReportItems.Equals(that.ScheduledReportItems) &&
                (string.IsNullOrEmpty(that.ScheduledReportInterval) ||
                string.CompareOrdinal(ScheduledReportInterval, that.ScheduledReportInterval) == 0) &&
                ScheduledMonths.Equals(that.ScheduledMonths) &&
                (that.ScheduledDayOfMonth == null ||
                ScheduledDayOfMonth == that.ScheduledDayOfMonth) &&
                (string.IsNullOrEmpty(that.ScheduledDayOfWeek) ||
                string.CompareOrdinal(ScheduledDayOfWeek, that.ScheduledDayOfWeek) == 0) &&
                (that.ScheduledTime == null ||
                 IsScheduledTimeEqual(that.ScheduledTime)) &&
                (that.ScheduledEveryHour == null ||
                ScheduledEveryHour == that.ScheduledEveryHour))
            {
                    isEqual = true;
            }                    

            return isEqual;
        }

        /// <summary>
        /// Compare Schedeled time
        /// </summary>
        /// <param name="scheduledTime">Schedeled time to compare</param>
        /// <returns>True if Schedeled time equal or false </returns>
        public bool IsScheduledTimeEqual(uint? scheduledTime)
        {
            bool result = true;

            // For any other interval, such as an hourly one, the time is ignored and any value
            // matches. The interval checked here is this instance's, not the other one's.
            if (ScheduledReportIntervalHelper.IsMonth(ScheduledReportInterval) ||
                ScheduledReportIntervalHelper.IsWeek(ScheduledReportInterval) ||
                ScheduledReportIntervalHelper.IsDay(ScheduledReportInterval))
            {
                result = ScheduledTime == scheduledTime;
            }

            return result;
        }

        /// <summary>
        /// Generates a hashcode for the current report email setting
        /// </summary>        
        /// <returns>The generated hash code</returns>
        public override int GetHashCode()
        {
            // The hash mixes in fields that Equals treats as wildcards when unset. Two settings
            // that compare equal can still hash differently, so don't use these as hash keys.
            int hashCode = 0;
            if (RecipientEmailAddress != null) hashCode ^= RecipientEmailAddress.GetHashCode();
            if (Subject != null) hashCode ^= Subject.GetHashCode();

            if (EventReportItems != null) hashCode ^= EventReportItems.GetHashCode();
            // Nullable GetHashCode returns 0 when there is no value, so no null check is needed
            // here.
            hashCode ^= EventReportInterval.GetHashCode();

            if (ScheduledReportItems != null) hashCode ^= ScheduledReportItems.GetHashCode();
            if (ScheduledReportInterval != null) hashCode ^= ScheduledReportInterval.GetHashCode();
            if (ScheduledMonths != null) hashCode ^= ScheduledMonths.GetHashCode();
            hashCode ^= ScheduledDayOfMonth.GetHashCode();
            if (ScheduledDayOfWeek != null) hashCode ^= ScheduledDayOfWeek.GetHashCode();
            hashCode ^= ScheduledTime.GetHashCode();
            hashCode ^= ScheduledEveryHour.GetHashCode();
            
            return hashCode;
        }

        /// <summary>
        /// Overridden ToString method
        /// </summary>
        /// <returns>Method Return report email settings data to string</returns>
        public override string ToString()
        {
            // Each field is written as " Name = value;". Null values print as empty text.
            StringBuilder toString = new StringBuilder();
            toString.AppendFormat(" RecipientEmailAddress = {0};", RecipientEmailAddress);
            toString.AppendFormat(" Subject = {0};", Subject);
            
            toString.AppendFormat(" EventReportItems = {0}", EventReportItems);
            toString.AppendFormat(" EventReportInterval = {0};", EventReportInterval);

            toString.AppendFormat(" ScheduledReportItems = {0};", ScheduledReportItems);
            toString.AppendFormat(" ScheduledReportInterval = {0};", ScheduledReportInterval);
            toString.AppendFormat(" ScheduledMonths = {0};", ScheduledMonths);
            toString.AppendFormat(" ScheduledDayOfMonth = {0};", ScheduledDayOfMonth);
            toString.AppendFormat(" ScheduledDayOfWeek = {0};", ScheduledDayOfWeek);
            toString.AppendFormat(" ScheduledTime = {0};", ScheduledTime);
            toString.AppendFormat(" ScheduledEveryHour = {0};", ScheduledEveryHour);

            return toString.ToString();
        }
    }
}
