/*
 * Pairs UI-side account properties with device-side AccountsValue records. Both sequences start
 * null, and nothing here keeps them aligned or of equal length.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public class DeviceAccountValues
    {
        #region brain added

        public IEnumerable<UiAccountProp> UiValues
        {
            get;
            set;
        }

        public IEnumerable<AccountsValue> DeviceValues
        {
            get;
            set;
        }
        #endregion
    }
}
