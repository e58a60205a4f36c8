/*
 * Holds the model name, serial number and host name that describe one discovery result.
 */
namespace NetGW.Worker.Discovery.Service.Models
{
    public class DiscoveryTarget
    {
		public string ModelName { get; set; }
		public string SerialNumber { get; set; }
		public string HostName { get; set; }
    }
}
