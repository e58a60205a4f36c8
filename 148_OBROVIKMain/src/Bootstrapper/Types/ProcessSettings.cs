using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBROVIK.Main.Bootstrapper.Types
{
    /// <summary>
    /// One process of the settings file: what it is called, where it listens, which web root it
    /// serves and which service features it runs.
    /// </summary>
    public class ProcessSettings
    {
        /// <summary>
        /// The process id (the key of the process in the settings file).
        /// </summary>
        [JsonIgnore]
        public string ProcessId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// The host name the process listens on; empty means every address.
        /// </summary>
        [JsonProperty("host")]
        public string Host { get; set; }

        [JsonProperty("port")]
        public int Port { get; set; }

        [JsonProperty("portHttps")]
        public int PortHttps { get; set; }

        [JsonProperty("wwwRoot")]
        public string WwwRoot { get; set; }

        /// <summary>
        /// Whether the main process starts this process once it has started itself.
        /// </summary>
        [JsonProperty("autoStart")]
        public bool AutoStart { get; set; }

        /// <summary>
        /// The service features whose modules this process runs; empty or missing means all.
        /// </summary>
        [JsonProperty("features")]
        public List<string> Features { get; set; } = new List<string>();
    }
}
