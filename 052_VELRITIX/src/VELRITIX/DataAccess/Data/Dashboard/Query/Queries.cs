/*
 * Holds the SQL text behind the dashboard figures: task counts by status, device status counts,
 * active-task progress, print counters, alert counts and toner state. Fixed queries cover every
 * device. The static builders produce the same shapes limited to a caller's device list by
 * splicing the output of QueryHelper.GetDeviceIdsSqlFormat into an IN clause. Those builders also
 * add device_id and serial_number, so their rows stay one per device instead of merging by model.
 * Queries that reference @fromDate need that parameter supplied by whoever runs them.
 */
using VELRITIX.DataAccess.Data.Dashboard.Assets;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Dashboard.Query;

/// <summary>
/// Only string constants and string-returning builders; nothing here opens a connection or runs a
/// query.
/// </summary>
internal class Queries
{
    /// <summary>
    /// Counts persistent tasks whose status_id is 1 or 4, the same status set used by Index 1 of
    /// SelectTaskStatusStatistic and by SelectActiveTasksAverageProgress.
    /// </summary>
    internal const string SelectActiveTaskCount = @"SELECT COUNT(task_id) AS Count
                    FROM [Tasks]
                    WHERE isPersistent = 1 AND status_id IN (1, 4)";

    /// <summary>
    /// Counts persistent tasks with status_id 0; matches Index 2 of SelectTaskStatusStatistic.
    /// </summary>
    internal const string SelectScheduledTaskCount = @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id = 0";

    /// <summary>
    /// Counts persistent tasks with status_id 2, 3 or 5; matches Index 3 of
    /// SelectTaskStatusStatistic.
    /// </summary>
    internal const string SelectCompletedTaskCount = @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (2, 3, 5)";

    /// <summary>
    /// Returns three rows keyed by [Index] 1, 2 and 3, which are never removed as duplicates by
    /// UNION because their Index values differ. Only the Index 1 branch also requires the task to
    /// appear in TaskDeviceMapping, so its count can be lower than SelectActiveTaskCount. There is
    /// no ORDER BY, so readers should match rows by Index rather than by position.
    /// </summary>
    internal const string SelectTaskStatusStatistic = @"SELECT 1 AS [Index], COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (1, 4) AND task_id IN (SELECT task_id FROM [TaskDeviceMapping])
            
            UNION
        
            SELECT 2 AS [Index], COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id = 0
            
            UNION
            
            SELECT 3 AS [Index], COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (2, 3, 5)";

    /// <summary>
    /// Gives one row per distinct Status. COUNT([Status]) skips NULLs, so a group of devices with a
    /// NULL status is returned with a count of 0.
    /// </summary>
    internal const string SelectDeviceStatusesCount = @"SELECT [Status], COUNT([Status]) AS Count
            FROM [Device]
            GROUP BY [Status]";

    /// <summary>
    /// The inner query builds one row per active persistent task: how many Operations rows it has
    /// and the mean of their operation_progress. The INNER JOIN drops tasks with no operations. The
    /// outer query sums those means, sums the operation counts and divides the summed means by the
    /// number of tasks. Example: task A with progress 20 and 40 gives mean 30 and count 2, task B
    /// with 90 gives 90 and 1; totals are 120 and 3, and average_task_progress is 120 / 2 = 60.
    /// </summary>
    internal const string SelectActiveTasksAverageProgress = @"SELECT
	            SUM(opi.average_progress) AS total_task_progress,
	            SUM(opi.operation_count) AS total_operations,
	            SUM(opi.average_progress) / COUNT(opi.task_id) AS average_task_progress
            FROM
            (
	            SELECT t.task_id,
	            COUNT(t.task_id) AS operation_count,
	            AVG(o.operation_progress) AS average_progress
	            FROM Tasks t
		            INNER JOIN Operations o ON t.task_id = o.task_id
	            WHERE isPersistent = 1 AND status_id IN (1, 4)
	            GROUP BY t.task_id
            ) as opi";

