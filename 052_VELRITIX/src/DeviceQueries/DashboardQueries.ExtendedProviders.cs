    /*
     * Supplies the SQL text for dashboard metrics in two database dialects: Firebird, which uses
     * double-quoted identifiers, and SQL Server, which uses bare or bracketed identifiers. Both
     * classes override the same members of QueryProviderBase3, so a caller holding the base type
     * gets the same query shapes and column aliases whichever provider it has. Each fixed query is
     * a string literal returned unchanged, with no state kept between calls. The by-id report
     * builders hand their device id list to ReportQueries for Firebird or ReportQueries2 for SQL
     * Server. The only parameter any fixed query needs is @fromDate, which the caller must bind
     * before running DeviceCumulativeErrorsQuery.
     */
    using System.Collections.Generic;

    using OBROVIK.DataAccess.DbController.Abstract;

    using DeviceQueries2;

namespace DeviceQueries
{
    #region Firebird Provider Type
    /// <summary>
    /// Firebird dialect. Every identifier is double-quoted, and Firebird treats quoted names as
    /// case-sensitive, so each name here must match the stored table or column name exactly,
    /// including case.
    /// </summary>
    internal sealed class FirebirdQueryProvider3 : QueryProviderBase3, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Counts persistent tasks whose status_id is 1 or 4 and returns one row with the single
        /// column "Count". With no matching tasks, COUNT gives 0, not NULL.
        /// </summary>
        internal override string ActiveTaskCountQuery()
        {
            string queryBuilder = 
                @"SELECT COUNT(""task_id"") AS ""Count""
                    FROM ""Tasks""
                    WHERE ""isPersistent"" = 1 AND ""status_id"" IN(1, 4)";

            return queryBuilder;
        }

        /// <summary>
        /// Counts persistent tasks with status_id 0. It returns the same single-column "Count"
        /// shape as the active count, so one reader can handle both.
        /// </summary>
        internal override string PendingTaskCountQuery()
        {
            string queryBuilder =
                @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" = 0";

            return queryBuilder;
        }

        /// <summary>
        /// Counts persistent tasks whose status_id is 2, 3 or 5. Together with the active and
        /// pending queries it covers status ids 0 to 5; any other id is counted by none of them.
        /// </summary>
        internal override string CompletedTaskCountQuery()
        {
            string queryBuilder =
                @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN(2, 3, 5)";

            return queryBuilder;
        }

        /// <summary>
        /// Returns all three counts at once, each row tagged with Index 1, 2 or 3. Rows must be
        /// matched by Index, because UNION without ORDER BY fixes no row order. The Index 1 row
        /// also requires the task to appear in TaskDeviceMapping, so it can be lower than
        /// ActiveTaskCountQuery for the same data.
        /// </summary>
        internal override string TaskCountsByStatusUnionQuery()
        {
            string queryBuilder =
                @"SELECT 1 AS ""Index"", COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN (1, 4) AND ""task_id"" IN (SELECT ""task_id"" FROM ""TaskDeviceMapping"")
            
            UNION
        
            SELECT 2 AS ""Index"", COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" = 0
            
            UNION
            
            SELECT 3 AS ""Index"", COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN (2, 3, 5)";

            return queryBuilder;
        }

