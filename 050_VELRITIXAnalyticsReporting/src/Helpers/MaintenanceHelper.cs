/*
 * Turns raw per-poll alert rows into processed alerts, each with a detection snapshot and, once
 * its code disappears, a resolution snapshot. GroupByDeviceAndTime buckets rows by device, then by
 * receive time, keeping one row per decoded code and sorting the buckets by time. PackUsing runs
 * UpdateFinishedUsing first and ShrinkGroupedAlerts second. This order matters because the first
 * step removes codes that continue already-open alerts from the shared time buckets, so the second
 * step only opens alerts for codes that are left.
 */
using VELRITIX.Analytics.Reporting.Models;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Analytics.Reporting.Helpers;

public static class MaintenanceHelper
{
    /// <summary>
    /// This is an iterator, so the null check and all grouping run only when the result is first
    /// enumerated, not when the method is called.
    /// </summary>
    public static IEnumerable<GroupedDeviceAlerts> GroupByDeviceAndTime(this IEnumerable<UnmergedAlertModel> unmergedAlerts)
    {
        if (unmergedAlerts == null)
            throw new ArgumentNullException(nameof(unmergedAlerts));

        var alertsByDevice = unmergedAlerts
            .GroupBy(x => x.DeviceId);

        foreach (var deviceGroup in alertsByDevice)
        {
            // For example, rows at t1 with codes A, A, B become one bucket holding A and B, since
            // the comparer matches on the decoded code alone.
            var alertsByTime = deviceGroup
                .GroupBy(x => x.ReceiveTime)
                .Select(g => new GroupingByTime
                {
                    ReceiveTime = g.Key,
                    Alerts = g.Distinct(new CompareAlertCodeDecoded()).ToList()
                })
                .OrderBy(x => x.ReceiveTime)
                .ToList();
    
            yield return new GroupedDeviceAlerts
            {
                DeviceID = deviceGroup.Key,
                AlertGrouping = alertsByTime
            };
        }
    }

    /// <summary>
    /// The grouped buckets are mutated by the first call, so calling the two steps in the other
    /// order would open duplicate alerts for codes that continue existing ones.
    /// </summary>
    public static PackedProcessedAlerts PackUsing(
        this IList<GroupedDeviceAlerts> groupedAlerts, 
        IList<ProcessedAlertModel> unfinishedProcessedAlerts)
    {
        var processedUnfinishedAlerts = unfinishedProcessedAlerts
            .UpdateFinishedUsing(groupedAlerts)
            .ToList();

        var processedNewAlerts = groupedAlerts
            .ShrinkGroupedAlerts()
            .ToList();

        return new PackedProcessedAlerts
        {
            FinishedOrOngoingAlerts = processedUnfinishedAlerts,
            NewAlerts = processedNewAlerts
        };
    }

    public static IEnumerable<ProcessedAlertModel> UpdateFinishedUsing(
        this IList<ProcessedAlertModel> unfinishedProcessedAlerts, 
        IList<GroupedDeviceAlerts> groupedAlerts)
    {
        // Only the list is new; the alert objects are the caller's and are updated in place.
        var resToUpdate = new List<ProcessedAlertModel>(unfinishedProcessedAlerts);

        foreach (var upAlert in resToUpdate)
        {
            var groupedAlertByDevice = groupedAlerts
                .FirstOrDefault(da => da.DeviceID == upAlert.DeviceId);

            if (groupedAlertByDevice == null)
                continue;

            // Warning: time and id will not be overwritten for existing Alerts
            foreach (var gr in groupedAlertByDevice.AlertGrouping)
            {
                // Buckets before detection, or left empty by an earlier alert's removals, neither
                // count nor resolve.
                if (gr.Alerts.Count == 0 || gr.ReceiveTime < upAlert.Detected)
                    continue;

                // This is true when the alert's code is still present at this time. In that case
                // the matching row is removed from the bucket below, which is safe with Single
                // because codes are unique per bucket.
                var isAlertFinished = gr.Alerts.Any(x => x.CodeDecoded == upAlert.Alert);

                // The count grows for each qualifying bucket, including the one that resolves the
                // alert.
                upAlert.PollingEntriesCount += 1;

                if (!isAlertFinished)
                {
                    // different values means that current time point has different entries than previous
                    var measureTimeAlert = gr.Alerts.First();

                    // The resolution snapshot comes from the first remaining row of the first
                    // bucket lacking the code. The break leaves later buckets untouched.
                    upAlert.Resolved = gr.ReceiveTime;
                    upAlert.SysUpTimeWhenResolved = measureTimeAlert.SysUpTime;
                    upAlert.TotalPagesWhenResolved = measureTimeAlert.TotalPages;
                    upAlert.DeviceStatusWhenResolved = measureTimeAlert.Status;
                    break;                    
                }

                // throw away found Alert
                gr.Alerts.Remove(gr.Alerts.Single(a => a.CodeDecoded == upAlert.Alert));
            }
        }

        return resToUpdate;
    }

