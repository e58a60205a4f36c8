/*
 * Holds dashboard SQL text written with quoted identifiers: task counts by status group, device
 * status counts, and counter, alert and toner rankings. The constant strings cover all devices.
 * Each static method returns a variant restricted to the given ids, which QueryHelper inlines as a
 * quoted IN list, and adds device_id and serial_number so that rows stay per device. The only
 * bound parameter is @fromDate, used by the two error queries.
 */
namespace VELRITIX.DataAccess.Data.Dashboard.Query
{
	using System.Collections.Generic;
	using Assets;

	/// <summary>
	/// The type holds no instance state; every member is a constant or a static method, so text is
	/// read straight off the type.
	/// </summary>
	internal sealed class QueriesFirebird
	{
		/// <summary>
		/// Counts persistent tasks whose status_id is 1 or 4 and returns one row with a Count
		/// column; the same status set defines index 1 of SelectTaskStatusStatistic and the
		/// active-task progress query.
		/// </summary>
		internal const string SelectActiveTaskCount = @"SELECT COUNT(""task_id"") AS ""Count""
                    FROM ""Tasks""
                    WHERE ""isPersistent"" = 1 AND ""status_id"" IN(1, 4)";

		/// <summary>
		/// Same shape as SelectActiveTaskCount, for status_id 0; COUNT yields 0, not null, when no
		/// task matches.
		/// </summary>
		internal const string SelectScheduledTaskCount = @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" = 0";

		/// <summary>
		/// Counts persistent tasks with status 2, 3 or 5, the same set used for index 3 of
		/// SelectTaskStatusStatistic.
		/// </summary>
		internal const string SelectCompletedTaskCount = @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN(2, 3, 5)";

		/// <summary>
		/// Returns three rows tagged Index 1, 2 and 3 for the active, scheduled and completed
		/// status sets, so callers should pick rows by Index rather than by position. Only the
		/// first branch also requires a TaskDeviceMapping entry, so its count can be lower than
		/// SelectActiveTaskCount: 5 active tasks, 2 of them unmapped, give 3. UNION drops duplicate
		/// rows, but the distinct Index values keep all three.
		/// </summary>
		internal const string SelectTaskStatusStatistic = @"SELECT 1 AS ""Index"", COUNT(""task_id"") AS ""Count""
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

