/*
 * Holds the schedule for maintenance mail: an interval kind, a ScheduledMonths selection, a day of
 * month, a day of week, a time and an hourly step. The five scalar settings are registered in
 * savePropertiesNames. ScheduledMonths is written and read as a nested "ScheduledMonths" XML
 * element by the FillXmlElement and ParceXmlElement overrides. Equals treats empty values on the
 * compared object as wildcards, and it compares the time only for interval kinds that
 * ScheduledReportIntervalHelper recognises as month, week or day.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using OBROVIK.Utility.Resources;
using System.Diagnostics.CodeAnalysis;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Represents container with settings for maintenance mail
    /// </summary>
    public class MaintenanceMailSendingIntervalSetting : BaseDeviceControllerType
    {
        #region Fields

        private string scheduledReportInterval;
        /// <summary>
        /// The constructor sets this to a new instance. Reset and Equals call into it without a
        /// null check, so assigning null makes them throw NullReferenceException.
        /// </summary>
        private ScheduledMonths scheduledMonths;
        /// <summary>
        /// Null means unset. In Equals, a null here on the compared object matches any value on
        /// this object.
        /// </summary>
        private uint? scheduledDayOfMonth;
        private string scheduledDayOfWeek;
        private uint? scheduledTime;
        private uint? scheduledEveryHour;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets value of ScheduledReportInterval
        /// </summary>
        public string ScheduledReportInterval
        {
            get { return scheduledReportInterval; }
            set { scheduledReportInterval = value; }
        }

        /// <summary>
        /// Gets or sets value of ScheduledMonths
        /// </summary>
        public ScheduledMonths ScheduledMonths
        {
            get { return scheduledMonths; }
            set { scheduledMonths = value; }
        }

        /// <summary>
        /// Gets or sets value of ScheduledDayOfMonth
        /// </summary>
        public uint? ScheduledDayOfMonth
        {
            get { return scheduledDayOfMonth; }
            set { scheduledDayOfMonth = value; }
        }

        /// <summary>
        /// Gets or sets value of ScheduledDayOfWeek
        /// </summary>
        public string ScheduledDayOfWeek
        {
            get { return scheduledDayOfWeek; }
            set { scheduledDayOfWeek = value; }
        }

        /// <summary>
        /// Gets or sets value of ScheduledTime
        /// </summary>
        public uint? ScheduledTime
        {
            get { return scheduledTime; }
            set { scheduledTime = value; }
        }

        /// <summary>
        /// Gets or sets value of ScheduledEveryHour
        /// </summary>
        public uint? ScheduledEveryHour
        {
            get { return scheduledEveryHour; }
            set { scheduledEveryHour = value; }
        }

        #endregion

        #region Construct

        /// <summary>
        /// Instantiates an instance of this class.
        /// </summary>
        public MaintenanceMailSendingIntervalSetting()
        {
            ScheduledMonths = new ScheduledMonths();
            // Runs after ScheduledMonths is created, since Reset delegates to it.
            Reset();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reset values of properties.
        /// </summary>
        public void Reset()
        {
            // Only ScheduledMonths is reset; the five scalar settings keep their values.
            ScheduledMonths.Reset();
        }

        #endregion

        /// <summary>
        /// ScheduledMonths is not listed here; FillXmlElement and ParceXmlElement below handle it
        /// as a child element.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("ScheduledReportInterval");
            savePropertiesNames.Add("ScheduledDayOfMonth");
            savePropertiesNames.Add("ScheduledDayOfWeek");
            savePropertiesNames.Add("ScheduledTime");
            savePropertiesNames.Add("ScheduledEveryHour");
        }

        public override void FillXmlElement(XElement xmlElement)
        {
            // base.FillXmlElement runs first, so the ScheduledMonths child is added after whatever
            // the base adds. When ScheduledMonths is null, no child is written.
            base.FillXmlElement(xmlElement);
            if (ScheduledMonths != null)
            {
                XElement xel = new XElement("ScheduledMonths");
                ScheduledMonths.FillXmlElement(xel);
                xmlElement.Add(xel);
            }
        }

        public override void ParceXmlElement(XmlElement xmlElement)
        {
            base.ParceXmlElement(xmlElement);

            // The foreach casts every child node to XmlElement, so the input is expected to hold
            // only element children. A matching child replaces ScheduledMonths with a fresh
            // instance. If several children match, the last one wins; if none match, the existing
            // instance is kept.
            foreach (XmlElement element in xmlElement.ChildNodes)
            {
                if (element.Name.Equals("ScheduledMonths"))
                {
                    ScheduledMonths = new ScheduledMonths();
                    ScheduledMonths.ParceXmlElement(element);
                }
            }
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            MaintenanceMailSendingIntervalSetting whereFrom = obj as MaintenanceMailSendingIntervalSetting;

            if (whereFrom != null)
            {
                // The comparison is asymmetric: empty strings and null numbers on whereFrom act as
                // wildcards, but those on this object do not. For example, with
                // whereFrom.ScheduledDayOfMonth null, any value here matches, while whereFrom at 5
                // and this at null gives false. Strings are compared ordinally, and
                // ScheduledMonths must pass its own Equals.
                result = 
                    (
                    string.IsNullOrEmpty(whereFrom.ScheduledReportInterval) 
                    || string.CompareOrdinal(ScheduledReportInterval, whereFrom.ScheduledReportInterval) == 0
                    ) 
                    && ScheduledMonths.Equals(whereFrom.ScheduledMonths)
                    && (!whereFrom.ScheduledDayOfMonth.HasValue || ScheduledDayOfMonth == whereFrom.ScheduledDayOfMonth)
                    && (string.IsNullOrEmpty(whereFrom.ScheduledDayOfWeek)
                    || string.CompareOrdinal(ScheduledDayOfWeek, whereFrom.ScheduledDayOfWeek) == 0)
                    && IsScheduledTimeEqual(whereFrom.ScheduledTime)
                    && (!whereFrom.ScheduledEveryHour.HasValue || ScheduledEveryHour == whereFrom.ScheduledEveryHour);
            }
            return result;
        }

        /// <summary>
        /// Returns true when scheduledTime is null. Otherwise the times are compared only if
        /// IsMonth, IsWeek or IsDay accepts this object's ScheduledReportInterval. For any other
        /// interval the time is ignored, so 3 and 5 count as equal.
        /// </summary>
        public bool IsScheduledTimeEqual(uint? scheduledTime)
        {
            bool res = true;
            if (scheduledTime.HasValue)
            {
                if (ScheduledReportIntervalHelper.IsMonth(this.ScheduledReportInterval) || ScheduledReportIntervalHelper.IsWeek(this.ScheduledReportInterval)
                                                                        || ScheduledReportIntervalHelper.IsDay(this.ScheduledReportInterval))
                    res = (ScheduledTime == scheduledTime);
            }
            return res;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public override int GetHashCode()
        {
            // Combines the component hashes with XOR, skipping null strings and a null
            // ScheduledMonths; a null nullable contributes 0. Equal values in two numeric fields
            // cancel out: ScheduledDayOfMonth 5 and ScheduledTime 5 both hash to 5 and XOR to 0.
            int result = 0;

            if (ScheduledReportInterval != null)
            {
                result ^= ScheduledReportInterval.GetHashCode();
            }

            if (ScheduledMonths != null)
            {
                result ^= ScheduledMonths.GetHashCode();
            }            

            result ^= ScheduledDayOfMonth.GetHashCode();

            if (ScheduledDayOfWeek != null)
            {
                result ^= ScheduledDayOfWeek.GetHashCode();
            }

            result ^= ScheduledTime.GetHashCode();
            result ^= ScheduledEveryHour.GetHashCode();
            
            return result;
        }

        #region ToString members

        public override string ToString()
        {
            // Produces " Name = value;" pairs in property order, with null values printed as empty
            // text. ScheduledMonths appears through its own ToString.
            StringBuilder result = new StringBuilder();
            result.AppendFormat(@" ScheduledReportInterval = {0};", ScheduledReportInterval);
            result.AppendFormat(@" ScheduledMonths = {0};", ScheduledMonths);
            result.AppendFormat(@" ScheduledDayOfMonth = {0};", ScheduledDayOfMonth);
            result.AppendFormat(@" ScheduledDayOfWeek = {0};", ScheduledDayOfWeek);
            result.AppendFormat(@" ScheduledTime = {0};", ScheduledTime);
            result.AppendFormat(@" ScheduledEveryHour = {0};", ScheduledEveryHour);

            return result.ToString();
        }

        #endregion
    }
}
