/*
 * Builds out-of-operation details for a report by splitting each device error into one entry per
 * local calendar day and merging those entries across repeated UpdateEntries calls. Entries that
 * compare equal share one dictionary slot, and a later match updates the stored entry's times and
 * open state instead of adding a duplicate. GetDetails converts whatever has accumulated so far.
 */
using VELRITIX.DataAccess.Data.Device.Helpers;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.OutOfOperation;
using OBROVIK.Utility.Common.Helpers;

namespace ReportExport;

internal class OutOfOperationReportBuilder
{
    #region fields

    private IDictionary<OutageEntry, OutageEntry> _outofOperations = new Dictionary<OutageEntry, OutageEntry>();

    #endregion

    #region methods

    public void UpdateEntries(ReportDeviceInfo reportDeviceInfo, OutOfServiceErrorInfo error, DateTime currentDateTime)
    {
        var outOfOperations = GetOutOfOperationDetails(reportDeviceInfo, error, currentDateTime);
        foreach (var outOfOperation in outOfOperations)
        {
            if (_outofOperations.TryGetValue(outOfOperation, out var value))
            {
                value.Update(outOfOperation.Detected, outOfOperation.Resolved, !error.Resolved.HasValue);
            }
            else
            {
                _outofOperations.Add(outOfOperation, outOfOperation);
            }
        }
    }

    public IEnumerable<OutOfOperationDetails> GetDetails()
    {
        return _outofOperations.Keys.Select(p => p.Convert());
    }

    /// <summary>
    /// Patch for the end of day error record, convert single record to a list of records for each day without overlapping.
    /// </summary>
    private IEnumerable<OutageEntry> GetOutOfOperationDetails(ReportDeviceInfo reportDeviceInfo, OutOfServiceErrorInfo error, DateTime currentDateTime)
    {
        var result = new List<OutageEntry>();
        // Both times are treated as UTC and shifted to local time, so days are split on local
        // midnights; the end is the current time, not the error's resolve time.
        var detectedDate = DateTime.SpecifyKind(error.Detected, DateTimeKind.Utc).ToLocalTime();
        var resolvedDate = DateTime.SpecifyKind(currentDateTime, DateTimeKind.Utc).ToLocalTime();

        while (true)
        {
            DateTime breakPeriod;
            if (detectedDate.IsSameDay(resolvedDate))
            {
                breakPeriod = resolvedDate;
            }
            else
            {
                breakPeriod = new DateTime(detectedDate.Year, detectedDate.Month, detectedDate.Day, 23, 59, 59);
            }

            result.Add(new OutageEntry(reportDeviceInfo, error.Reason, detectedDate, breakPeriod, !error.Resolved.HasValue));
            // Example: detected day 1 22:00 with end day 3 02:00 gives 22:00-23:59:59, then day 2
            // 00:00-23:59:59, then day 3 00:00-02:00; an end exactly at a midnight stops before
            // adding an empty piece.
            detectedDate = new DateTime(detectedDate.Year, detectedDate.Month, detectedDate.Day).AddDays(1);
            if (detectedDate >= resolvedDate)
            {
                break;
            }
        }

        return result;
    }

    #endregion
}
