/*
 * Pairs UI settings, a map from integer key to string, with one device-side AccountsDeviceValue.
 * Both properties stay null until they are assigned.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public class DeviceAccountingSettingsValues
    {
        #region brain added
        public Dictionary<int, string> UiValues
        {
            get;
            set;
        }

        public AccountsDeviceValue DeviceValues
        {
            get;
            set;
        }
        #endregion
    }
}
