namespace VELRITIX.Service.SmartDiscovery.Service.Models
{
    /// <summary>
    /// Each bound is kept twice, as printable text and as a long number, and the code keeps no link
    /// between the pair, so whoever sets one form must set the other too.
    /// </summary>
    public class IpRange
    {
        /// <summary>
        /// fist available ip in scan range, printable network representation
        /// </summary>
        public string LowerBound { get; set; }

        /// <summary>
        /// fist available ip in scan range, decimal number representation
        /// </summary>
        public long LowerBoundLong { get; set; }

        /// <summary>
        /// last available ip in scan range, printable network representation
        /// </summary>
        public string UpperBound { get; set; }

        /// <summary>
        /// last available ip in scan range, decimal number representation
        /// </summary>
        public long UpperBoundLong { get; set; }

        /// <summary>
        /// center of range in network representation
        /// </summary>
        public string Center { get; set; }

        /// <summary>
        /// center of range in decimal representation
        /// </summary>
        public long CenterLong { get; set; }

        /// <summary>
        /// [0, 1] number: factor; 0 - is center; 1 - edge
        /// </summary>
        public double DistanceFactor { get; set; }

        /// <summary>
        /// hosts amount in initial cluster
        /// </summary>
        public long OriginalClusterSize { get; set; }

        /// <summary>
        /// amount of hosts to scan, in decimal representation
        /// </summary>
        public long RangeSize { get; set; }

        /// <param name="ip">ip address to check if is in range</param>
        public bool InRange(long ip)
        {
            // Both bounds are inclusive, so the first and last addresses of the range count as
            // inside it; with lower 10 and upper 20, both 10 and 20 return true.
            return ip <= UpperBoundLong && ip >= LowerBoundLong;
        }
    }

    /// <summary>
    /// These tuning values for the scan are all compile-time constants, so a change needs a rebuild
    /// of every assembly that reads them.
    /// </summary>
    public class SmartDiscoveryConstants
    {
        public const int Breaks = 3;
        public const double DistanceFromBound = 0.1;
        public const double PossibleHitRate = 1.8;
    }
}
