using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// Asks whether writing the given settings to the given devices needs a restart.
    /// </summary>
    [DataContract(Name = "isRestartOperationRequiredRequest")]
    public class IsRestartOperationRequiredRequest
    {
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }

        [DataMember(Name = "propertyIds")]
        public IEnumerable<int> PropertyIds { get; set; }
    }
}
