/*
 * Bundles device account settings, their constraints, per-account property values and a merge
 * preference into one contract. Its contract name, setDeviceAccountSettingsParams, is the same one
 * SetDeviceAccountSettingsParams declares, so both serialize under that name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "setDeviceAccountSettingsParams")]
    public class JobAccountingInfo
    {
        [DataMember(Name = "settings")]
        public SetDeviceAccountSettingsParams Settings { get; set; }

        [DataMember(Name = "settingsConstraints")]
        public DeviceAccountSettingsConstraints SettingsConstraints { get; set; }

        [DataMember(Name = "accounts")]
        public List<UiAccountProp> Accounts { get; set; }

        [DataMember(Name = "mergePreference")]
        public MergePreference MergePreference { get; set; }
    }
}
