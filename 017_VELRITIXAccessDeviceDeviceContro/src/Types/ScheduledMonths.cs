using System;
using System.Text;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Describes the monthly schedule for any device
    /// <example>
    /// January 1, February 0, March 1, April 0, May 0, June 1,
    /// July 0,August 0, September 0, October 0, November 0, December 0
    /// </example>
    /// </summary>
    public sealed class ScheduledMonths : BaseDeviceControllerType
    {
        #region Scheduled Months
        /// <summary>
        /// Gets or sets a value indicating whether the month is January
        /// </summary>
        public bool? January { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is February
        /// </summary>
        public bool? February { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is March
        /// </summary>
        public bool? March { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is April
        /// </summary>
        public bool? April { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is May
        /// </summary>
        public bool? May { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is June
        /// </summary>
        public bool? June { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is July
        /// </summary>
        public bool? July { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is August
        /// </summary>
        public bool? August { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is September
        /// </summary>
        public bool? September { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is October
        /// </summary>
        public bool? October { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is November
        /// </summary>
        public bool? November { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the month is December
        /// </summary>
        public bool? December { get; set; }

        /// <summary>
        /// Adds the class Attribute
        /// </summary>
        protected override void Init()
        {
            // The listed order sets the order of the saved properties. Each month saves and loads
            // only if its name is listed here.
            savePropertiesNames.Add("January");
            savePropertiesNames.Add("February");
            savePropertiesNames.Add("March");
            savePropertiesNames.Add("April");
            savePropertiesNames.Add("May");
            savePropertiesNames.Add("June");
            savePropertiesNames.Add("July");
            savePropertiesNames.Add("August");
            savePropertiesNames.Add("September");
            savePropertiesNames.Add("October");
            savePropertiesNames.Add("November");
            savePropertiesNames.Add("December");
        }
        #endregion Scheduled Months

        /// <summary>
        /// Resets all months
        /// </summary>
        #region Method
        public void Reset()
        {
            // Every month goes back to null, meaning unset, and an unset month matches any value
            // in Equals.
            this.January = null;
            this.February = null;
            this.March = null;
            this.April = null;
            this.May = null;
            this.June = null;
            this.July = null;
            this.August = null;
            this.September = null;
            this.October = null;
            this.November = null;
            this.December = null;
        }

        /// <summary>
        /// Copy the Scheduled Months for the device
        /// </summary>
        /// <param name="scheduledMonths">Instance to copy the Scheduled MOnths</param>
        public void Copy(ScheduledMonths scheduledMonths)
        {
            // The argument must be non-null. All twelve values, including nulls, are copied over.
            this.January = scheduledMonths.January;
            this.February = scheduledMonths.February;
            this.March = scheduledMonths.March;
            this.April = scheduledMonths.April;
            this.May = scheduledMonths.May;
            this.June = scheduledMonths.June;
            this.July = scheduledMonths.July;
            this.August = scheduledMonths.August;
            this.September = scheduledMonths.September;
            this.October = scheduledMonths.October;
            this.November = scheduledMonths.November;
            this.December = scheduledMonths.December;
        }
        #endregion   Method

        /// <summary>
        /// Overriding the GetHashCode method
        /// </summary>
        /// <returns>Returns the value of month</returns>       
        #region Overrides
        public override int GetHashCode()
        {
            // Unset months add nothing to the hash. Because bool hashes are 1 or 0 and combined
            // with XOR, the result only reflects how many months are set to true, odd or even. For
            // example, January true and March true hash the same as all false.
            return
                (0 ^ (!this.January.HasValue ? 0 : this.January.GetHashCode())) ^
                (!this.February.HasValue ? 0 : this.February.GetHashCode()) ^
                (!this.March.HasValue ? 0 : this.March.GetHashCode()) ^
                (!this.April.HasValue ? 0 : this.April.GetHashCode()) ^
                (!this.May.HasValue ? 0 : this.May.GetHashCode()) ^
                (!this.June.HasValue ? 0 : this.June.GetHashCode()) ^
                (!this.July.HasValue ? 0 : this.July.GetHashCode()) ^
                (!this.August.HasValue ? 0 : this.August.GetHashCode()) ^
                (!this.September.HasValue ? 0 : this.September.GetHashCode()) ^
                (!this.October.HasValue ? 0 : this.October.GetHashCode()) ^
                (!this.November.HasValue ? 0 : this.November.GetHashCode()) ^
                (!this.December.HasValue ? 0 : this.December.GetHashCode());
        }

        /// <summary>
        /// Validates whether the month is equal or not
        /// </summary>
        /// <param name="obj">Class object as input</param>
        /// <returns>Returns the equality of month</returns>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            // Null or a different type gives false.
            var that = obj as ScheduledMonths;

            if (that != null)
            {
                // Each month follows a symmetric wildcard rule: a null on either side matches.
                // Only true against false fails, and one failing month makes the whole result
                // false.
                isEqual = (this.January == null || that.January == null) ||
                this.January == that.January;
                isEqual = isEqual &&
                    ((this.February == null || that.February == null) ||
                    this.February == that.February);

                isEqual = isEqual &&
                    ((this.March == null || that.March == null) ||
                    this.March == that.March);

                isEqual = isEqual &&
                    ((this.April == null || that.April == null) ||
                    this.April == that.April);

                isEqual = isEqual &&
                    ((this.May == null || that.May == null) ||
                    this.May == that.May);

                isEqual = isEqual &&
                    ((this.June == null || that.June == null) ||
                    this.June == that.June);

                isEqual = isEqual &&
                    ((this.July == null || that.July == null) ||
                    this.July == that.July);

                isEqual = isEqual &&
                    ((this.August == null || that.August == null) ||
                    this.August == that.August);

                isEqual = isEqual &&
                    ((this.September == null || that.September == null) ||
                    this.September == that.September);

                isEqual = isEqual &&
                    ((this.October == null || that.October == null) ||
                    this.October == that.October);

                isEqual = isEqual &&
                    ((this.November == null || that.November == null) ||
                    this.November == that.November);

                isEqual = isEqual &&
                    ((this.December == null || that.December == null) ||
                    this.December == that.December);
            }

            return isEqual;
        }

        /// <summary>
        /// Overriding methos ToString for the class Scheduled Months
        /// </summary>
        /// <returns>Returns month as string</returns>
        public override string ToString()
        {
            // Unset months print an empty value, as in " March ;".
            var toString = new StringBuilder();
            toString.AppendFormat(" January {0};", this.January);
            toString.AppendFormat(" February {0};", this.February);
            toString.AppendFormat(" March {0};", this.March);
            toString.AppendFormat(" April {0};", this.April);
            toString.AppendFormat(" May {0};", this.May);
            toString.AppendFormat(" June {0};", this.June);
            toString.AppendFormat(" July {0};", this.July);
            toString.AppendFormat(" August {0};", this.August);
            toString.AppendFormat(" September {0};", this.September);
            toString.AppendFormat(" October {0};", this.October);
            toString.AppendFormat(" November {0};", this.November);
            toString.AppendFormat(" December {0};", this.December);

            return toString.ToString();
        }
        #endregion Overrides        
    }
}
