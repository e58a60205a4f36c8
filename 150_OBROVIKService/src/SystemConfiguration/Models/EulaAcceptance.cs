using System;
using Newtonsoft.Json;

namespace OBROVIK.Service.SystemConfiguration.Models
{
    /// <summary>
    /// Whether, by whom and when the end user licence agreement was accepted.
    /// </summary>
    public class EulaAcceptance
    {
        [JsonProperty("accepted")]
        public bool Accepted { get; set; }

        [JsonProperty("userLogin")]
        public string UserLogin { get; set; }

        [JsonProperty("date")]
        public DateTime Date { get; set; }
    }
}
