/*
 * Turns the result sets of the dashboard statistics queries into domain objects, one static reader
 * per query, each handed an open IDataReader. Scalar readers look only at the first row.
 * Statistics readers fold rows of index or status plus count into one object through the Set
 * helpers. List readers build one item per row. The two toner readers expand each row into up to
 * eight items, one per toner slot, through a shared per-slot reader that drops slots lacking
 * identity or a container name, then sort so the most urgent come first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DeviceQueries2;
using VELRITIX.Utility.DomainModel.Dashboard;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.DataAccess.DbController.Extensions;

namespace VELRITIX.DataAccess.Data.Dashboard.Converter;

/// <summary>
/// Every reader assumes the caller owns the reader and ran the query whose column names it looks
/// up; GetOrdinal throws at run time on a renamed column.
/// </summary>
public sealed class DashboardConverter
{
    #region Private Constants

    /// <summary>
    /// Values of the Index column that SetTaskCount maps to the three task counters; any other
    /// index is ignored.
    /// </summary>
    private const Int32 TaskTypeActive = 1, TaskTypeScheduled = 2, TaskTypeCompleted = 3;

    #endregion Private Constants

    #region Internal Methods

    /// <summary>
    /// Reads the Count column of the first row only; with no rows the result is 0, and any further
    /// rows are left unread.
    /// </summary>
    internal static Int32 ReadCount (IDataReader dataReader)
    {
        var pushDevicesCount = 0;

        if (dataReader.Read ())
            pushDevicesCount = dataReader.GetInt32 (dataReader.GetOrdinal ("Count"));

        return pushDevicesCount;
    }

    /// <summary>
    /// Each row sets one counter, so rows (1, 4) and (3, 10) give 4 active and 10 completed tasks,
    /// while the scheduled count keeps the default of a new object. A repeated index overwrites the
    /// earlier count instead of adding to it.
    /// </summary>
    internal static TaskStaticticsInformation ReadTaskStatistics (IDataReader dataReader)
    {
        var taskStaticticsInformation = new TaskStaticticsInformation ();

        while (dataReader.Read ())
        {
            var index = dataReader.GetInt32 (dataReader.GetOrdinal ("Index"));
            var taskCount = dataReader.GetInt32 (dataReader.GetOrdinal ("Count"));

            SetTaskCount (taskStaticticsInformation, index, taskCount);
        }

        return taskStaticticsInformation;
    }

    /// <summary>
    /// Gives null both when there is no row and when average_task_progress is null, so a caller
    /// cannot tell these cases apart.
    /// </summary>
    internal static Int32? ReadAverageTaskProgress (IDataReader dataReader)
    {
        Int32? averageProgress = null;

        if (dataReader.Read ())
            averageProgress = dataReader.GetIntNullable ("average_task_progress");
        return averageProgress;
    }

    /// <summary>
    /// Same folding as the task statistics, keyed by Status. The column is read with GetByte, so
    /// the query must return a byte-sized value, which is cast straight to DeviceStatus; a value
    /// with no case in SetDeviceStatusCount is dropped.
    /// </summary>
    internal static DeviceStatusStatisticInformation ReadDeviceStatusStatistics (IDataReader dataReader)
    {
        var deviceStatusStaticticsInformation = new DeviceStatusStatisticInformation ();

        while (dataReader.Read ())
        {
            var status = dataReader.GetByte (dataReader.GetOrdinal ("Status"));
            var statusCount = dataReader.GetInt32 (dataReader.GetOrdinal ("Count"));

            SetDeviceStatusCount (deviceStatusStaticticsInformation, (DeviceStatus) status, statusCount);
        }

        return deviceStatusStaticticsInformation;
    }

    /// <summary>
    /// Returns one item per row in query order, with no sorting here; CompareByTotal can order them
    /// with null totals first. Counter columns stay null when the database holds null, while a null
    /// model name becomes an empty string.
    /// </summary>
    internal static IEnumerable<HighestDeviceCountersPerModel> ReadHighestDeviceCounters (IDataReader dataReader)
    {
        var HighestDeviceCountersPerModelList = new List<HighestDeviceCountersPerModel> ();

        while (dataReader.Read ())
        {
            var model = new HighestDeviceCountersPerModel ();

            // device_id and serial_number are read with GetString, so the query must return them
            // non-null; only model_name has a null fallback.
            model.DeviceId = dataReader.GetString (dataReader.GetOrdinal ("device_id"));
            model.SerialNumber = dataReader.GetString (dataReader.GetOrdinal ("serial_number"));
            model.ModelName = dataReader.GetStringNullable ("model_name") ?? string.Empty;
            model.BlackAndWhite = dataReader.GetLongNullable ("total_black_white");
            model.Color = dataReader.GetLongNullable ("total_full_color");
            model.Total = dataReader.GetLongNullable ("total_total");

            HighestDeviceCountersPerModelList.Add (model);
        }

        return HighestDeviceCountersPerModelList;
    }

    /// <summary>
    /// One item per row, unsorted; total_cumulative_errors is read with GetInt32 and so must be a
    /// non-null integer.
    /// </summary>
    internal static IEnumerable<HighestCumulativeErrorsPerDevice> ReadHighestCumulativeErrors (IDataReader dataReader)
    {
        var highestCumulativeErrorsPerDevices = new List<HighestCumulativeErrorsPerDevice> ();

        while (dataReader.Read ())
        {
            var highestDevice = new HighestCumulativeErrorsPerDevice ();

            highestDevice.DeviceId = dataReader.GetString (dataReader.GetOrdinal ("device_id"));
            highestDevice.ModelName = dataReader.GetStringNullable ("model_name") ?? string.Empty;
            highestDevice.SerialNumber = dataReader.GetString (dataReader.GetOrdinal ("serial_number"));
            highestDevice.TotalCumulativeErrors = dataReader.GetInt32 (dataReader.GetOrdinal ("total_cumulative_errors"));

            highestCumulativeErrorsPerDevices.Add (highestDevice);
        }

        return highestCumulativeErrorsPerDevices;
    }

    /// <summary>
    /// Expands each row into up to eight entries, one per toner slot from black through yellow2,
    /// each read by ReadTonerPercentage from its own container-name and level columns. Slots
    /// without a container name yield null and are skipped, so a row with only black and cyan
    /// filled adds two entries.
    /// </summary>
    internal static IEnumerable<LowestTonerPercentagePerModel> ReadLowestTonerPercentages (IDataReader dataReader)
    {
        var lowestTonerPercentagePerModelList = new List<LowestTonerPercentagePerModel> ();

        while (dataReader.Read ())
        {
            LowestTonerPercentagePerModel lowestTonerInformation;

            //Handling for Black Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name",
                                                          "toner_container_name_black", "toner_level_black");
            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);

            //Handling for Cyan Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name", "toner_container_name_cyan",
                                                          "toner_level_cyan");
            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);

            //Handling for Magenta Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name",
                                                          "toner_container_name_magenta", "toner_level_magenta");
            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);

            //Handling for Yellow Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name",
                                                          "toner_container_name_yellow", "toner_level_yellow");
            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);

            //Handling for Black 2 Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name",
                                                          "toner_container_name_black2", "toner_level_black2");
            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);

            //Handling for Cyan 2 Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name", "toner_container_name_cyan2",
                                                          "toner_level_cyan2");
            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);

            //Handling for Magenta 2 Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name",
                                                          "toner_container_name_magenta2", "toner_level_magenta2");
            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);

            //Handling for Yellow 2 Toner
            lowestTonerInformation = ReadTonerPercentage (dataReader, "device_id", "serial_number", "model_name", "toner_container_name_yellow2",
                                                          "toner_level_yellow2");

            if (lowestTonerInformation != null)
                lowestTonerPercentagePerModelList.Add (lowestTonerInformation);
        }

        // OrderBy is deferred and stable: ordering runs when the caller enumerates, equal levels
        // keep their slot and row order, and a null level sorts before every number, so unknown
        // levels come first, then for example 5 before 40.
        return lowestTonerPercentagePerModelList.OrderBy (x => x.TonerLevel);
    }

    /// <summary>
    /// Reads one toner slot from the current row using the column names passed in, so both toner
    /// readers share the identity columns. Returns null unless device id, serial number, model name
    /// and container name all hold non-whitespace text; a null model name is first turned into an
    /// empty string, so it too drops the slot. The level may be null and is kept as is.
    /// </summary>
    internal static LowestTonerPercentagePerModel ReadTonerPercentage (IDataReader dataReader, string deviceId, string serialNumber,
                                                                       string modelName, string tonerContainerName, string tonerLevel)
    {
        LowestTonerPercentagePerModel lowestTonerInformation = null;
        var deviceIdFromDb = dataReader.GetString (dataReader.GetOrdinal (deviceId));
        var serialNumberFromDb = dataReader.GetString (dataReader.GetOrdinal (serialNumber));
        var modelNameFromDb = dataReader.GetStringNullable (modelName) ?? string.Empty;
        var tonerContainerNameFromDb = dataReader.GetStringNullable (tonerContainerName);
        var tonerLevelFromDb = dataReader.GetIntNullable (tonerLevel);

        if (!string.IsNullOrWhiteSpace (deviceIdFromDb) && !string.IsNullOrWhiteSpace (serialNumberFromDb) && !string.IsNullOrWhiteSpace (modelNameFromDb) &&
            !string.IsNullOrWhiteSpace (tonerContainerNameFromDb))
            lowestTonerInformation = new LowestTonerPercentagePerModel
                                     {
                                         DeviceId = deviceIdFromDb,
                                         SerialNumber = serialNumberFromDb,
                                         ModelName = modelNameFromDb,
                                         TonerContainerName = tonerContainerNameFromDb,
                                         TonerLevel = tonerLevelFromDb
                                     };

        return lowestTonerInformation;
    }

    /// <summary>
    /// Like ReadTonerPercentage, but the last column holds the expected toner exchange date, which
    /// is turned into whole days from now; the same four text fields must be non-blank or the slot
    /// yields null.
    /// </summary>
    internal static FewestRemainingDaysPerModel ReadRemainingDays (IDataReader dataReader, string deviceId, string serialNumber,
                                                                   string modelName, string tonerContainerName,
                                                                   string tonerExpectedRemainingDays)
    {
        FewestRemainingDaysPerModel fewestRemainingDaysPerModel = null;
        var deviceIdFromDb = dataReader.GetString (dataReader.GetOrdinal (deviceId));
        var serialNumberFromDb = dataReader.GetString (dataReader.GetOrdinal (serialNumber));
        var modelNameFromDb = dataReader.GetStringNullable (modelName) ?? string.Empty;
        var tonerContainerNameFromDb = dataReader.GetStringNullable (tonerContainerName);
        var tonerExpectedRemainingDaysFromDb = dataReader.GetDateTimeNullable (tonerExpectedRemainingDays);

        if (!string.IsNullOrWhiteSpace (deviceIdFromDb) && !string.IsNullOrWhiteSpace (serialNumberFromDb) && !string.IsNullOrWhiteSpace (modelNameFromDb) &&
            !string.IsNullOrWhiteSpace (tonerContainerNameFromDb))
        {
            fewestRemainingDaysPerModel = new FewestRemainingDaysPerModel ();
            fewestRemainingDaysPerModel.DeviceId = deviceIdFromDb;
            fewestRemainingDaysPerModel.SerialNumber = serialNumberFromDb;
            fewestRemainingDaysPerModel.ModelName = modelNameFromDb;
            fewestRemainingDaysPerModel.TonerContainerName = tonerContainerNameFromDb;

            // The int cast truncates toward zero: 2.7 days ahead gives 2, 1.5 days past gives -1,
            // and less than a day either way gives 0. A missing date also gives 0, so it sorts
            // with toners due within a day.
            if (tonerExpectedRemainingDaysFromDb.HasValue)
                fewestRemainingDaysPerModel.ExpectedRemainingDays =
                    (int) (tonerExpectedRemainingDaysFromDb.Value - DateTime.Now).TotalDays;
            else
                fewestRemainingDaysPerModel.ExpectedRemainingDays = 0;
        }

        return fewestRemainingDaysPerModel;
    }

    /// <summary>
    /// Same eight-slot expansion as ReadLowestTonerPercentages, using the exchange-date columns;
    /// the result is sorted ascending by remaining days, so overdue toners with negative days come
    /// first.
    /// </summary>
    internal static IEnumerable<FewestRemainingDaysPerModel> ReadFewestRemainingDays (IDataReader dataReader)
    {
        var fewestRemainingDaysPerModelList = new List<FewestRemainingDaysPerModel> ();

        while (dataReader.Read ())
        {
            FewestRemainingDaysPerModel fewestRemainingDaysPerdevice;

            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_black", "toner_exch_perd_black");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);

            //Handling for Cyan Toner
            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_cyan", "toner_exch_perd_cyan");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);

            //Handling for Magenta Toner
            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_magenta", "toner_exch_perd_magenta");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);

            //Handling for Yellow Toner
            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_yellow", "toner_exch_perd_yellow");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);

            //Handling for Black 2 Toner
            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_black2", "toner_exch_perd_black2");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);

            //Handling for Cyan 2 Toner
            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_cyan2", "toner_exch_perd_cyan2");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);

            //Handling for Magenta 2 Toner
            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_magenta2", "toner_exch_perd_magenta2");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);

            //Handling for Yellow 2 Toner
            fewestRemainingDaysPerdevice = ReadRemainingDays (dataReader, "device_id", "serial_number", "model_name",
                                                              "toner_container_name_yellow2", "toner_exch_perd_yellow2");

            if (fewestRemainingDaysPerdevice != null)
                fewestRemainingDaysPerModelList.Add (fewestRemainingDaysPerdevice);
        }

        // List.Sort is not stable, so entries with equal day counts may come out in any order,
        // unlike the OrderBy used for toner levels; the sort runs here rather than deferred.
        fewestRemainingDaysPerModelList.Sort (SortComparers.CompareByRemainingDays);

        return fewestRemainingDaysPerModelList;
    }

    #endregion Internal Methods

    #region Internal Helper Methods

    #region Internal Method Overloads

    /// <summary>
    /// Stores the count of one status row into the matching field. Statuses without a case,
    /// including cast byte values that name no enum member, fall to the default and are ignored; a
    /// repeated status overwrites the earlier count.
    /// </summary>
    internal static void SetDeviceStatusCount (DeviceStatusStatisticInformation deviceStatusStatisticInformation, DeviceStatus status, Int32 statusCount)
    {
        switch (status)
        {
            case DeviceStatus.PaperJam:
            {
                deviceStatusStatisticInformation.PaperJam = statusCount;
                break;
            }

            case DeviceStatus.CoverOpen:
            {
                deviceStatusStatisticInformation.CoverOpen = statusCount;
                break;
            }

            case DeviceStatus.AddToner:
            {
                deviceStatusStatisticInformation.AddToner = statusCount;
                break;
            }

            case DeviceStatus.AddPaper:
            {
                deviceStatusStatisticInformation.AddPaper = statusCount;
                break;
            }

            case DeviceStatus.Offline:
            {
                deviceStatusStatisticInformation.Offline = statusCount;
                break;
            }

            case DeviceStatus.NeedsAttention:
            {
                deviceStatusStatisticInformation.NeedsAttention = statusCount;
                break;
            }

            case DeviceStatus.LowToner:
            {
                deviceStatusStatisticInformation.LowToner = statusCount;
                break;
            }

            case DeviceStatus.LowPaper:
            {
                deviceStatusStatisticInformation.LowPaper = statusCount;
                break;
            }

            case DeviceStatus.Ready:
            {
                deviceStatusStatisticInformation.Ready = statusCount;
                break;
            }

            case DeviceStatus.Printing:
            {
                deviceStatusStatisticInformation.Printing = statusCount;
                break;
            }

            case DeviceStatus.CallForService:
            {
                deviceStatusStatisticInformation.CallForService = statusCount;
                break;
            }

            case DeviceStatus.NotConnected:
            {
                deviceStatusStatisticInformation.NotConnected = statusCount;
                break;
            }

            case DeviceStatus.DeepSleep:
            {
                deviceStatusStatisticInformation.DeepSleep = statusCount;
                break;
            }

            default:
                break;
        }
    }

    /// <summary>
    /// Maps the Index value to one of three counters through the constants; index 2 sets
    /// ScheduledTaskCount, while 0, 4 or any other value is ignored.
    /// </summary>
    internal static void SetTaskCount (TaskStaticticsInformation taskStaticticsInformation, int index, int taskCount)
    {
        switch (index)
        {
            case TaskTypeActive:
            {
                taskStaticticsInformation.ActiveTaskCount = taskCount;
                break;
            }

            case TaskTypeScheduled:
            {
                taskStaticticsInformation.ScheduledTaskCount = taskCount;
                break;
            }

            case TaskTypeCompleted:
            {
                taskStaticticsInformation.CompletedTaskCount = taskCount;
                break;
            }

            default:
                break;
        }
    }

    #endregion Internal Method Overloads

    #region Constructors

    /// <summary>
    /// All members are static; an instance carries no state.
    /// </summary>
    public DashboardConverter ()
    {
    }

    #endregion Constructors

    #endregion Internal Helper Methods
}