    /// <summary>
    /// Works per device first, taking the maximum of each counter over all its DeviceCounter rows.
    /// It then averages those maxima per model_name. Example: two devices of one model with maxima
    /// 100 and 300 give 200. The LEFT JOIN keeps devices without counters with NULL maxima, which
    /// AVG ignores. Rows are sorted by the averaged total_total, largest first.
    /// </summary>
    internal const string SelectHighestDeviceCountersPerModel = @"SELECT 
	            t.model_name, 
	            AVG(t.total_black_white) AS total_black_white,
	            AVG(t.total_full_color) AS total_full_color,
	            AVG(t.total_total) AS total_total            
            FROM
            (
	            SELECT
		            d.model_name,		
		            MAX(c.total_black_white) AS total_black_white,
		            MAX(c.total_full_color) AS total_full_color,
		            MAX(c.total_total) AS total_total
	            FROM DeviceBaseInfo as d
		            LEFT JOIN DeviceCounter as c ON d.device_id = c.device_id
	            GROUP BY d.device_id, d.model_name
            ) AS t
            GROUP BY t.model_name
            ORDER BY total_total DESC";

    internal const string SelectHighestCumulativeErrorsPerDevice = @"SELECT
                d.device_id,
                d.model_name,
                d.serial_number,
                COUNT(d.device_id) AS total_cumulative_errors
            FROM [DeviceBaseInfo] AS d
                INNER JOIN [DeviceAlerts] AS da ON d.device_id = da.device_id
            WHERE receive_time > @fromDate
            GROUP BY d.device_id, d.model_name, d.serial_number
            ORDER BY total_cumulative_errors DESC";

    /// <summary>
    /// The derived table t keeps, for each device in DeviceToners, the row with the highest id, and
    /// dt joins back to that row. The replacement-period columns are all read from Device d, so dt
    /// only decides which devices appear. Grouping by every selected column collapses devices of
    /// the same model that have identical values into one row. Devices lacking a Device or
    /// DeviceBaseInfo row drop out through the inner join on d.device_id.
    /// </summary>
    internal const string SelectFewestRemainingDaysPerModel = @"SELECT
	        dbi.model_name,	
	        
            d.toner_container_name_black,
	        d.toner_exch_perd_black,
	
	        d.toner_container_name_cyan,
	        d.toner_exch_perd_cyan,
	
	        d.toner_container_name_magenta,
	        d.toner_exch_perd_magenta,

	        d.toner_container_name_yellow,
                d.toner_exch_perd_yellow,

                d.toner_container_name_black2,
                d.toner_exch_perd_black2,
    
                d.toner_container_name_cyan2,
                d.toner_exch_perd_cyan2,
    
                d.toner_container_name_magenta2,
                d.toner_exch_perd_magenta2,

                d.toner_container_name_yellow2,
                d.toner_exch_perd_yellow2
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY	            
				dbi.model_name,	
	        
				d.toner_container_name_black,
				d.toner_exch_perd_black,
	
				d.toner_container_name_cyan,
				d.toner_exch_perd_cyan,
	
				d.toner_container_name_magenta,
				d.toner_exch_perd_magenta,

				d.toner_container_name_yellow,
                                d.toner_exch_perd_yellow,

                                d.toner_container_name_black2,
                                d.toner_exch_perd_black2,
    
                                d.toner_container_name_cyan2,
                                d.toner_exch_perd_cyan2,
    
                                d.toner_container_name_magenta2,
                                d.toner_exch_perd_magenta2,

                                d.toner_container_name_yellow2,
                                d.toner_exch_perd_yellow2

            ORDER BY 
				d.toner_exch_perd_black,	
				d.toner_exch_perd_cyan,	
				d.toner_exch_perd_magenta,
				d.toner_exch_perd_yellow,
				d.toner_exch_perd_black2,	
				d.toner_exch_perd_cyan2,	
				d.toner_exch_perd_magenta2,
				d.toner_exch_perd_yellow2
            DESC";

    /// <summary>
    /// Uses the same highest-id DeviceToners row per device as the remaining-days query, but reads
    /// the level columns from that dt row, while container names still come from Device d. Grouping
    /// by all output columns merges same-model devices whose names and levels all match. Devices
    /// without a DeviceBaseInfo row are excluded.
    /// </summary>
    internal const string SelectLowestTonerPercentagePerModel = @"SELECT
	        dbi.model_name,	
	        d.toner_container_name_black,
	        dt.toner_level_black,
	
