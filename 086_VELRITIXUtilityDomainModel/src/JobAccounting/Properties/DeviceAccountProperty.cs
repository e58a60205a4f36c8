/*
 * Adds to the shared property settings the UI section the property belongs to, with no logic of
 * its own.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Properties
{
    public class DeviceAccountProperty : BaseProperty
    {
        #region Properties
        public DeviceAccountPropertiesUISection Section { get; set; }

        #endregion

    }
}