        /// <summary>
        /// Returns one row per distinct status value. COUNT("status") skips NULLs, so if some
        /// devices have a NULL status they form one group whose Count is 0.
        /// </summary>
        internal override string DeviceStatusCountQuery()
        {
            string queryBuilder = 
                @"SELECT ""status"", COUNT(""status"") AS ""Count""
            FROM ""Device""
            GROUP BY ""status""";

            return queryBuilder;
        }

        /// <summary>
        /// Averages progress per active task first, then combines the tasks. The inner join drops
        /// tasks that have no operations, so every operation_count is at least 1. With no active
        /// tasks the sums and the average are NULL. Example: task
        /// A has two operations averaging 50 and task B has one at 80. The result is 130 total
        /// progress, 3 operations and an average of 130 / 2, cast to an integer.
        /// </summary>
        internal override string TaskProgressSummaryQuery()
        {
            string queryBuilder =
                @"SELECT
                  CAST(SUM(""opi"".""average_progress"") AS INTEGER) AS ""total_task_progress"",
                  CAST(SUM(""opi"".""operation_count"") AS INTEGER) AS ""total_operations"",
                  CAST(AVG(""opi"".""average_progress"") AS INTEGER) AS ""average_task_progress""
            FROM
            (
                  SELECT ""t"".""task_id"",
                  COUNT(""t"".""task_id"") AS ""operation_count"",
                  AVG(""o"".""operation_progress"") AS ""average_progress""
                  FROM ""Tasks"" ""t""
                        INNER JOIN ""Operations"" ""o"" ON ""t"".""task_id"" = ""o"".""task_id""
                  WHERE ""isPersistent"" = 1 AND ""status_id"" IN (1, 4)
                  GROUP BY ""t"".""task_id""
            ) as ""opi""";

            return queryBuilder;
        }

        /// <summary>
        /// Finds each device's largest recorded value of every counter, then averages those maxima
        /// per model, highest total_total first. Example: two devices of one model with maximum
        /// totals 1000 and 3000 give that model a total_total of 2000.
        /// </summary>
        internal override string ModelAverageCountersQuery()
        {
            string queryBuilder = 
                @"SELECT 
                    ""t"".""model_name"", 
                    AVG(""t"".""total_black_white"") AS ""total_black_white"",
                    AVG(""t"".""total_full_color"") AS ""total_full_color"",
                    AVG(""t"".""total_total"") AS ""total_total""       
            FROM
            (
                  SELECT
                        ""d"".""model_name"",       
                        MAX(""c"".""total_black_white"") AS ""total_black_white"",
                        MAX(""c"".""total_full_color"") AS ""total_full_color"",
                        MAX(""c"".""total_total"") AS ""total_total""
                  FROM ""DeviceBaseInfo"" as ""d""
                        LEFT JOIN ""DeviceCounter"" as ""c"" ON ""d"".""device_id"" = ""c"".""device_id""
                  GROUP BY ""d"".""device_id"", ""d"".""model_name""
            ) AS ""t""
            GROUP BY ""t"".""model_name""
            ORDER BY ""total_total"" DESC";

            return queryBuilder;
        }

        internal override string DeviceCumulativeErrorsQuery()
        {
            string queryBuilder =
                @"SELECT
                ""d"".""device_id"",
                ""d"".""model_name"",
                ""d"".""serial_number"",
                COUNT(""d"".""device_id"") AS ""total_cumulative_errors""
            FROM ""DeviceBaseInfo"" AS ""d""
                INNER JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
            WHERE ""receive_time"" > @fromDate
            GROUP BY ""d"".""device_id"", ""d"".""model_name"", ""d"".""serial_number""
            ORDER BY ""total_cumulative_errors"" DESC";

            return queryBuilder;
        }

