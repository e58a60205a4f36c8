namespace VELRITIX.DataAccess.Data.Polling;

/// <summary>
/// Contains the polling manager queries
/// </summary>
public class PollingManagerQueries
{
    
    /// <summary>
    /// Gets the device activity ratings
    /// </summary>
    internal const string SelectDeviceActivityRating = @"SELECT device_id, activity_rating FROM [dbo].[DeviceActivityHistory] WHERE [device_id] = @DeviceId;";

    /// <summary>
    /// Inserts a new device activity rating, if not present
    /// </summary>
    internal const string InsertDeviceActivity = @"INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

    /// <summary>
    /// Same statement as InsertDeviceActivity; the third column starts damping_factor at 1.
    /// </summary>
    internal const string InsertDeviceActivityWithDefaultRating = @"INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

    /// <summary>
    /// Updates the device activity rating
    /// </summary>
    internal const string UpdateDeviceActivityRating = @"UPDATE [dbo].[DeviceActivityHistory] SET [activity_rating] = @ActivityRating, [damping_factor] = @DampingFactor WHERE [device_id] =  @DeviceId";

    /// <summary>
    /// Halves activity rating to compensate for time intervals when no device yielded any results
    /// </summary>
    internal const string HalveDeviceRatings = @"UPDATE [dbo].[DeviceActivityHistory] SET activity_rating = activity_rating / 2, damping_factor = 1";

    /// <summary>
    /// if the damping factor value is 0 it changes to 1
    /// </summary>
    internal const string ResetDampingFactors = $"UPDATE  [dbo].[DeviceActivityHistory] SET damping_factor = CASE when damping_factor = 0 THEN 1 ELSE damping_factor END";

    /// <summary>
    /// SELECT * Query for DeviceActivityHistory
    /// </summary>
    internal const string SelectAllDeviceActivity = @"SELECT * from [dbo].[DeviceActivityHistory]";


    internal const string SelectPollingIntervals = @"SELECT * FROM [dbo].[PollingIntervals]";

    internal const string SelectPollingCategoryByDevice = @"SELECT polling_category, interval FROM [dbo].[PollingJobs] WHERE deviceIds LIKE @DeviceId";

    internal const string UpdateHighPriorityTimes = @"UPDATE [dbo].[PollingIntervals] SET high_priority_time = CASE polling_category_id
                                                        WHEN 0 THEN @deviceAlertsInterval
	                                                    WHEN 1 THEN @countersInterval
	                                                    WHEN 2 THEN @tonerLevelInterval
	                                                    WHEN 3 THEN @deviceInformationInterval
	                                                    ELSE high_priority_time
                                                        END
                                                        WHERE polling_category_id in (@categoryIds)";

    /// <summary>
    /// SELECT query for  retrieving device Ids
    /// </summary>
    internal const string SelectAllDeviceIds = @"SELECT device_id FROM [dbo].[Device]";

    /// <summary>
    /// INSERT query that inserts job_id, polling_category, interval, deviceids and job_size in PollingJobs table 
    /// </summary>
    internal const string InsertPollingJob = @"INSERT INTO [dbo].[PollingJobs] VALUES (@jobId, @pollingCategory, @interval, @deviceIds, @jobSize)";

    /// <summary>
    /// SELECT query that retrieves job_id, interval and job_size
    /// </summary>
    internal const string SelectJobSummaries = @"SELECT job_id, interval, job_size FROM [dbo].[PollingJobs]";

    /// <summary>
    /// SELECT query that retrieves all  job_ids 
    /// </summary>
    internal const string SelectAllJobIds = @"SELECT job_id FROM [dbo].[PollingJobs]";

    /// <summary>
    /// TRUNCATE query that deletes all polling jobs 
    /// </summary>
    internal const string TruncatePollingJobs = @"TRUNCATE TABLE [dbo].[PollingJobs]";

    /// <summary>
    /// Contains the two parameteres for Polling Category and Priority needed for selecting the N finished tasks of the current Polling Job
    /// </summary>
    internal const string SelectFinishedTasksByCategory = @"SELECT task_id, task_name, start_time, taskJsonDefinition, finish_time FROM Tasks 
                                                            WHERE (task_name LIKE '%PM' OR task_name LIKE '%AM')
                                                            AND task_name LIKE @categoryAndPriority
                                                            AND scheduled_time >= DATEADD(mi, @intervalInstanceProduct, (SELECT MAX(finish_time) FROM Tasks))";

}
