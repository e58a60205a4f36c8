/*
 * Reads and writes the polling service's database state: per-device activity ratings, polling
 * interval settings per category, stored polling jobs, finished tasks and per-device polling
 * counters. Every public method opens its own controller from the factory with the inherited
 * settings and connection string. It builds parameters through DbParamHelpers, runs a statement
 * taken from the query provider created in the constructor, and maps rows through
 * PollingConverter. Activity ratings also drive scheduling. On an MS SQL controller with more than
 * 500 devices, a device's rank places it in one of four priority groups, and that group decides
 * its intervals and which batch of devices each priority fetches. Several list reads return null
 * instead of a short result, so callers must check for it.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Polling.Converter;
using VELRITIX.DataAccess.Data.Polling.Helpers;
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.DataAccess.Data.Polling.Query;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.Polling;

/// <summary>
/// Class that provides database access for the polling service
/// </summary>
public class PollingDataAccess : BaseDataAccess, IPollingDataAccess
{
    /// <summary>
    /// Created once in the constructor from the settings, choosing among the MS SQL and Firebird
    /// query sets; every method takes its statement text from here.
    /// </summary>
    private QueryProvider queryProvider;

    /// <summary>
    /// Above this many devices, priority comes from the device's rank. At or below it,
    /// GetPollingSettings keeps High and GetDevicesFromActivityHistory serves only the High
    /// priority.
    /// </summary>
    private const int LargeDeviceCountThreshold = 500;

    /// <summary>
    /// Each of the first three priority groups holds this share of the device count, and Lowest
    /// takes the remainder. With 1000 devices the groups hold 250 each.
    /// </summary>
    private const double PriorityGroupRatio = 0.25;

    /// <summary>
    /// Gives each priority its group position, so the paging start is group size times this index.
    /// A priority absent from this table would throw KeyNotFoundException in
    /// GetDevicesFromActivityHistory.
    /// </summary>
    private readonly Dictionary<PollingPriority, int> priorityGroupIndexes = new Dictionary<PollingPriority, int>()
    {
        { PollingPriority.High, 0 },
        { PollingPriority.Middle, 1 },
        { PollingPriority.Low, 2 },
        { PollingPriority.Lowest, 3 }
    };

    /// <summary>
    /// DataAccess constructor
    /// </summary>
    public PollingDataAccess()
    {
        // Must complete before any method runs, since all queries are read from this provider.
        queryProvider = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateQueryProvider<QueryProvider, MSSQLQueryProvider, FirebirdQueryProvider>(base.Settings);
    }


    /// <summary>
    /// Updates the device activity ratings
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="newActivityRating"></param>
    /// <param name="newDampingFactor"></param>
    /// <returns></returns>
    public bool UpdateDeviceActivityRatings(string deviceId, int newActivityRating, int newDampingFactor)
    {
        // A fresh controller per call, disposed by the using block, so no connection is kept
        // between calls.
        using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // The helper receives the damping factor before the rating, the reverse of this
            // method's argument order.
            var parameteres = DbParamHelpers.CreateDeviceActivityParams(DatabaseController, deviceId, newDampingFactor, newActivityRating).ToArray();

            DatabaseController.ExecuteNonQuery(queryProvider.UpdateRating, parameteres);
        }

        // True is returned whenever the statement does not throw. The affected row count is not
        // checked, so an unknown device id still yields true.
        return true;
    }

    /// <summary>
    /// Halves all of the device's activity ratings
    /// </summary>
    /// <returns></returns>
    public bool HalveDeviceActivityRatings()
    {
        using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // Runs without parameters over the whole activity table; the method reports true
            // whenever this call returns.
            var parameteres = DatabaseController.ExecuteNonQuery(queryProvider.HalveDevicerating);

            return true;
        }
        
    }

    /// <summary>
    /// Inserts a new device in the device activity history
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="activity"></param>
    /// <returns></returns>
    public bool InsertNewDevice(string deviceId, int activity)
    {
        using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // A new device starts with a damping factor of 1 and the given activity as its rating.
            var parameteres = DbParamHelpers.CreateDeviceActivityParams(DatabaseController, deviceId, 1, activity).ToArray();

            DatabaseController.ExecuteNonQuery(queryProvider.InsertNewDevice, parameteres);
        }

        return true;
    }

    /// <summary>
    /// Removes devices from Polling Activity history
    /// </summary>
    /// <param name="deviceIds"></param>
    /// <returns></returns>
    public bool RemoveDevicesFromPollingActivity(List<string> deviceIds)
    {
        using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // The helper takes the id list and the base query and returns a query text and
            // parameter array that are executed together.
            IDbDataParameterForList dbDataParameterForList = DbParamHelpers.CreateDeviceIdListParams(DatabaseController, deviceIds.ToArray(), queryProvider.RemoveDeviceFromPollingActivityHistory);

            DatabaseController.ExecuteNonQuery(dbDataParameterForList.Query, dbDataParameterForList.ParametersArray);
        }

        return true;
    }

    /// <summary>
    /// Returns the device rating for given device
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    public DeviceActivityHistory GetDeviceActivityRatings(string deviceId)
    {
        DeviceActivityHistory result = null;
        try
        {
            using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                IDbDataParameter[] dbDataParameters = DbParamHelpers.CreateDeviceIdParams(DatabaseController, deviceId).ToArray();

                // The converter shapes the reader's rows into a single history entry for the
                // requested device.
                result = DatabaseController.Select<DeviceActivityHistory>(queryProvider.SelectDeviceActivityHistory, dbDataParameters, PollingConverter.ReadDeviceActivityHistory);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// Returns the device rating for all devices
    /// </summary>
    /// <returns></returns>
    public IEnumerable<DeviceActivityHistory> GetAllDevicesActivityRatings()
    {
        IEnumerable<DeviceActivityHistory> result = null;
        try
        {
            using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // No parameters are bound, so every row of the activity table is read and mapped
                // into a sequence.
                result = DatabaseController.Select<IEnumerable<DeviceActivityHistory>>(queryProvider.SelectAllActivities, PollingConverter.ReadDeviceActivityHistories);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// Gets the polling interval settings, for the given device if one is specified
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="deviceCount"></param>
    /// <returns></returns>
    public Dictionary<PollingCategory, int> GetPollingSettings(string deviceId = null, int deviceCount = 0)
    {
        Dictionary<PollingCategory, int> result = null;
        // The priority-aware path needs both a device id and a positive device count. Otherwise
        // the general settings for all categories are read in the else branch.
        if (!string.IsNullOrEmpty(deviceId) && deviceCount > 0)
        {
            // selectam rating in caz ca nunmarul de device-uri e mare
            using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {

                // calculam noua prioritate
                PollingPriority priority = PollingPriority.High;
                // Ranking is used only above the threshold and only on an MS SQL controller. With
                // Firebird or a smaller fleet, the priority stays High.
                if (deviceCount > PollingDataAccess.LargeDeviceCountThreshold && DatabaseController is OBROVIK.DataAccess.DbController.Controller.MsSqlDbController)
                {
                    // daca depaseste 500 de device-uri returnam device-urile in functie de rating pentru a verfica in care grup se incadreaza
                    var parameter = DbParamHelpers.CreateDeviceIdParams(DatabaseController, deviceId).ToArray();
                    // If the ranking read yields no value, the priority stays High.
                    var ranking = DatabaseController.Select<int?>(queryProvider.SelectDeviceActivityHistoryRanking, parameter, PollingConverter.ReadRowPosition);

                    if (ranking.HasValue)
                    {
                        // Convert.ToInt32 rounds to the nearest integer, with ties to even. With
                        // 1000 devices the group size is 250: ranks 1–250 are High, 251–500
                        // Middle, 501–750 Low, and any other rank, including 0, is Lowest. With
                        // 1002 devices, 250.5 rounds to 250.
                        int priorityGroupSize = Convert.ToInt32(deviceCount * PollingDataAccess.PriorityGroupRatio);

                        // daca intra in grupul de prioritate 0 (inalta) 
                        if (ranking.Value > 0 && ranking.Value <= priorityGroupSize)
                        {
                            priority = PollingPriority.High;
                        }
                        else if (ranking.Value > priorityGroupSize && ranking.Value <= 2 * priorityGroupSize)
                        {
                            priority = PollingPriority.Middle;
                        }
                        else if (ranking.Value > 2 * priorityGroupSize && ranking.Value <= 3 * priorityGroupSize)
                        {
                            priority = PollingPriority.Low;
                        }
                        else
                        {
                            priority = PollingPriority.Lowest;
                        }
                    }
                }


                // selectam intervalele in functie de prioritate
                var priorityFrequency = DbParamHelpers.CreatePollingPriorityParams(DatabaseController, (int)priority);
                // The chosen priority's integer value is bound as the parameter, so the intervals
                // returned depend on the device's group.
                result = DatabaseController.Select<Dictionary<PollingCategory, int>>(queryProvider.GetDevicePollingSettings, priorityFrequency, PollingConverter.ReadCategoryIntervals);
            }
        }
        else
        {
            using (var DatabaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // Without device context, settings for all categories are read with the by-id
                // converter.
                result = DatabaseController.Select<Dictionary<PollingCategory, int>>(queryProvider.GetPollingSettings, PollingConverter.ReadCategoryIntervalsById);
            }
        }

        return result;
    }

    /// <summary>
    /// Updates the polling interval settings of the categories in the request
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public bool ModifyPollingSettings(ModifyPollingSettingsRequest request)
    {
        // The request's category ids are written into the SQL text before any connection is
        // opened.
        string sql = DbParamHelpers.ReplaceCategoryIds(queryProvider.ModifyPollingSettings, request.GetPollingCategories().ToArray());

        try
        {
            using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // All seven frequencies are bound whichever categories the request names.
                var parameteres = DbParamHelpers.CreateAccCounterParams(databaseController, request.AlertsFrequency, request.CounterFrequency, request.TonerLevelFrequency, request.DeviceInformationFrequency, request.DeviceCertificateFrequency, request.UsbDeviceInfoFreq, request.AccountCounterFreq);
                // No affected rows returns false, for example when none of the listed category ids
                // match a row.
                if (databaseController.ExecuteNonQuery(sql, parameteres) <= 0)
                {
                    return false;
                }
            }
        }
        catch (Exception)
        {
            throw;
        }

        return true;
    }

    /// <summary>
    ///  Retrieves all the old pollJobIds for deletion from db
    /// </summary>
    /// <param name="minimumResults"></param>
    /// <returns></returns>
    public IEnumerable<(string pollJobId, int taskType)> GetOldJobIds(int minimumResults = 4)
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // Each row becomes a pair of job id and task type.
            var jobIds = databaseController.Select<IEnumerable<(string, int)>>(queryProvider.SelectJobIds, PollingConverter.ReadJobIntervals);

            // Fewer rows than minimumResults (4 by default) returns null rather than a short list.
            // Count() enumerates the result while the controller is still open.
            if (jobIds.Count() < minimumResults)
            {
                return null;
            }

            return jobIds;
        }
    }

    public bool InsertNewPollingJob(PollingJob newJob)
    {
        // A null job returns false without opening a connection.
        if (newJob == null) return false;

        int rowsAffected = 0;
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // The job's details are flattened into parameters, with category and priority stored
            // as their integer values.
            var parameteres = DbParamHelpers.CreatePollingJobParams(databaseController, newJob.JobId, (int)newJob.JobDetails.Category, newJob.JobDetails.IntervalTime, newJob.JobDetails.DeviceIds, newJob.JobSize, (int)newJob.JobDetails.Priority);

            rowsAffected = databaseController.ExecuteNonQuery(queryProvider.InsertNewJobId, parameteres);
        }

        // Success means at least one row was inserted.
        return rowsAffected > 0;
    }

    /// <summary>
    /// Retrieves all polling jobs from db
    /// </summary>
    /// <returns></returns>
    public IEnumerable<PollingJob> GetPollingJobs()
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            var pollingJobs = databaseController.Select<IEnumerable<PollingJob>>(queryProvider.SelectPollingJobs, PollingConverter.ReadPollingJobs);

            // Fewer than four stored jobs returns null rather than the short list.
            if (pollingJobs.Count() < 4)
            {
                return null;
            }

            return pollingJobs;
        }
    }

    /// <summary>
    /// Retrieves all device ids from db
    /// </summary>
    /// <returns></returns>
    public IEnumerable<string> GetAllDeviceIds()
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            return databaseController.Select<IEnumerable<string>>(queryProvider.SelectDeviceIds, PollingConverter.ReadDeviceIds);
        }
    }

    public Dictionary<string, string> GetAllUsbDeviceIds()
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // Rows are mapped with the IP-address converter into a string-to-string dictionary.
            return databaseController.Select<Dictionary<string, string>>(queryProvider.SelectUsbDeviceIds, PollingConverter.ReadDeviceIpAddresses);
        }
    }

    /// <summary>
    /// Gets the ids of all registered devices
    /// </summary>
    /// <returns></returns>
    public IEnumerable<string> GetAllRegisteredDeviceIds()
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            return databaseController.Select<IEnumerable<string>>(queryProvider.SelectRegisteredDeviceIds, PollingConverter.ReadDeviceIds);
        }
    }

    /// <summary>
    /// Retrieves finished polling tasks, according to pollJobCategory, pollJobPriority and lastN, from db
    /// </summary>
    /// <param name="category"></param>
    /// <param name="priority"></param>
    /// <param name="lastN"></param>
    /// <returns></returns>
    public IEnumerable<PollingTask> GetFinishedPollingTasks(PollingCategory category, PollingPriority priority, int lastN)
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // lastN is written into the query text, while category and priority are bound as
            // parameters on the next line.
            var query = DbParamHelpers.ReplaceHistoricalEntries(queryProvider.GetPollingJobsForSystemLoad, lastN);
            var dbParams = DbParamHelpers.CreateCategoryPriorityParams(databaseController, category, priority);

            // Each task is stamped with the requested category and priority. ToList runs that
            // projection before the controller is disposed.
            return databaseController.Select<IEnumerable<PollingTask>>(query, dbParams, PollingConverter.ReadPollingTasks).Select(d =>
            {
                d.Category = category;
                d.Priority = priority;
                return d;
            }).ToList();
        }
    }

    /// <summary>
    /// Increment polling counters
    /// </summary>
    public bool IncrementPollingCounters(string deviceId)
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            var parameteres = DbParamHelpers.CreateDeviceIdParams(databaseController, deviceId);
            // Returns false when no row matched the device id, so an unknown device is reported to
            // the caller.
            if (databaseController.ExecuteNonQuery(queryProvider.UpdatePollingCounters, parameteres) <= 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Increment polling consumables
    /// </summary>
    public bool IncrementPollingConsumables(string deviceId)
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            var parameteres = DbParamHelpers.CreateDeviceIdParams(databaseController, deviceId);
            // As with the counters, zero matched rows gives false.
            if (databaseController.ExecuteNonQuery(queryProvider.UpdatePollingConsumables, parameteres) <= 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Increment polling alerts
    /// </summary>
    public bool IncrementPollingAlerts(string deviceId)
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            var parameteres = DbParamHelpers.CreateDeviceIdParams(databaseController, deviceId);
            // As with the counters, zero matched rows gives false.
            if (databaseController.ExecuteNonQuery(queryProvider.UpdatePollingAlerts, parameteres) <= 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Deletes the Jobs with Job ids. Returns the number of affected rows
    /// </summary>
    public int RemoveDeprecatedPollJobs(List<string> jobIds)
    {
        int rowsAffected = 0;
        // A null or empty list returns 0 without opening a connection, so no delete runs with an
        // empty id list.
        if (jobIds == null || !jobIds.Any())
        {
            return rowsAffected;
        }

        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // Job ids are written into the delete statement text, not bound as parameters.
            var query = DbParamHelpers.ReplaceJobIds(queryProvider.DeletePollingJobs, jobIds);

            rowsAffected = databaseController.ExecuteNonQuery(query);
        }

        return rowsAffected;
    }

    /// <summary>
    /// Retrieve device IDs from activity history table based on the given pollingPriority and device count
    /// </summary>
    /// <param name="pollingPriority"></param>
    /// <param name="deviceCount"></param>
    /// <returns></returns>
    public IEnumerable<string> GetDevicesFromActivityHistory(PollingPriority pollingPriority, int deviceCount)
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            IEnumerable<string> result;
            // Group paging runs only on MS SQL. Firebird returns its whole batch for High and null
            // for other priorities, and any other controller type yields null.
            if (databaseController is OBROVIK.DataAccess.DbController.Controller.MsSqlDbController)
            {
                int start;
                int end;
                if (deviceCount > PollingDataAccess.LargeDeviceCountThreshold)
                {
                    // With 1000 devices the group size is 250. Middle gets start 250 and second
                    // value 250, and Lowest gets start 750 and second value 250. In every branch
                    // the second value is the group's length, not an end position.
                    var priorityGroupSize = Convert.ToInt32(deviceCount * PollingDataAccess.PriorityGroupRatio);

                    start = priorityGroupSize * priorityGroupIndexes[pollingPriority];
                    // Lowest takes whatever remains after three groups, so rounding leftovers land
                    // there. With 1002 devices the groups hold 250 each and Lowest holds 252.
                    end = PollingPriority.Lowest.Equals(pollingPriority) ? (deviceCount - priorityGroupSize * 3) : priorityGroupSize;
                }
                else if (PollingPriority.High.Equals(pollingPriority))
                {
                    // At or below the threshold every device belongs to High, which reads from 0
                    // across the whole count; other priorities get null.
                    start = 0;
                    end = deviceCount;
                }
                else
                    return null;

                var dbParameters = DbParamHelpers.CreatePagingParams(databaseController, start, end);

                result = databaseController.Select<IEnumerable<string>>(queryProvider.SelectDevicesByBatch, dbParameters, PollingConverter.ReadDeviceIds);
            }
            else if (databaseController is OBROVIK.DataAccess.DbController.Controller.FirebirdDbController)
            {
                if (PollingPriority.High.Equals(pollingPriority))
                {
                    // No paging parameters are bound for Firebird; the batch query runs as it is.
                    result = databaseController.Select<IEnumerable<string>>(queryProvider.SelectDevicesByBatch, PollingConverter.ReadDeviceIds);
                }
                else
                    return null;
            }
            else
                return null;

            return result;
        }

    }

    /// <summary>
    /// Replaces the polling job with new polling job
    /// </summary>
    /// <param name="newJob"></param>
    /// <param name="oldJobId"></param>
    /// <returns></returns>
    public bool ReplacePollingJob(PollingJob newJob, string oldJobId = null)
    {
        // The old job is deleted first, on its own controller, and the affected row count of that
        // delete is not checked.
        if (oldJobId != null)
        {
            using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                var query = DbParamHelpers.ReplaceJobIds(queryProvider.DeletePollingJobs, new List<string>() { oldJobId });

                databaseController.ExecuteNonQuery(query);
            }
        }

        // The result reflects only the insert, so a null newJob gives false even after the old job
        // was deleted.
        return InsertNewPollingJob(newJob);
    }


    public PreviousPollingTask GetPreviousPollingTask(string taskName)
    {
        // A null task name returns null without a query.
        if (taskName == null) return null;
        PreviousPollingTask result;

        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            var parameters = DbParamHelpers.CreateTaskNameParams(databaseController, taskName);

            result = databaseController.Select<PreviousPollingTask>(queryProvider.SelectPreviousTaskJob, parameters, PollingConverter.ReadPreviousPollingTask);
        }

        return result;
    }

    public AccCounterPollingSetting GetAccCounterPollingSetting()
    {
        using (var databaseController = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
        {
            // A single settings object is read with no parameters.
            return databaseController.Select<AccCounterPollingSetting>(queryProvider.GetAccCounterPollingSetting, PollingConverter.ReadAccCounterPollingSetting);
        }
    }
}
