namespace DeviceQueries2;

using System.Collections.Generic;

    /// <summary>
    /// The Data Queries
    /// </summary>
    internal class ReportQueries2
    {
        /// <summary>
        /// The get pending job count query
        /// </summary>
        internal const string PersistentActiveTaskCount = @"SELECT COUNT(task_id) AS Count
                    FROM [Tasks]
                    WHERE isPersistent = 1 AND status_id IN (1, 4)";

        /// <summary>
        /// The get completed job count query
        /// </summary>
        internal const string PersistentIdleTaskCount = @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id = 0";

        /// <summary>
        /// The get jobs not started count query
        /// </summary>
        internal const string PersistentCompletedTaskCount = @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (2, 3, 5)";

        /// <summary>
        /// The get device count query.
        /// </summary>
        /// <remarks>
        /// The query returns a similar result to below:
        /// [1]
        /// A table that lists the pairing between a status and status count.
        /// null, 6
        /// 0, 1320
        /// 1, 506
        /// 2, 0
        /// </remarks>
        internal const string DeviceStatusCounts = @"SELECT [Status], COUNT(*) AS Count
            FROM [Device]
            GROUP BY [Status]";

        /// <summary>
        ///  Queries for the total job count in index 1, the total jobs completed in index to and the total jobs not done in index 3
        /// </summary>
        internal const string GetJobDeviceMappingCount = @"SELECT 1 AS [Index], COUNT(task_id) AS Count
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
        /// The query to get all running jobs progress
        /// </summary>
        internal const string TaskProgressSummary = @"SELECT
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
        /// Select the total device counters
        /// </summary>
        internal const string DeviceCounterByModel = @"SELECT 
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

        /// <summary>
        /// Cumulative log errors recorded for devices across all tasks.
        /// </summary>
        internal const string DeviceErrorCounts = @"SELECT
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
        /// A query which returns tabular data representing exchange periods for toner at an individual level
        /// </summary>
        /// <returns>
        /// The exchange period per toner container with details about the device.
        /// 
        /// ModelName, TC_Black, ExchPeriod_Black, TC_Cyan, ExchPeriod_Cyan, TC_Magenta, ExchPeriod_Magenta, TC_Yellow, ExchPeriod_Yellow.
        /// The column names are not the actual names that are being returned by the table. They represent a group of columns.
        /// Note: The returned table is to be parsed using a specific parser.
        /// Column ModelName - is just that.
        /// Column TC_Black - is the black container name.
        /// Column ExchPeriod_Black - is the toner exchange period for the black container.
        /// Column TC_Cyan - is the cyan container name.
        /// Column ExchPeriod_Cyan - is the toner exchange period for the cyan container.
        /// Column TC_Magenta - is the magenta container name.
        /// Column ExchPeriod_Magenta - is the toner exchange period for the magenta container.
        /// Column TC_Yellow - is the yellow container name.
        /// Column ExchPeriod_Yellow - is the toner exchange period for the yellow container.
        /// </returns>
        internal const string TonerExchangePeriods = @"SELECT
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
        /// Returns tabular data representing all toner details at an individual level.
        /// Columns:
        ///     ModelName, TC_Black, TL_Black, TC_Cyan, TL_Cyan, TC_Magenta, TL_Magenta, TC_Yellow, TL_Yellow.
        /// The column names are not the actual names that are being returned by the table. They represent a group of columns.
        /// Note: The returned table is to be parsed using a specific parser.
        /// Column ModelName - is just that.
        /// Column TC_Black - is the black container name.
        /// Column TL_Black - is the toner level for the black container.
        /// Column TC_Cyan - is the cyan container name.
        /// Column TL_Cyan - is the toner level for the cyan container.
        /// Column TC_Magenta - is the magenta container name.
        /// Column TL_Magenta - is the toner level for the magenta container.
        /// Column TC_Yellow - is the yellow container name.
        /// Column TL_Yellow - is the toner level for the yellow container.
        /// </summary>
        internal const string TonerLevels = @"SELECT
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
        /// Select the total device counters
        /// </summary>
        internal static string DeviceCounterSummaryByIds(IEnumerable<string> deviceIds) =>
            @"SELECT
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
	            WHERE d.device_id IN (" + QuotedListFormatter.JoinQuoted(deviceIds) + @")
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

        /// <summary>
        /// Cumulative log errors recorded for devices across all tasks.
        /// </summary>
        internal static string DeviceErrorCountsByIds(IEnumerable<string> deviceIds) =>
            @"SELECT
                d.device_id,
                d.model_name,
                d.serial_number,
                COUNT(d.device_id) AS total_cumulative_errors
            FROM [DeviceBaseInfo] AS d
                INNER JOIN [DeviceAlerts] AS da ON d.device_id = da.device_id
            WHERE d.device_id IN (" + QuotedListFormatter.JoinQuoted(deviceIds) + @") AND receive_time > @fromDate
            GROUP BY d.device_id, d.model_name, d.serial_number
            ORDER BY total_cumulative_errors DESC";

        /// <summary>
        /// A query which returns tabular data representing exchange periods for toner at an individual level
        /// </summary>
        /// <returns>
        /// The exchange period per toner container with details about the device.
        /// 
        /// ModelName, TC_Black, ExchPeriod_Black, TC_Cyan, ExchPeriod_Cyan, TC_Magenta, ExchPeriod_Magenta, TC_Yellow, ExchPeriod_Yellow.
        /// The column names are not the actual names that are being returned by the table. They represent a group of columns.
        /// Note: The returned table is to be parsed using a specific parser.
        /// Column ModelName - is just that.
        /// Column TC_Black - is the black container name.
        /// Column ExchPeriod_Black - is the toner exchange period for the black container.
        /// Column TC_Cyan - is the cyan container name.
        /// Column ExchPeriod_Cyan - is the toner exchange period for the cyan container.
        /// Column TC_Magenta - is the magenta container name.
        /// Column ExchPeriod_Magenta - is the toner exchange period for the magenta container.
        /// Column TC_Yellow - is the yellow container name.
        /// Column ExchPeriod_Yellow - is the toner exchange period for the yellow container.
        /// </returns>
        internal static string TonerExchangePeriodsByIds(IEnumerable<string> deviceIds) =>
            @"SELECT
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
                WHERE d.device_id IN (" + QuotedListFormatter.JoinQuoted(deviceIds) + @")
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

        /// <summary>
        /// Returns tabular data representing all toner details at an individual level.
        /// Columns:
        ///     ModelName, TC_Black, TL_Black, TC_Cyan, TL_Cyan, TC_Magenta, TL_Magenta, TC_Yellow, TL_Yellow.
        /// The column names are not the actual names that are being returned by the table. They represent a group of columns.
        /// Note: The returned table is to be parsed using a specific parser.
        /// Column ModelName - is just that.
        /// Column TC_Black - is the black container name.
        /// Column TL_Black - is the toner level for the black container.
        /// Column TC_Cyan - is the cyan container name.
        /// Column TL_Cyan - is the toner level for the cyan container.
        /// Column TC_Magenta - is the magenta container name.
        /// Column TL_Magenta - is the toner level for the magenta container.
        /// Column TC_Yellow - is the yellow container name.
        /// Column TL_Yellow - is the toner level for the yellow container.
        /// </summary>
        internal static string TonerLevelsByIds(IEnumerable<string> deviceIds) =>
            @"SELECT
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
                WHERE d.device_id IN (" + QuotedListFormatter.JoinQuoted(deviceIds) + @")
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