        /// <summary>
        /// Lists toner container names and exchange periods per model. Only devices that have at
        /// least one DeviceToners row take part, since the derived table "t" is built from that
        /// table.
        /// </summary>
        internal override string TonerExchangeStatusQuery()
        {
            // "t" holds the highest "id" per device, and the join on both device_id and id picks
            // out that one DeviceToners row. Here "dt" only serves that filter, because the names
            // and exchange periods are read from "Device". The INNER JOIN on "d"."device_id" also
            // drops rows where the LEFT JOINs found nothing.
            string queryBuilder =
                @"SELECT
              ""dbi"".""model_name"",     
              
            ""d"".""toner_container_name_black"",
              ""d"".""toner_exch_perd_black"",
      
              ""d"".""toner_container_name_cyan"",
              ""d"".""toner_exch_perd_cyan"",
      
              ""d"".""toner_container_name_magenta"",
              ""d"".""toner_exch_perd_magenta"",

              ""d"".""toner_container_name_yellow"",
              ""d"".""toner_exch_perd_yellow"",
              
              ""d"".""toner_container_name_black2"",
              ""d"".""toner_exch_perd_black2"",
      
              ""d"".""toner_container_name_cyan2"",
              ""d"".""toner_exch_perd_cyan2"",
      
              ""d"".""toner_container_name_magenta2"",
              ""d"".""toner_exch_perd_magenta2"",

              ""d"".""toner_container_name_yellow2"",
              ""d"".""toner_exch_perd_yellow2""
            
            FROM 
            (
                  SELECT ""d"".""device_id"", max(""d"".""id"") as ""id""
                  FROM ""DeviceToners"" ""d""
                  GROUP BY ""d"".""device_id""
            ) as ""t""
      
            LEFT JOIN ""DeviceToners"" ""dt""
                  ON ""dt"".""device_id"" = ""t"".""device_id"" AND ""dt"".""id"" = ""t"".""id""
            LEFT JOIN ""Device"" as ""d""
                  ON ""d"".""device_id"" = ""dt"".""device_id""
            INNER JOIN ""DeviceBaseInfo"" as ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
            GROUP BY                
                        ""dbi"".""model_name"", 
              
                        ""d"".""toner_container_name_black"",
                        ""d"".""toner_exch_perd_black"",
      
                        ""d"".""toner_container_name_cyan"",
                        ""d"".""toner_exch_perd_cyan"",
      
                        ""d"".""toner_container_name_magenta"",
                        ""d"".""toner_exch_perd_magenta"",

                        ""d"".""toner_container_name_yellow"",
                        ""d"".""toner_exch_perd_yellow"",

                        ""d"".""toner_container_name_black2"",
                        ""d"".""toner_exch_perd_black2"",
      
                        ""d"".""toner_container_name_cyan2"",
                        ""d"".""toner_exch_perd_cyan2"",
      
                        ""d"".""toner_container_name_magenta2"",
                        ""d"".""toner_exch_perd_magenta2"",

                        ""d"".""toner_container_name_yellow2"",
                        ""d"".""toner_exch_perd_yellow2""

            ORDER BY 
                        ""d"".""toner_exch_perd_black"",  
                        ""d"".""toner_exch_perd_cyan"",   
                        ""d"".""toner_exch_perd_magenta"",
                        ""d"".""toner_exch_perd_yellow"",
                        ""d"".""toner_exch_perd_black2"",  
                        ""d"".""toner_exch_perd_cyan2"",   
                        ""d"".""toner_exch_perd_magenta2"",
                        ""d"".""toner_exch_perd_yellow2""
            DESC";

            return queryBuilder;
        }

        /// <summary>
        /// Same join shape as the exchange query, but each toner level is read from the latest
        /// DeviceToners row "dt", while the container names still come from "Device". Rows equal on
        /// all selected columns are merged by the GROUP BY, and only the final ORDER BY key sorts
        /// descending.
        /// </summary>
        internal override string TonerLevelStatusQuery()
        {
            string queryBuilder =
                @"SELECT
              ""dbi"".""model_name"",     
              ""d"".""toner_container_name_black"",
              ""dt"".""toner_level_black"",
      
              ""d"".""toner_container_name_cyan"",
              ""dt"".""toner_level_cyan"",
      
              ""d"".""toner_container_name_magenta"",
              ""dt"".""toner_level_magenta"",

              ""d"".""toner_container_name_yellow"",
              ""dt"".""toner_level_yellow"",

              ""d"".""toner_container_name_black2"",
              ""dt"".""toner_level_black2"",
      
              ""d"".""toner_container_name_cyan2"",
              ""dt"".""toner_level_cyan2"",
      
              ""d"".""toner_container_name_magenta2"",
              ""dt"".""toner_level_magenta2"",

              ""d"".""toner_container_name_yellow2"",
              ""dt"".""toner_level_yellow2""
            
            FROM 
            (
                  SELECT ""d"".""device_id"", max(""d"".""id"") as ""id""
                  FROM ""DeviceToners"" ""d""
                  GROUP BY ""d"".""device_id""
            ) as ""t""
      
            LEFT JOIN ""DeviceToners"" ""dt""
                  ON ""dt"".""device_id"" = ""t"".""device_id"" AND ""dt"".""id"" = ""t"".""id""
            LEFT JOIN ""Device"" as ""d""
                  ON ""d"".""device_id"" = ""dt"".""device_id""
            INNER JOIN ""DeviceBaseInfo"" as ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
            GROUP BY 
                  ""dbi"".""model_name"",
                  
                ""d"".""toner_container_name_black"",
                  ""dt"".""toner_level_black"",
      
                  ""d"".""toner_container_name_cyan"",
                  ""dt"".""toner_level_cyan"",
      
                  ""d"".""toner_container_name_magenta"",
                  ""dt"".""toner_level_magenta"",

                  ""d"".""toner_container_name_yellow"",
                  ""dt"".""toner_level_yellow"",

                  ""d"".""toner_container_name_black2"",
                  ""dt"".""toner_level_black2"",
      
                  ""d"".""toner_container_name_cyan2"",
                  ""dt"".""toner_level_cyan2"",
      
                  ""d"".""toner_container_name_magenta2"",
                  ""dt"".""toner_level_magenta2"",

                  ""d"".""toner_container_name_yellow2"",
                  ""dt"".""toner_level_yellow2""

            ORDER BY 
                  ""dt"".""toner_level_black"",
                  ""dt"".""toner_level_cyan"",
                  ""dt"".""toner_level_magenta"",
                  ""dt"".""toner_level_yellow"",
                  ""dt"".""toner_level_black2"",
                  ""dt"".""toner_level_cyan2"",
                  ""dt"".""toner_level_magenta2"",
                  ""dt"".""toner_level_yellow2""
            DESC";

            return queryBuilder;
        }

