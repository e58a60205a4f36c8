/*
 * Reacts to a very-high maintenance event by choosing which IPv4 addresses a discovery service
 * should rescan to find offline devices. It also later records how many devices are still offline
 * when that scan's task finishes. SmartDiscover loads device addresses and splits their sortable
 * values into three groups with Fisher–Jenks natural breaks. Each group becomes a small range
 * around its mean, or all collapse into one /24 when every address shares it; offline devices that
 * fall in no range are listed separately. Ranges are capped at ScanRangeThreshold addresses and
 * posted, with those loose addresses and a random device's connection parameters, to the discovery
 * service found through the registry client. The returned task id is stored with the offline
 * count, and UpdateResults updates that entry when a matching task-finished event arrives.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;
using VELRITIX.Service.SmartDiscovery.Service.Abstract;
using VELRITIX.Service.SmartDiscovery.Service.Models;
using VELRITIX.Utility.Communication;
using Routes = VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using ApplicationEvent = OBROVIK.Utility.DomainModel.Event.ApplicationEvent;
using ApplicationEventArgs = OBROVIK.Utility.DomainModel.Event.ApplicationEventArgs;



namespace VELRITIX.Service.SmartDiscovery.Service
{
    /// <summary>
    /// Holds no per-run state in fields: SmartDiscover rebuilds breaks, clusters and ranges from
    /// the data access layer on each call, and UpdateResults only touches entries keyed by task id.
    /// </summary>
    public class SmartDiscoveryService : ISmartDiscoveryService
    {
        /// <summary>
        /// Upper bound on the total number of addresses, summed over RangeSize, that
        /// BuildDiscoveryRangesFromRanges lets through; ranges past it are shortened or dropped.
        /// </summary>
        private const int ScanRangeThreshold = 15000;
        /// <summary>
        /// Supplies device addresses and reads and writes the smart-discovery entries keyed by the
        /// discovery task id.
        /// </summary>
        ISmartDiscoveryDataAccess _dataAccess = null;
        /// <summary>
        /// Used to look up the discovery service endpoint before each request in RecoverAddress and
        /// GetDefaultSettings.
        /// </summary>
        IRegistryClient _registryClient = null;
        private ILogger<ISmartDiscoveryService> _logger = null;
        #region constructor

        public SmartDiscoveryService(ISmartDiscoveryDataAccess dataAccess,
            IRegistryClient registryClient, ILogger<ISmartDiscoveryService> logger)
        {
            _dataAccess = dataAccess;
            _registryClient = registryClient;
            _logger = logger;
        }

        #endregion

        /// <summary>
        /// Manual trigger: resolves the registered service from the IoC container and feeds it a
        /// synthetic very-high maintenance event, the only level SmartDiscover acts on.
        /// </summary>
        public static void Test()
        {
            var smartDiscoveryService = IoC.Instance().Get<ISmartDiscoveryService>();
            var appEvent = new ApplicationEvent
            {
                EventType = ApplicationEventType.MaintenanceEvent,
                EventArgs = new ApplicationEventArgs
                {
                    Value =  JsonConvert.SerializeObject(new MaintenanceEventModel()
                    {
                        EventType = ApplicationEventType.MaintenanceEvent,
                        Level = MaintenanceLevel.VeryHigh,
                    })
                }
            };
            smartDiscoveryService.SmartDiscover(appEvent);
        }

        /// <summary>
        /// Returns early on any level below VeryHigh, when no usable IPv4 address exists, when no
        /// device is offline, or when there is nothing to scan. Otherwise it blocks until the
        /// discovery service returns a task id and records it.
        /// </summary>
        public void SmartDiscover(ApplicationEvent appEvent)
        {
            var maintenanceEventArgs = JsonConvert.DeserializeObject<MaintenanceEventModel>(appEvent.EventArgs.Value);
            // do nothing unless the maintenance level is very high
            if (maintenanceEventArgs.Level != MaintenanceLevel.VeryHigh)
                return;
            // The stopwatch only feeds the progress log lines.
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            _logger.LogInformation($"SmartDiscover: Very High Maintenance event detected, starting Smart Discovery");

            // Keep distinct ipv4 addresses with a valid sortable value
            var deviceIpInfos = _dataAccess.GetDeviceIps().Where(di => di.IpAddress != null && !di.IpAddress.Contains(':') && di.SortableIp >= 0)
                .DistinctBy(info => info.IpAddress);
            // The filter above is lazy, so each Count or Where below re-runs it over the sequence
            // from GetDeviceIps; DistinctBy keeps the first entry per address.
            if (deviceIpInfos.Count() <= 0)
            {
                _logger.LogInformation($"SmartDiscover: Found 0 IPV4 addresses");
                return;
            }
            // Nothing to do if no device is offline
            if (deviceIpInfos.Count(di => di.Status == DeviceStatus.Offline) == 0)
            {
                _logger.LogInformation($"SmartDiscover: all devices are connected");
                return;
            }
            _logger.LogInformation($"SmartDiscover: Retrieved {deviceIpInfos.Count()} IPV4 addresses");

            // The {3} placeholder interpolates the literal 3, matching the class count passed to
            // JenksNaturalBreaks below.
            _logger.LogInformation($"SmartDiscover: Running JenksNaturalBreaks on {3} breaks at {stopWatch.Elapsed.ToString()}");
            // Returns three devices whose sortable values mark the upper end of each class, e.g.
            // values 10, 12, 500, 510, 9000 in that order give breaks at 12, 510 and 9000.
            var breaks = JenksNaturalBreaks(3,deviceIpInfos);
            _logger.LogInformation($"SmartDiscover: JenksNaturalBreaks finished at {stopWatch.Elapsed.ToString()}");
            
            // Build clusters from it
            var clusters = BuildClustersFromBreaks(breaks, deviceIpInfos);
            // Clusters arrive in ascending break order. Each non-empty one becomes a narrow range
            // around its mean, or everything collapses into one /24 range when all addresses share
            // their first three octets.
            var ranges = GetRangesFromClusters(clusters);
            // Every offline device is a candidate; those inside a range are covered by the range
            // scan, and the rest are sent one by one as addresses.
            var outsidePing = deviceIpInfos.Where(di => di.Status == DeviceStatus.Offline);
            var outsideRange = GetOutsideRange(outsidePing, ranges);
            
            _logger.LogInformation($"SmartDiscover: Found {outsidePing.Count()} disconnected devices, " +
                                   $"{outsideRange.Count()} are outside calculated ranges");
            // If there is nothing to scan, do nothing
            if (ranges.Count() == 0 && outsideRange.Count() == 0)
            {
                _logger.LogInformation($"SmartDiscover: Skip smart discovery because of valid targets found");
                return;
            }

            // Picks the device whose connection parameters are reused for the whole discovery
            // task: a connected one when any exist, otherwise any device.
            var rnd = new Random();
            string randomDeviceId;
            if (deviceIpInfos.All(di => di.Status == DeviceStatus.Offline))
            {
                var ipCount = deviceIpInfos.Count();
                // rnd.Next(ipCount) yields 0 to ipCount-1, so Skip leaves at least one item for
                // First; e.g. with 4 devices and a draw of 3, the fourth device is chosen.
                randomDeviceId = deviceIpInfos.Skip(rnd.Next(ipCount)).First()
                    .DeviceId;
                // The device id is hashed before it is logged.
                _logger.LogInformation($"SmartDiscover: all devices are not connected, device id picked = { OBROVIK.Utility.Common.Security.LogProtector.Hash(randomDeviceId) }");
            }
            else
            {
                // Reaching this branch means at least one device is not offline, so ipCount is at
                // least 1.
                var ipCount = deviceIpInfos.Where(info => info.Status != DeviceStatus.Offline).Count();
                randomDeviceId = deviceIpInfos.Where(info => info.Status != DeviceStatus.Offline)
                    .Skip(rnd.Next(ipCount)).First()
                    .DeviceId;
                _logger.LogInformation($"SmartDiscover: some devices are connected, device id picked = { OBROVIK.Utility.Common.Security.LogProtector.Hash(randomDeviceId) }");
            }
            var deviceConnectionParams = GetDeviceConnectionParams(randomDeviceId);
            
            // Each part is null when it has no entries; the earlier check guarantees at least one
            // of them is set.
            var discoveryDetails =
                new DiscoveryDetails()
                {
                    ByAddresses = outsideRange.Count() <= 0 ? null : new ByAddresses()
                    {
                        Addresses = outsideRange.Select(info => info.IpAddress)
                    },
                    ByRangesAddresses = ranges.Count() <= 0 ? null : new ByRangesAddresses()
                    {
                        RangesAddresses = BuildDiscoveryRangesFromRanges(ranges)
                    },
                    DiscoveryOperationMode = DiscoveryOperationMode.Offline,
                    DeviceConnectionParams = deviceConnectionParams
                };
            // .Result blocks the calling thread until the discovery service answers. A failed
            // lookup, request or parse surfaces as an AggregateException, and no smart-discovery
            // entry is recorded.
            var taskId = RecoverAddress(discoveryDetails).Result;
            _logger.LogInformation($"SmartDiscover: DiscoveryManager received with {taskId}: {outsidePing.Count()} disconnected devices, " +
                                   $"ending SmartDiscovery at {stopWatch.Elapsed.ToString()}");
            _logger.LogInformation($"SmartDiscover: {ranges.Sum(range => range.RangeSize)} clustered ips + {outsideRange.Count()} outside disconnected ips sent to DiscoveryManager.");
            // Assumes 50 parallel workers and 20 s per address, in integer arithmetic: 15000
            // addresses give 15000*20/60/50 = 100 minutes, and fewer than 150 addresses round down
            // to 0.
            _logger.LogInformation($"SmartDiscover: Assuming a 20(s) communication timeout w/ max worker availability, expected runtime is {((ranges.Sum(range => range.RangeSize)) + outsideRange.Count()) * 20 / 60 / 50} minutes");
            // The entry added next pairs the task id with the offline count at launch;
            // UpdateResults later passes a fresh count for the same task id.
            stopWatch.Stop();
            
            // record the smart discovery entry
            _dataAccess.AddSmartDiscoveryEntry(taskId, deviceIpInfos.Count(di => di.Status == DeviceStatus.Offline));
          
        }

     
        
        /// <summary>
        /// Ranges are taken in the given order, and whole ranges are kept while the running total
        /// stays at or below the threshold. The range that crosses it is shortened at its upper end
        /// by the overshoot, and the rest are dropped. Example: sizes 10000 and 8000 keep the first
        /// whole, then delta 3000 trims the second to 5000 addresses, for 15000 in all.
        /// </summary>
        private IEnumerable<DiscoveryRange> BuildDiscoveryRangesFromRanges(IEnumerable<IpRange> ranges)
        {
            try
            {
                // At or under the threshold this branch is skipped, and every range is returned
                // unchanged by the projection at the end.
                if (ranges.Sum(range => range.RangeSize) > ScanRangeThreshold)
                {
                    var limitedRanges = new List<DiscoveryRange>();
                    // calculate limited ranges based on Threshold
                    var currSum = 0L;
                    foreach (var ipRange in ranges)
                    {
                        currSum += ipRange.RangeSize;
                        var delta = currSum - ScanRangeThreshold;
                        _logger.LogInformation("GetLimitedRanges: Delta: " + delta.ToString());
                        if (delta <= 0)
                        {
                            _logger.LogInformation("GetLimitedRanges: Add.1 StartIp: " + ipRange.LowerBound + ", EndIp: " +
                                                   ipRange.UpperBound);
                            limitedRanges.Add(new DiscoveryRange()
                            {
                                StartIp = ipRange.LowerBound,
                                EndIp = ipRange.UpperBound,
                            });
                        }
                        else
                        {
                            // IpRange must be a class for this assignment to compile, so the
                            // shortened upper bound is also visible through the caller's ranges
                            // list.
                            ipRange.UpperBoundLong -= delta;
                            // A range is only added if something remains after the trim; when
                            // delta covers the whole range it is dropped and only logged.
                            if (ipRange.UpperBoundLong > ipRange.LowerBoundLong)
                            {
                                ipRange.UpperBound = GetIntToSmartPingFormat(ipRange.UpperBoundLong);
                                _logger.LogInformation("GetLimitedRanges: Add.2 StartIp: " + ipRange.LowerBound + ", EndIp: " +
                                                       ipRange.UpperBound);
                                limitedRanges.Add(new DiscoveryRange()
                                {
                                    StartIp = ipRange.LowerBound,
                                    EndIp = ipRange.UpperBound,
                                });
                            }
                            else
                            {
                                _logger.LogError(
                                    $"GetLimitedRanges: Add.2 - ERROR: LowerBoundLong({ipRange.LowerBoundLong}) > UpperBoundLong({ipRange.UpperBoundLong})");
                            }
                            // The threshold has been reached, so later ranges are never
                            // considered.
                            break;
                        }
                    }
                    return limitedRanges;
                }
            }
            catch (Exception e)
            {
                // After any exception the method falls through to the projection below, which
                // returns every range with its current bounds.
                _logger.LogError(1, e, $"An exception occurred during checking of the addresses ranges.");
            }
            return ranges.Select(range => new DiscoveryRange()
            {
                StartIp = range.LowerBound,
                EndIp = range.UpperBound,
            });
        }

        /// <summary>
        /// Handles task-finished events. It acts only when the operation types include
        /// DiscoveryOfJalrovikDevices and the task id is still unresolved, then stores the current
        /// disconnected-device count against that task; any other event leaves storage untouched.
        /// </summary>
        public void UpdateResults(ApplicationEvent appEvent)
        {
            var args = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(appEvent.EventArgs.Value);
            if (!args.OperationTypes.Contains(OperationType.DiscoveryOfJalrovikDevices)) return;
            if (!_dataAccess.GetUnresolvedTaskIds().Contains(args.TaskId)) return;
            var offlineDeviceCount = _dataAccess.GetDisconnectedDeviceCount();
            _logger.LogDebug($"SmartDiscoveryService(): Updating task {args.TaskId} with offlineCount {offlineDeviceCount}");
            _dataAccess.UpdateSmartDisoveryEntry(args.TaskId, offlineDeviceCount);
        }

        /// <summary>
        /// Builds the same Fisher–Jenks tables as JenksNaturalBreaks from a class count and
        /// returns, per class, the device at that class's upper value. The overload below instead
        /// takes break devices and buckets addresses between them.
        /// </summary>
        private static IEnumerable<DeviceIpInfo> BuildClustersFromBreaks(int breaksSize,
            IEnumerable<DeviceIpInfo> deviceIpInfos)
        {
            // Insert placeholders for clustering in map form, first comparison map = 1st cluster
            var clusters = new List<DeviceIpInfo>();
            // Placeholder entries with SortableIp 0, one per class, overwritten by the
            // backtracking at the end.
            for (var i = 0; i < breaksSize; i++)
            {
                clusters.Add(new DeviceIpInfo
                {
                    SortableIp = 0,
                });
            }
            // shadow copy to array
            var breaks = deviceIpInfos.Select(info => info.SortableIp).ToArray();
            // breaks holds values in the sequence's own order, captured before deviceIpInfos is
            // reassigned to a sorted sequence; only the lookups by value use the sorted one.
            var breaksListCount = deviceIpInfos.Count();
            deviceIpInfos = deviceIpInfos.OrderBy(info => info.SortableIp);
            
            
            var lowerClassLimits = new double[breaksListCount + 1, breaksSize + 1];
            var varianceCombinations = new double[breaksListCount + 1, breaksSize + 1];
            for (var i = 1; i <= breaksSize; i++)
            {
                lowerClassLimits[1, i] = 1;
                varianceCombinations[1, i] = 0;
                for (var j = 2; j <= breaksListCount; j++)
                {
                    // Rows 2 and up start at int.MaxValue so that the first candidate cost below
                    // can replace them.
                    varianceCombinations[j, i] = int.MaxValue;
                }
            }
            var sums = 0.0;
            for (var i = 2; i <= breaksListCount; i++)
            {
                var sumX = 0.0;
                var sumY = 0.0;
                var w = 0.0;
                for (var j = 1; j <= i; j++)
                {
                    var lowerClassLimit = i - j + 1;
                    double val = breaks[lowerClassLimit - 1];
                    sumY += val * val;
                    sumX += val;
                    w += 1.0;
                    sums = sumY - (sumX * sumX) / w;
                    var previousClassEnd = lowerClassLimit - 1;
                    if (previousClassEnd == 0)
                    {
                        continue;
                    }

                    for (var l = 2; l <= breaksSize; l++)
                    {
                        // The candidate is taken when it is not worse, so on ties a later j,
                        // meaning an earlier start for the last class, wins.
                        if (!(varianceCombinations[i, l] < sums + varianceCombinations[previousClassEnd, l - 1]))
                        {
                            lowerClassLimits[i, l] = lowerClassLimit;
                            varianceCombinations[i, l] = sums + varianceCombinations[previousClassEnd, l - 1];
                        }
                    }
                }

                // After the inner loop, sums covers positions 1 to i, which is the cost of putting
                // the whole prefix in one class.
                lowerClassLimits[i, 1] = 1;
                varianceCombinations[i, 1] = sums;
            }
            //add last ip to the cluster
            clusters[breaksSize-1] = deviceIpInfos.Where(e => e.SortableIp == breaks[breaksListCount - 1])
                .FirstOrDefault();
            // When backtracking, lowerClassLimits[k, l] is the 1-based start of class l among the
            // first k values. Minus 2 gives the 0-based index of the last value of class l-1, and
            // minus 1 gives the next k.
            var k = breaksListCount;
            for (var l = breaksSize; l >= 2; l--)
            {
                var id = (int) lowerClassLimits[k, l] - 2;
                // Add value to the middle of the cluster
                clusters[l-2] = deviceIpInfos.Where(e => e.SortableIp == breaks[id])
                    .FirstOrDefault();
                // Shift to the ip before that is after the last added ip
                k = (int) lowerClassLimits[k, l] - 1;
            }
            
            return clusters;
        }
        
        /// <summary>
        /// Fisher–Jenks classification of the sortable values into breaksSize classes by minimum
        /// total within-class squared deviation. A dynamic program over prefixes keeps, for the
        /// first i values and l classes, the lowest cost and where the last class starts. Values
        /// are used in the order the sequence yields them, and the work grows as n² times
        /// breaksSize. The result holds breaksSize devices, one per class upper value, with the
        /// final value last.
        /// </summary>
        private static IEnumerable<DeviceIpInfo> JenksNaturalBreaks(int breaksSize,
            IEnumerable<DeviceIpInfo> deviceIpInfos)
        {
            // Shadow copy list to linear mem
            var breaks = deviceIpInfos
                .Select(info => info.SortableIp)
                .ToArray();
            // With a single device the table loops below do nothing, and every break resolves to
            // that same device.
            var breaksSet = deviceIpInfos.Count();
            
        
            // Fisher-jenks natural breaks construction, computes variance/mean
            var lowerClassLimits = new double[breaksSet + 1, breaksSize + 1];
            var varianceCombinations = new double[breaksSet + 1, breaksSize + 1];

            // Row 1 is a single value, which costs 0 in any number of classes; other rows start at
            // double.MaxValue so any real cost replaces them.
            for (var i = 1; i <= breaksSize; i++)
            {
                lowerClassLimits[1, i] = 1;
                varianceCombinations[1, i] = 0;
                for (var j = 2; j <= breaksSet; j++)
                {
                    varianceCombinations[j, i] = double.MaxValue;
                }
            }

            var sums = 0.0;
            // Rows are filled in increasing i, so every varianceCombinations[previousClassEnd, l -
            // 1] read inside is already final.
            for (var i = 2; i <= breaksSet; i++)
            {
                var sumX = 0.0;
                var sumY = 0.0;
                var w = 0.0;
                for (var j = 1; j <= i; j++)
                {
                    var lowerClassLimit = i - j + 1;
                    double val = breaks[lowerClassLimit - 1];
                    sumY += val * val;
                    sumX += val;
                    w += 1.0;
                    // Sum of squared deviations of the values from position lowerClassLimit up to i, built
                    // incrementally as lowerClassLimit walks backwards.
                    sums = sumY - sumX * sumX / w;
                    var previousClassEnd = lowerClassLimit - 1;
                    // When the last class would start at the first value there is no earlier
                    // prefix to split into l-1 classes, so only the running cost is updated.
                    if (previousClassEnd == 0)
                    {
                        continue;
                    }

                    for (var l = 2; l <= breaksSize; l++)
                    {
                        // Keeps the lowest total variance seen for l classes ending at i, and
                        // records lowerClassLimit as the start of the last class.
                        if (!(varianceCombinations[i, l] >= sums + varianceCombinations[previousClassEnd, l - 1])) continue;
                        lowerClassLimits[i, l] = lowerClassLimit;
                        varianceCombinations[i, l] = sums + varianceCombinations[previousClassEnd, l - 1];
                    }
                }

                // Column 1 is a single class covering the whole prefix, whose cost is the last
                // sums value from the inner loop, where j equals i.
                lowerClassLimits[i, 1] = 1;
                varianceCombinations[i, 1] = sums;
            }

            // Backtracking starts from all n values, and the last break is fixed at the final
            // index.
            var k = breaksSet;
            var breaksList = new int[breaksSize];
            breaksList[breaksSize - 1] = breaks.Count() - 1;

            // Traverse down to sort cluster breaks
            for (var l = breaksSize; l >= 2; l--)
            {
                var id = (int) lowerClassLimits[k, l] - 2;
                // A class starting at position 1 gives id -1, which is clamped to 0. This can
                // repeat a break, e.g. two devices give indices 0, 0, 1, and the repeat later
                // becomes an empty cluster.
                breaksList[l - 2] = id < 0 ? 0 : id;
                k = (int) lowerClassLimits[k, l] - 1;
            }

            // Each break index is mapped back to a device by value; when sortable values repeat,
            // the first match wins.
            var res = new List<DeviceIpInfo>();

            // Ip break points
            foreach (var b in breaksList)
            {
                //adding ip
                res.Add(deviceIpInfos.Where(e => e.SortableIp == breaks[b])
                    .FirstOrDefault());
            }

            return res;
        }
        
        /// <summary>
        /// Group ips into clusters based on the "breaks" generated by the Jenks algorithm. Each cluster holds
        /// the ips above the previous break up to and including the current break.
        /// </summary>
        /// <param name="breaks">Ip breaks that Jenks generated</param>
        /// <param name="ips">A list of ips that are in the above breaks. These ips are not sorted</param>
        /// <returns></returns>
        private IEnumerable<IEnumerable<DeviceIpInfo>> BuildClustersFromBreaks(IEnumerable<DeviceIpInfo> breaks,
            IEnumerable<DeviceIpInfo> ips)
        {
            // lastPos starts at 0, so the first cluster takes every address from sortable value 1
            // up to the lowest break, and a SortableIp of 0 falls in no cluster.
            var lastPos = 0L;
            var sortedClusters = new List<List<DeviceIpInfo>>();

            // foreach break ip wrap the ips between the previous break and this one into a list
            breaks = breaks.OrderBy(e => e.SortableIp);
            // Example: breaks 12, 510, 9000 over values 10, 12, 500, 510, 9000 give {10, 12},
            // {500, 510}, {9000}. An equal break yields an empty cluster, since (x, x] holds
            // nothing.
            foreach (var breakIp in breaks)
            {
                // Get each ip in the range of (lastpos, bIp]
                var smartPingFormatIpsInRange = ips.Where(e => e.SortableIp > lastPos && e.SortableIp <= breakIp.SortableIp).ToList();
                sortedClusters.Add(smartPingFormatIpsInRange);
                _logger.LogDebug($"SmartDiscoveryService(): Clustered group of {smartPingFormatIpsInRange.Count()} devices between sortable ip {lastPos} and {breakIp.SortableIp}");
                lastPos = breakIp.SortableIp;
            }
            return sortedClusters;
        }
        
        /// <summary>
        /// Turn clusters into ranges that are generated based on center and cluster size
        /// </summary>
        /// <param name="sortedClusters"></param>
        /// <returns></returns>
        private IEnumerable<IpRange> GetRangesFromClusters(IEnumerable<IEnumerable<DeviceIpInfo>> sortedClusters)
        {
            var rangeList = new List<IpRange>();
            // identical stays true only while every address maps to the same /24 base; firstIpUpto
            // remembers that base, with 0 read as not yet set.
            var identical = true;
            var firstIpUpto = 0L;

            // Check if all ips are in the same /24
            foreach (var cluster in sortedClusters)
            {
                foreach (var di in cluster)
                {
                    var ipUpTo = (long)Math.Truncate(di.SortableIp / 256.0) * 256L;
                    if (identical)
                    {
                        if (firstIpUpto == 0)
                        {
                            firstIpUpto = ipUpTo;
                        }
                        identical = firstIpUpto == ipUpTo;
                    }
                    else
                    {
                        break;
                    }
                }
                if (!identical)
                {
                    break;
                }
            }
            // A shared /24 is scanned whole rather than per cluster, even when it holds a single
            // device.
            if (identical)
            {
                return new List<IpRange>
                    {GenIpRangeBylastIpv4Byte(firstIpUpto)};
            }

            foreach (var cluster in sortedClusters)
            {
                if (cluster.Count() == 0)
                    continue;
                // Center is the truncated mean, and the half-width is a tenth of half the span,
                // capped at half of 1.8 times the device count; both halvings use integer
                // division. Example: 10 devices spanning 1000 to 3000 with mean 2000 give min(100,
                // 9) = 9, so the range is 1991 to 2009 with RangeSize 18.
                var size = cluster.Max(e => e.SortableIp) - cluster.Min(e => e.SortableIp);
                var center = (long)cluster.Average(e => e.SortableIp);

                var dist = ((center - cluster.Min(e => e.SortableIp) +
                               (cluster.Max(e => e.SortableIp) - center)) / 2) * 0.1;
                var limit = (long)(cluster.Count() * 1.8);
                dist = Math.Min(dist, limit / 2);
                // Bounds are truncated toward zero, and a one-device cluster gets half-width 0,
                // giving RangeSize 0.
                var lbound = (long) (center - dist);
                var ubound = (long) (center + dist);
                var clusterRange = new IpRange
                {
                    DistanceFactor = 0.1,
                    CenterLong = center,
                    Center = GetIntToSmartPingFormat((long) center),
                    LowerBoundLong = lbound,
                    LowerBound = GetIntToSmartPingFormat(lbound),
                    UpperBoundLong = ubound,
                    UpperBound = GetIntToSmartPingFormat(ubound),
                    OriginalClusterSize = size,
                    RangeSize = ubound - lbound
                };
                rangeList.Add(clusterRange);
                _logger.LogDebug($"SmartDiscoveryService(): Adding cluster : Center => {clusterRange.Center} OrginialClusterSize => {clusterRange.OriginalClusterSize} RangeSize => {clusterRange.RangeSize} UpperBound => {clusterRange.UpperBound} LowerBound => {clusterRange.LowerBound}");
            }
            return rangeList;
        }

        private IpRange GenIpRangeBylastIpv4Byte(long upto)
        {
            var rangeStart = (long)Math.Truncate(upto / 256.0) * 256L;
            return new IpRange
            {
                DistanceFactor = 1.0,
                CenterLong = rangeStart + 127,
                Center = GetIntToSmartPingFormat(rangeStart + 127),
                LowerBoundLong = rangeStart + 1,
                LowerBound = GetIntToSmartPingFormat(rangeStart + 1),
                UpperBoundLong = rangeStart + 255,
                UpperBound = GetIntToSmartPingFormat(rangeStart + 255),
                OriginalClusterSize = 255,
                RangeSize = 255
            };
        }

        /// <summary>
        /// Keeps the devices that IpRange.InRange places in none of the ranges. numInRange counts
        /// the ranges that do not contain the address, so a device is kept only when that count
        /// equals the number of ranges; with no ranges, every device is kept.
        /// </summary>
        private IEnumerable<DeviceIpInfo> GetOutsideRange(IEnumerable<DeviceIpInfo> deviceIpInfos,
            IEnumerable<IpRange> ranges)
        {
            var outsideIps = new List<DeviceIpInfo>();
            var numRanges = ranges.Count();

            // For each ip in the list of disconnected ips, check whether it lies outside every range, if so add to outside ips
            foreach (var info in deviceIpInfos)
            {
                var numInRange = 0;
                foreach (var range in ranges)
                {
                    numInRange = range.InRange(info.SortableIp) ? numInRange : numInRange + 1;
                }

                if (numInRange == numRanges)
                {
                    outsideIps.Add(info);
                }
            }

            return outsideIps;
        }

        private static string GetIntToSmartPingFormat(long sortableIp)
        {
            var ipString = new IPAddress(sortableIp).ToString();
            return string.Join(".", ipString.Split('.').Reverse());
        }

        /// <summary>
        /// Resolves the discovery service through the registry on each call, posts the details to
        /// its task route and parses the response body as the integer task id; a non-integer body
        /// makes Convert.ToInt32 throw.
        /// </summary>
        private async Task<int> RecoverAddress(DiscoveryDetails discoveryDetails)
        {
            var discoveryServiceDef =
                await _registryClient.GetService(ServiceName.DiscoveryService);
            var responseMaxDiscoveryOverload = await PostHelper.PostRequest(Routes.Discovery.DiscoveryTask(discoveryServiceDef.ServiceEndpoint.ToString()), discoveryDetails);
            var stringResult = await responseMaxDiscoveryOverload.Content.ReadAsStringAsync();
            return Convert.ToInt32(stringResult);
        }

        /// <summary>
        /// Fetches the discovery service's default DiscoveryDetails with a GET request and
        /// deserializes the JSON body.
        /// </summary>
        private async Task<DiscoveryDetails> GetDefaultSettings()
        {
            var discoveryServiceDef =
                await _registryClient.GetService(ServiceName.DiscoveryService);
            var discoveryDefaultSettings = await PostHelper.GetRequest(Routes.Discovery.DefaultSetting(discoveryServiceDef.ServiceEndpoint.ToString()), response => JsonConvert.DeserializeObject<DiscoveryDetails>(response));
            return discoveryDefaultSettings;
        }

        /// <summary>
        /// Resolves IDeviceDataAccess from the IoC container at call time instead of through the
        /// constructor, then returns the connection parameters stored for deviceId.
        /// </summary>
        private DeviceConnectionParams GetDeviceConnectionParams(string deviceId)
        {
            var deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
            return deviceDataAccess.GetDeviceConnectionParams(deviceId);
        }

    }
}
