using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents a info to import a fixed group.
    /// </summary>
    [DataContract(Name = "groupInfo")]
    public class ImportFixedGroupInfo
    {
        /// <summary>
        /// Gets or sets a name of a group.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets devices to include into a group.
        /// </summary>
        [DataMember(Name = "devices")]
        public List<string> Devices { get; set; }
    }

    /// <summary>
    /// Represents a model to import fixed groups.
    /// </summary>
    [DataContract(Name = "importFixedGroupsModel")]
    public class ImportFixedGroupsModel
    {
        /// <summary>
        /// Gets or sets a <see cref="DeviceSelectorType"/> of a device selector to filter 
        /// the devices by this device selector.
        /// </summary>
        [DataMember(Name = "selectorType")]
        public DeviceSelectorType SelectorType { get; set; }

        /// <summary>
        /// Gets or sets a list of groups to import.
        /// </summary>
        [DataMember(Name = "groups")]
        public List<ImportFixedGroupInfo> Groups { get; set; }

        /// <summary>
        /// Checks whether the model can be imported.
        /// </summary>
        /// <param name="reason">a reason, why the model cannot be imported.</param>
        /// <returns>true, if the model can be imported, otherwise, false.</returns>
        public bool IsValid(out string reason)
        {
            // A list that is null or holds only null entries is rejected before the next check,
            // because All over an empty sequence returns true and would hide this case.
            if (this.Groups == null || this.Groups.Where(g => g != null).Count() == 0)
            {
                reason = "Groups to import are not specified";
                return false;
            }

            // there is no sense to import fixed groups without devices
            if (this.Groups.Where(g => g != null).All(g => string.IsNullOrWhiteSpace(g.Name) || g.Devices == null 
                || g.Devices.Where(d => !string.IsNullOrWhiteSpace(d)).Count() == 0))
            {
                // A single group with a non-blank name and at least one non-blank device id is
                // enough to pass; invalid groups beside it are not rejected here.
                reason = "There is no group that has a name specified and that contains devices";
                return false;
            }

            // On success reason is always null; callers should test the return value rather than
            // the reason.
            reason = null;
            return true;
        }
    }
}
