/*
 * Supplies the SQL Server text for the same dashboard queries as FirebirdQueryProvider, with
 * identifiers written bare or in square brackets. Properties return fixed strings, and the
 * device-list methods hand their ids to Queries to build filtered variants, so the class holds no
 * state. Apart from quoting, SelectActiveTasksAverageProgress is the one query written
 * differently, dividing a sum by a count where the Firebird version casts its aggregates.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Dashboard.Query
{
    /// <summary>
    /// Matches FirebirdQueryProvider member for member: status_id sets, join shapes and most
    /// aliases agree, so edits to one query generally belong in both.
    /// </summary>
    internal sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        internal override string SelectActiveTaskCount
        {
            get
            {
                // Counts persistent tasks with status_id 1 or 4 and returns a single Count row,
                // which is 0 when none match.
                return @"SELECT COUNT(task_id) AS Count
                    FROM [Tasks]
                    WHERE isPersistent = 1 AND status_id IN (1, 4)";
            }
        }

        internal override string SelectScheduledTaskCount
        {
            get
            {
                // Covers only status_id 0. The active, scheduled and completed sets do not
                // overlap.
                return @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id = 0";
            }
        }

        internal override string SelectCompletedTaskCount
        {
            get
            {
                return @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (2, 3, 5)";
            }
        }

        internal override string SelectTaskStatusStatistic
        {
            get
            {
                // Index is bracketed because INDEX is a reserved word in SQL Server. Each branch
                // returns one row, so there are always three rows. Only branch 1 also requires a
                // TaskDeviceMapping row, so its count can be lower than SelectActiveTaskCount.
                return @"SELECT 1 AS [Index], COUNT(task_id) AS Count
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
            }
        }


        internal override string SelectDeviceStatusesCount
        {
            get
            {
                // A NULL Status forms its own group, where COUNT([Status]) gives 0 because
                // counting a column skips NULLs.
                return @"SELECT [Status], COUNT([Status]) AS Count
            FROM [Device]
            GROUP BY [Status]";
            }
        }

        /// <summary>
        /// No CAST here, so the column types follow SQL Server's own rules: AVG over an integer
        /// column yields an integer, and integer division truncates. The per-task averages are
        /// divided by the task count, e.g. (50 + 80) / 2 = 65. With no active tasks the sum is
        /// NULL, so the division yields NULL rather than an error.
        /// </summary>
        internal override string SelectActiveTasksAverageProgress
        {
            get
            {
                // The INNER JOIN keeps only tasks that have operations, so COUNT(opi.task_id) is
                // the number of such tasks, not of all active tasks. total_operations adds the
                // per-task counts: a task with 2 operations and one with 1 give 3.
                return @"SELECT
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
            }
        }
        internal override string SelectHighestDeviceCountersPerModel
        {
            get
            {
                // Each device's highest counters are averaged per model. The LEFT JOIN keeps
                // devices without counters, but AVG ignores their NULLs. Rows come highest
                // total_total first.
                return @"SELECT 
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
            }
        }
        internal override string SelectHighestCumulativeErrorsPerDevice
        {
            get
            {
                // @fromDate must be supplied as a parameter, and the strict comparison excludes
                // alerts at exactly that time. Devices with no later alerts are absent from the
                // result rather than shown with 0.
                return @"SELECT
                d.device_id,
                d.model_name,
                d.serial_number,
                COUNT(d.device_id) AS total_cumulative_errors
            FROM [DeviceBaseInfo] AS d
                INNER JOIN [DeviceAlerts] AS da ON d.device_id = da.device_id
            WHERE receive_time > @fromDate
            GROUP BY d.device_id, d.model_name, d.serial_number
            ORDER BY total_cumulative_errors DESC";
            }
        }
        internal override string SelectFewestRemainingDaysPerModel
        {
            get
            {
                // The derived table keeps each device's highest-id DeviceToners row. The selected
                // columns come from Device and DeviceBaseInfo, and the full GROUP BY merges
                // identical rows. The earlier sort keys are ascending, and DESC applies only to
                // toner_exch_perd_yellow2.
                return @"SELECT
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
            }
        }
        internal override string SelectLowestTonerPercentagePerModel
        {
            get
            {
                // The levels come from the highest-id DeviceToners row per device, and the names
                // come from Device. The sort is ascending by toner_level_black first, and DESC
                // applies only to the last key.
                return @"SELECT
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
            }
        }

        /// <summary>
        /// Queries builds the device-filtered text from the ids, and this method forwards the
        /// sequence unchanged.
        /// </summary>
        internal override string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds)
        {
            return Queries.GetHighestDeviceCountersPerModel(deviceIds);
        }

        /// <summary>
        /// Forwards to Queries like the other device-list methods.
        /// </summary>
        internal override string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds)
        {
            return Queries.GetHighestCumulativeErrorsPerDevice(deviceIds);
        }

        /// <summary>
        /// Builds the filtered remaining-days query through Queries.
        /// </summary>
        internal override string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds)
        {
            return Queries.GetFewestRemainingDaysPerModel(deviceIds);
        }

        /// <summary>
        /// Builds the filtered toner-level query through Queries.
        /// </summary>
        internal override string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds)
        {
            return Queries.GetLowestTonerPercentagePerModel(deviceIds);
        }
    }
}