	        d.toner_container_name_cyan,
	        dt.toner_level_cyan,
	
	        d.toner_container_name_magenta,
	        dt.toner_level_magenta,

	        d.toner_container_name_yellow,
	        dt.toner_level_yellow,

	        d.toner_container_name_black2,
	        dt.toner_level_black2,
    
	        d.toner_container_name_cyan2,
	        dt.toner_level_cyan2,
    
	        d.toner_container_name_magenta2,
	        dt.toner_level_magenta2,

	        d.toner_container_name_yellow2,
	        dt.toner_level_yellow2
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY 
	            dbi.model_name,
	            
                d.toner_container_name_black,
	            dt.toner_level_black,
	
	            d.toner_container_name_cyan,
	            dt.toner_level_cyan,
	
	            d.toner_container_name_magenta,
	            dt.toner_level_magenta,

	            d.toner_container_name_yellow,
                    dt.toner_level_yellow,

                    d.toner_container_name_black2,
                    dt.toner_level_black2,
    
                    d.toner_container_name_cyan2,
                    dt.toner_level_cyan2,
    
                    d.toner_container_name_magenta2,
                    dt.toner_level_magenta2,

                    d.toner_container_name_yellow2,
                    dt.toner_level_yellow2

            ORDER BY 
	            dt.toner_level_black,
	            dt.toner_level_cyan,
	            dt.toner_level_magenta,
                    dt.toner_level_yellow,
                    dt.toner_level_black2,
                    dt.toner_level_cyan2,
                    dt.toner_level_magenta2,
                    dt.toner_level_yellow2
            DESC";