        /// <summary>
        /// Passes the device id list straight to ReportQueries and returns its text unchanged. This
        /// provider adds nothing of its own to the by-id report SQL.
        /// </summary>
        internal override string BuildDeviceCounterAveragesByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries.BuildDeviceCounterAveragesByIds(deviceIds);
        }

        /// <summary>
        /// Delegates to ReportQueries as well. Whatever that builder does with an empty or repeated
        /// id list is what this method returns.
        /// </summary>
        internal override string BuildCumulativeErrorsByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries.BuildCumulativeErrorsByIds(deviceIds);
        }

        /// <summary>
        /// Passes the device id list to ReportQueries and returns its SQL for toner exchange
        /// periods unchanged.
        /// </summary>
        internal override string BuildTonerExchangeByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries.BuildTonerExchangeByIds(deviceIds);
        }

        /// <summary>
        /// Passes the device id list to ReportQueries and returns its SQL for toner levels
        /// unchanged.
        /// </summary>
        internal override string BuildTonerLevelsByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries.BuildTonerLevelsByIds(deviceIds);
        }
    }
    #endregion

    #region SqlServer Provider Type
    /// <summary>
    /// SQL Server dialect of the same queries, with the same filters, joins and column aliases as
    /// the Firebird class. Square brackets are used where a name is a reserved word, such as Index,
    /// or to quote table names.
    /// </summary>
    internal sealed class MsSqlQueryProvider2 : QueryProviderBase3, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Same filter as the Firebird version, status_id 1 or 4 on persistent tasks. It returns
        /// one Count row, which is 0 when no task matches.
        /// </summary>
        internal override string ActiveTaskCountQuery()
        {
            string queryBuilder =
                @"SELECT COUNT(task_id) AS Count
                    FROM [Tasks]
                    WHERE isPersistent = 1 AND status_id IN (1, 4)";

            return queryBuilder;
        }

        internal override string PendingTaskCountQuery()
        {
            string queryBuilder =
                @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id = 0";

            return queryBuilder;
        }

        internal override string CompletedTaskCountQuery()
        {
            string queryBuilder =
                @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (2, 3, 5)";

            return queryBuilder;
        }

        /// <summary>
        /// [Index] must stay bracketed because INDEX is a reserved word in SQL Server. The Index 1
        /// row is still limited to tasks listed in TaskDeviceMapping, so callers must keep reading
        /// rows by Index rather than by position.
        /// </summary>
        internal override string TaskCountsByStatusUnionQuery()
        {
            string queryBuilder =
                @"SELECT 1 AS [Index], COUNT(task_id) AS Count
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

            return queryBuilder;
        }

        /// <summary>
        /// One row per distinct Status value. A NULL status group reports Count 0, because COUNT of
        /// a column skips NULLs.
        /// </summary>
        internal override string DeviceStatusCountQuery()
        {
            string queryBuilder =
                @"SELECT [Status], COUNT([Status]) AS Count
            FROM [Device]
            GROUP BY [Status]";

            return queryBuilder;
        }

        /// <summary>
        /// Unlike the Firebird version there is no CAST, so the result types follow SQL Server's
        /// rules for SUM and AVG over the column types. Every operation_count is at least 1 because
        /// of the inner join. With no active tasks the result is NULL.
        /// </summary>
        internal override string TaskProgressSummaryQuery()
        {
            // If operation_progress is an integer column, SQL Server's AVG returns an integer and
            // drops the fraction. For example, progress values 50 and 51 would then average to 50,
            // not 50.5.
            string queryBuilder =
                @"SELECT
	            SUM(opi.average_progress) AS total_task_progress,
	            SUM(opi.operation_count) AS total_operations,
	            AVG(opi.average_progress) AS average_task_progress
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

            return queryBuilder;
        }

        /// <summary>
        /// Per-device maxima of each counter, averaged per model, in the same shape as the Firebird
        /// query. Devices with no DeviceCounter rows add NULLs that AVG ignores.
        /// </summary>
        internal override string ModelAverageCountersQuery()
        {
            string queryBuilder =
                @"SELECT 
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

            return queryBuilder;
        }

        internal override string DeviceCumulativeErrorsQuery()
        {
            string queryBuilder =
                @"SELECT
                d.device_id,
                d.model_name,
                d.serial_number,
                COUNT(d.device_id) AS total_cumulative_errors
            FROM [DeviceBaseInfo] AS d
                INNER JOIN [DeviceAlerts] AS da ON d.device_id = da.device_id
            WHERE receive_time > @fromDate
            GROUP BY d.device_id, d.model_name, d.serial_number
            ORDER BY total_cumulative_errors DESC";

            return queryBuilder;
        }

        /// <summary>
        /// The latest DeviceToners row per device, found as the highest id, limits the devices,
        /// while the names and periods shown are read from Device. The INNER JOIN to DeviceBaseInfo
        /// drops devices that lack base info.
        /// </summary>
        internal override string TonerExchangeStatusQuery()
        {
            string queryBuilder =
                @"SELECT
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

            return queryBuilder;
        }

        /// <summary>
        /// Levels come from the latest DeviceToners row and names from Device. Identical rows are
        /// merged by the GROUP BY, and only toner_level_yellow2 sorts descending.
        /// </summary>
        internal override string TonerLevelStatusQuery()
        {
            string queryBuilder =
                @"SELECT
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

            return queryBuilder;
        }

        /// <summary>
        /// Unlike the Firebird class, this delegates to ReportQueries2 and its differently named
        /// builders. Renaming or changing one of those builders therefore affects only this
        /// provider.
        /// </summary>
        internal override string BuildDeviceCounterAveragesByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries2.DeviceCounterSummaryByIds(deviceIds);
        }

        /// <summary>
        /// Passes the id list to ReportQueries2 and returns its error-count SQL unchanged.
        /// </summary>
        internal override string BuildCumulativeErrorsByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries2.DeviceErrorCountsByIds(deviceIds);
        }

        /// <summary>
        /// Passes the id list to ReportQueries2 and returns its toner exchange period SQL
        /// unchanged.
        /// </summary>
        internal override string BuildTonerExchangeByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries2.TonerExchangePeriodsByIds(deviceIds);
        }

        /// <summary>
        /// Passes the id list to ReportQueries2 and returns its toner level SQL unchanged.
        /// </summary>
        internal override string BuildTonerLevelsByIds(IEnumerable<string> deviceIds)
        {
            return ReportQueries2.TonerLevelsByIds(deviceIds);
        }
    }
    #endregion
}
