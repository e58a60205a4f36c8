using System.Collections.Generic;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// The devices an update is for and the parts of their configuration it carries.
    /// </summary>
    public class DeviceConfigUpdate
    {
        public UpdateListEntry UpdateList { get; set; }

        public List<DeviceListEntry> DeviceListEntry { get; set; }
    }
}
