/*
 * Carries a CPU usage value and a memory usage value as doubles.
 */
namespace VELRITIX.Manager.Polling.Service
{
    public class ProcessUsage
    {
        public double cpuUsage { get; set; }
        public double memoryUsage { get; set; }
    }
}