    public static IEnumerable<ProcessedAlertModel> ShrinkGroupedAlerts(this IEnumerable<GroupedDeviceAlerts> groupedAlerts)
    {
        var processedAlerts = new List<ProcessedAlertModel>();

        foreach (var deviceGroup in groupedAlerts)
        {
            // Open alerts are tracked per device and never carry over to another device.
            var ongoingAlerts = new List<ProcessedAlertModel>();

            foreach (var group in deviceGroup.AlertGrouping)
            {
                // A time point emptied by UpdateFinishedUsing neither counts nor closes.
                if (group.Alerts.Count == 0)
                    continue;

                // Resolving Processed Alerts
                for (int i = 0; i < ongoingAlerts.Count; i++)
                {
                    var ongoingAlert = ongoingAlerts[i];

                    if (group.ReceiveTime < ongoingAlert.Detected)
                        continue;

                    // For example, if A was detected at t1 and the t2 bucket holds only B, A is
                    // resolved at t2, counted once more, and moved to the output. The i-- keeps
                    // the loop from skipping the next entry.
                    var isAlertFinished = !group.Alerts.Any(x => x.CodeDecoded == ongoingAlert.Alert);
                    if (isAlertFinished)
                    {
                        // take this time to find which values need to be used to mark end of alert
                        var measureTimeAlert = group.Alerts.First();

                        ongoingAlert.PollingEntriesCount += 1;
                        ongoingAlert.Resolved = group.ReceiveTime;
                        ongoingAlert.SysUpTimeWhenResolved = measureTimeAlert.SysUpTime;
                        ongoingAlert.TotalPagesWhenResolved = measureTimeAlert.TotalPages;
                        ongoingAlert.DeviceStatusWhenResolved = measureTimeAlert.Status;
                        processedAlerts.Add(ongoingAlert);
                        ongoingAlerts.RemoveAt(i);
                        i--;
                    }
                }

                // Creating New Processed Alerts
                foreach (var gAlert in group.Alerts)
                {
                    // A code that is already open only adds a polling entry rather than opening a
                    // second alert.
                    var ongoingAlert = ongoingAlerts.Any(x => x.Alert == gAlert.CodeDecoded);
                    if (ongoingAlert)
                    {
                        ongoingAlerts
                            .Single(x => x.Alert == gAlert.CodeDecoded)
                            .PollingEntriesCount += 1;
                        continue;
                    }

                    // Rows with this code never open an alert, but their bucket still counts as
                    // non-empty and can resolve other alerts.
                    if (IsHackUsed(gAlert))
                        continue;


                    ongoingAlerts.Add(new ProcessedAlertModel
                    {
                        DeviceId = deviceGroup.DeviceID,
                        Alert = gAlert.CodeDecoded,
                        Detected = group.ReceiveTime,
                        SysUpTimeWhenDetected = gAlert.SysUpTime,
                        TotalPagesWhenDetected = gAlert.TotalPages,
                        DeviceStatusWhenDetected = gAlert.Status,
                        PollingEntriesCount = 1,
                        IsAdjusted = false
                    });
                }
            }

            // Alerts still open after the device's last bucket are returned without resolution
            // values.
            processedAlerts.AddRange(ongoingAlerts);
        }

        return processedAlerts;
    }

    // 7777777 - imaginary code for empty alerts
    private static bool IsHackUsed(UnmergedAlertModel x) => x.CodeDecoded == (DecodedAlert)7777777;

    /// <summary>
    /// Equality and hashing use only CodeDecoded, so other fields of duplicate rows are ignored.
    /// </summary>
    private class CompareAlertCodeDecoded : IEqualityComparer<UnmergedAlertModel>
    {
        public bool Equals(UnmergedAlertModel x, UnmergedAlertModel y) => x.CodeDecoded == y.CodeDecoded;

        public int GetHashCode(UnmergedAlertModel obj) => obj.CodeDecoded.GetHashCode();
    }
}
