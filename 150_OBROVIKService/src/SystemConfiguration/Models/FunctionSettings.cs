using Newtonsoft.Json;

namespace OBROVIK.Service.SystemConfiguration.Models
{
    /// <summary>
    /// Functions of the program that can be switched on and off.
    /// </summary>
    public class FunctionSettings
    {
        [JsonProperty("enableSmartDiscovery")]
        public bool EnableSmartDiscovery { get; set; }
    }
}
