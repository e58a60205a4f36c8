/*
 * A BaseProperty extended with the DeviceAccountSettingsUISection it is placed in.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Properties
{
    public class DeviceAccountSettingsProperty : BaseProperty
    {
        public DeviceAccountSettingsUISection Section { get; set; }
    }
}
