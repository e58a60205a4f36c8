using System;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// These are the scheduled report item flags, with an unset flag meaning "don't care". They
    /// serialize through the property names listed in Init.
    /// </summary>
    public sealed class ScheduledReportItems : BaseDeviceControllerType
    {
        #region ScheduledReportItems

        /// <summary>
        /// Predicts whether the Counter Status is true or false
        /// </summary>
        public bool? CounterStatus { get; set; }

        /// <summary>
        /// Adds the class Attribute
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("CounterStatus");
        }
        #endregion ScheduledReportItems

        /// <summary>
        /// Resets the scheduled report items
        /// </summary>
        public void Reset()
        {
            // Null means "no preference", which matches anything in Equals.
            this.CounterStatus = null;
        }

        /// <summary>
        /// Copy the Scheduled Report Items
        /// </summary>
        /// <param name="scheduledReportItems">Instance copy the Report Items</param>
        public void Copy(ScheduledReportItems scheduledReportItems)
        {
            // The argument must be non-null, or this throws NullReferenceException.
            this.CounterStatus = scheduledReportItems.CounterStatus;
        }

        /// <summary>
        /// Overriding GetHasCode method
        /// </summary>
        /// <returns>Returns the value of CounterStatus</returns>        
        #region Overrides
        public override int GetHashCode()
        {
            // An unset status hashes to 0. Equals treats unset as a wildcard, so equal objects
            // don't always share a hash.
            return 0 ^ (!this.CounterStatus.HasValue ? 0 : this.CounterStatus.GetHashCode());
        }

        /// <summary>
        /// Validates whether the counter status values are same or not
        /// </summary>
        /// <param name="obj">Type of class object</param>
        /// <returns>Returns the equality of value</returns>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            var that = obj as ScheduledReportItems;
            if (that != null)
            {
                // If either side's status is unset the two match. Unlike ReportEmailSetting, this
                // rule is symmetric, and only two different set values are unequal.
                isEqual = (this.CounterStatus == null || that.CounterStatus == null) ||
                this.CounterStatus == that.CounterStatus;
            }

            return isEqual;
        }

        /// <summary>
        /// Override the ToString method of the Scheduled Report Items
        /// </summary>
        /// <returns>Returns the counter status in String</returns>
        public override string ToString()
        {
            return string.Format(" CounterStatus = {0};", this.CounterStatus);
        }
        #endregion Overrides
    }
}