		/// <summary>
		/// Returns one row per distinct status with its device count. Devices with a null status
		/// form their own group, which reports Count 0 because COUNT of a column skips nulls.
		/// </summary>
		internal const string SelectDeviceStatusesCount = @"SELECT ""status"", COUNT(""status"") AS ""Count""
            FROM ""Device""
            GROUP BY ""status""";

		/// <summary>
		/// First averages operation progress within each active task, then averages those per-task
		/// values. For example, task A has 2 operations averaging 50 and task B has 1 operation at
		/// 80. The result is (50+80)/2 = 65, the mean task progress. With no active tasks, the
		/// aggregates are null and all three columns come back null.
		/// </summary>
		internal const string SelectActiveTasksAverageProgress = @"SELECT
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

		/// <summary>
		/// Aggregates in two levels: the inner query takes each device's largest value of every
		/// counter across its DeviceCounter rows, and the outer query averages those maxima per
		/// model. For example, two devices of one model whose top totals are 100 and 300 give a
		/// total_total of 200. The LEFT JOIN keeps devices that have no counters; AVG ignores their
		/// null maxima, and a model with no counters at all gets null averages.
		/// </summary>
		internal const string SelectHighestDeviceCountersPerModel = @"SELECT 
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

		internal const string SelectHighestCumulativeErrorsPerDevice = @"SELECT
                ""d"".""device_id"",
                ""d"".""model_name"",
                ""d"".""serial_number"",
                COUNT(""d"".""device_id"") AS ""total_cumulative_errors""
            FROM ""DeviceBaseInfo"" AS ""d""
                INNER JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
            WHERE ""receive_time"" > @fromDate
            GROUP BY ""d"".""device_id"", ""d"".""model_name"", ""d"".""serial_number""
            ORDER BY ""total_cumulative_errors"" DESC";

		/// <summary>
		/// The subquery picks the highest DeviceToners id per device, but the exchange-period and
		/// container-name columns are read from Device, so DeviceToners only decides which devices
		/// appear. The INNER JOIN on d.device_id drops devices that lack a Device or DeviceBaseInfo
		/// row, which makes the LEFT JOINs behave as inner ones. Grouping on every selected column
		/// merges devices of one model whose values are all identical. DESC applies only to the
		/// last ORDER BY key; the earlier keys sort ascending, so the smallest black exchange
		/// period comes first.
		/// </summary>
		internal const string SelectFewestRemainingDaysPerModel = @"SELECT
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

		/// <summary>
		/// Uses the same join shape as SelectFewestRemainingDaysPerModel, but the toner levels come
		/// from the device's highest-id DeviceToners row, while container names still come from
		/// Device. Only the last sort key is descending, so rows run from the lowest black level
		/// upward. Two devices of one model with black levels 10 and 40 appear as two rows, 10
		/// first, unless all their selected values match.
		/// </summary>
		internal const string SelectLowestTonerPercentagePerModel = @"SELECT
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

		/// <summary>
		/// Per-device version of SelectHighestDeviceCountersPerModel, limited to the given ids. The
		/// outer GROUP BY uses the same keys as the inner one, so each outer group holds a single
		/// row and AVG returns that device's maxima unchanged: a device whose largest total is 500
		/// reports 500. Callers must pass at least one id, because an empty sequence leaves nothing
		/// between the IN parentheses.
		/// </summary>
		internal static string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds) =>
            @"SELECT 
                ""t"".""device_id"",
                ""t"".""serial_number"", 
                ""t"".""model_name"", 
                AVG(""t"".""total_black_white"") AS ""total_black_white"",
                AVG(""t"".""total_full_color"") AS ""total_full_color"",
                AVG(""t"".""total_total"") AS ""total_total""            
            FROM
            (
                  SELECT
                        ""d"".""device_id"",
		                ""d"".""serial_number"",
                        ""d"".""model_name"",       
                        MAX(""c"".""total_black_white"") AS ""total_black_white"",
                        MAX(""c"".""total_full_color"") AS ""total_full_color"",
                        MAX(""c"".""total_total"") AS ""total_total""
                  FROM ""DeviceBaseInfo"" as ""d""
                        LEFT JOIN ""DeviceCounter"" as ""c"" ON ""d"".""device_id"" = ""c"".""device_id""
                WHERE ""d"".""device_id"" IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
                  GROUP BY
                    ""d"".""device_id"",
                    ""d"".""serial_number"",
                    ""d"".""model_name""
            ) AS ""t""
            GROUP BY 
                ""t"".""device_id"",
                ""t"".""serial_number"",
                ""t"".""model_name""
            ORDER BY ""total_total"" DESC";

		internal static string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds) =>
            @"SELECT
                ""d"".""device_id"",
                ""d"".""model_name"",
                ""d"".""serial_number"",
                COUNT(""d"".""device_id"") AS ""total_cumulative_errors""
            FROM ""DeviceBaseInfo"" AS ""d""
                INNER JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
            WHERE ""d"".""device_id"" IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @") AND ""receive_time"" > @fromDate
            GROUP BY ""d"".""device_id"", ""d"".""model_name"", ""d"".""serial_number""
            ORDER BY ""total_cumulative_errors"" DESC";

		/// <summary>
		/// Per-device version of SelectFewestRemainingDaysPerModel. The id filter sits inside the
		/// subquery, so only listed devices get a latest DeviceToners id. Grouping by device_id and
		/// serial_number keeps one row per device instead of merging equal values across a model;
		/// two devices of one model with identical exchange periods still appear as two rows.
		/// Ordering is the same: ascending on every exchange-period key except the last.
		/// </summary>
		internal static string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds) =>
            @"SELECT
	        ""dbi"".""device_id"",
			""dbi"".""serial_number"",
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
                WHERE ""d"".""device_id"" IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
                  GROUP BY ""d"".""device_id""
            ) as ""t""
      
            LEFT JOIN ""DeviceToners"" ""dt""
                  ON ""dt"".""device_id"" = ""t"".""device_id"" AND ""dt"".""id"" = ""t"".""id""
            LEFT JOIN ""Device"" as ""d""
                  ON ""d"".""device_id"" = ""dt"".""device_id""
            INNER JOIN ""DeviceBaseInfo"" as ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
            GROUP BY    
	            ""dbi"".""device_id"",
			    ""dbi"".""serial_number"",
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

		/// <summary>
		/// Per-device version of SelectLowestTonerPercentagePerModel, filtered to the given ids
		/// inside the subquery. Each row pairs a device's container names from Device with the
		/// levels from its highest-id DeviceToners row. Rows are ordered ascending by black level
		/// and descending only on the last key.
		/// </summary>
		internal static string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds) =>
            @"SELECT
                ""dbi"".""device_id"",
                ""dbi"".""serial_number"",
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
                WHERE ""d"".""device_id"" IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
                  GROUP BY ""d"".""device_id""
            ) as ""t""
      
            LEFT JOIN ""DeviceToners"" ""dt""
                  ON ""dt"".""device_id"" = ""t"".""device_id"" AND ""dt"".""id"" = ""t"".""id""
            LEFT JOIN ""Device"" as ""d""
                  ON ""d"".""device_id"" = ""dt"".""device_id""
            INNER JOIN ""DeviceBaseInfo"" as ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
            GROUP BY 
                ""dbi"".""device_id"",
                ""dbi"".""serial_number"",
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
	}
}
