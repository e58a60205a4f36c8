/*
 * Holds the display and validation settings shared by property descriptors: read-only and
 * non-empty flags, allowed values, an optional numeric range and step, UI ordering and an enabled
 * constraint; it only stores them.
 */
using System;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Properties
{
    public class BaseProperty
    {

        #region Properties
        public bool ReadOnly { get; set; }

        public string[] Values { get; set; }

        public string Type { get; set; }

        public int UiOrderNumber { get; set; }

        public int? Min { get; set; }

        public int? Max { get; set; }

        public int? Step { get; set; }

        public EnabledConstraint Enabled { get; set; }

        public bool NotEmpty { get; set; }
        #endregion

    }
}