    /// <summary>
    /// Per-device form of SelectHighestDeviceCountersPerModel, limited to deviceIds.
    /// </summary>
    internal static string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds)
    {
        // The outer GROUP BY repeats the inner key device_id, serial_number and model_name, so
        // each AVG runs over one row and returns that device's maximum counter unchanged. The ID
        // filter is applied before aggregation.
        return @"SELECT
	            t.device_id,
	            t.serial_number, 
	            t.model_name, 
	            AVG(t.total_black_white) AS total_black_white,
	            AVG(t.total_full_color) AS total_full_color,
	            AVG(t.total_total) AS total_total
            FROM
            (
	            SELECT
		            d.device_id,
		            d.serial_number,
		            d.model_name,		
		            MAX(c.total_black_white) AS total_black_white,
		            MAX(c.total_full_color) AS total_full_color,
		            MAX(c.total_total) AS total_total
	            FROM DeviceBaseInfo as d
		            LEFT JOIN DeviceCounter as c ON d.device_id = c.device_id
	            WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
	            GROUP BY
		            d.device_id,
		            d.serial_number,
		            d.model_name
            ) AS t
            GROUP BY 
	            t.device_id,
	            t.serial_number,
	            t.model_name
            ORDER BY total_total DESC";
    }

    internal static string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds)
    {
        // Apart from the added device_id IN filter, this text matches
        // SelectHighestCumulativeErrorsPerDevice, so changes to one usually belong in the other.
        return @"SELECT
                d.device_id,
                d.model_name,
                d.serial_number,
                COUNT(d.device_id) AS total_cumulative_errors
            FROM [DeviceBaseInfo] AS d
                INNER JOIN [DeviceAlerts] AS da ON d.device_id = da.device_id
            WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @") AND receive_time > @fromDate
            GROUP BY d.device_id, d.model_name, d.serial_number
            ORDER BY total_cumulative_errors DESC";
    }

    /// <summary>
    /// Device-filtered form of SelectFewestRemainingDaysPerModel that returns one row per device.
    /// </summary>
    internal static string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds)
    {
        // The ID filter sits inside the derived table, so the highest-id lookup only scans the
        // listed devices. Adding dbi.device_id and dbi.serial_number to the SELECT and GROUP BY
        // keeps devices of the same model with equal values as separate rows.
        return @"SELECT
	        dbi.device_id,
			dbi.serial_number,	        
               dbi.model_name,	
	        
                d.toner_container_name_black,
	        d.toner_exch_perd_black,
	
	        d.toner_container_name_cyan,
	        d.toner_exch_perd_cyan,
	
	        d.toner_container_name_magenta,
	        d.toner_exch_perd_magenta,

	        d.toner_container_name_yellow,
                d.toner_exch_perd_yellow,

                d.toner_container_name_black2,
                d.toner_exch_perd_black2,
    
                d.toner_container_name_cyan2,
                d.toner_exch_perd_cyan2,
    
                d.toner_container_name_magenta2,
                d.toner_exch_perd_magenta2,

                d.toner_container_name_yellow2,
                d.toner_exch_perd_yellow2
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
                WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY	            
                dbi.device_id,
                dbi.serial_number,
                dbi.model_name,	
	        
				d.toner_container_name_black,
				d.toner_exch_perd_black,
	
				d.toner_container_name_cyan,
				d.toner_exch_perd_cyan,
	
				d.toner_container_name_magenta,
				d.toner_exch_perd_magenta,

				d.toner_container_name_yellow,
				d.toner_exch_perd_yellow,

				d.toner_container_name_black2,
				d.toner_exch_perd_black2,
    
				d.toner_container_name_cyan2,
				d.toner_exch_perd_cyan2,
    
				d.toner_container_name_magenta2,
				d.toner_exch_perd_magenta2,

				d.toner_container_name_yellow2,
				d.toner_exch_perd_yellow2

            ORDER BY 
				d.toner_exch_perd_black,	
				d.toner_exch_perd_cyan,	
				d.toner_exch_perd_magenta,
				d.toner_exch_perd_yellow,
				d.toner_exch_perd_black2,	
				d.toner_exch_perd_cyan2,	
				d.toner_exch_perd_magenta2,
				d.toner_exch_perd_yellow2
            DESC";
    }

    /// <summary>
    /// Device-filtered form of SelectLowestTonerPercentagePerModel that returns one row per device.
    /// </summary>
    internal static string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds)
    {
        // Follows the same join path as GetFewestRemainingDaysPerModel: filtered highest-id
        // DeviceToners row, then Device for container names, then DeviceBaseInfo for identity.
        // Here the levels come from that DeviceToners row, and device_id in the grouping keeps one
        // row per device.
        return @"SELECT
	            dbi.device_id,
				dbi.serial_number,
	            dbi.model_name,	
	            
                d.toner_container_name_black,
	            dt.toner_level_black,
	
	            d.toner_container_name_cyan,
	            dt.toner_level_cyan,
	
	            d.toner_container_name_magenta,
	            dt.toner_level_magenta,

	            d.toner_container_name_yellow,
	            dt.toner_level_yellow,

	            d.toner_container_name_black2,
	            dt.toner_level_black2,
    
	            d.toner_container_name_cyan2,
	            dt.toner_level_cyan2,
    
	            d.toner_container_name_magenta2,
	            dt.toner_level_magenta2,

	            d.toner_container_name_yellow2,
	            dt.toner_level_yellow2
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
                WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY 
	            dbi.device_id,
				dbi.serial_number,
                dbi.model_name,
	            
                d.toner_container_name_black,
	            dt.toner_level_black,
	
	            d.toner_container_name_cyan,
	            dt.toner_level_cyan,
	
	            d.toner_container_name_magenta,
	            dt.toner_level_magenta,

	            d.toner_container_name_yellow,
	            dt.toner_level_yellow,
                
	            d.toner_container_name_black2,
	            dt.toner_level_black2,
    
	            d.toner_container_name_cyan2,
	            dt.toner_level_cyan2,
    
	            d.toner_container_name_magenta2,
	            dt.toner_level_magenta2,

	            d.toner_container_name_yellow2,
	            dt.toner_level_yellow2

            ORDER BY 
	            dt.toner_level_black,
	            dt.toner_level_cyan,
	            dt.toner_level_magenta,
	            dt.toner_level_yellow,
	            dt.toner_level_black2,
	            dt.toner_level_cyan2,
	            dt.toner_level_magenta2,
	            dt.toner_level_yellow2
            DESC";
    }
}
