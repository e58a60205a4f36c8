/*
 * Supplies the Firebird SQL text for the dashboard figures: task counts by status, device status
 * tallies, the average progress of active tasks, per-model counter averages, per-device alert
 * counts and the toner readings from each device's highest-id DeviceToners row. Each property
 * returns a fixed string, and the device-list methods pass their ids to QueriesFirebird, so the
 * class holds no state and opens no connection. Every table and column name is double-quoted,
 * which makes Firebird match it case-sensitively, so names must keep the schema's exact casing.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Dashboard.Query
{
    /// <summary>
    /// Overrides QueryProvider's query members with Firebird syntax. MsSqlQueryProvider overrides
    /// the same members with the same status sets, joins and mostly the same aliases, so a change
    /// to one query usually needs the matching edit there.
    /// </summary>
    internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        internal override string SelectActiveTaskCount
        {
            get
            {
                // Counts persistent tasks whose status_id is 1 or 4. COUNT without GROUP BY always
                // yields exactly one row, holding 0 when nothing matches.
                return @"SELECT COUNT(""task_id"") AS ""Count""
                    FROM ""Tasks""
                    WHERE ""isPersistent"" = 1 AND ""status_id"" IN(1, 4)";
            }
        }

        internal override string SelectScheduledTaskCount
        {
            get
            {
                // Same shape as the active count, restricted to status_id 0.
                return @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" = 0";
            }
        }

        internal override string SelectCompletedTaskCount
        {
            get
            {
                // Groups statuses 2, 3 and 5. With the active and scheduled sets this covers 0 to
                // 5, so a task with any other status_id appears in none of the three counts.
                return @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN(2, 3, 5)";
            }
        }

        internal override string SelectTaskStatusStatistic
        {
            get
            {
                // Yields three rows tagged Index 1 to 3, because each COUNT branch returns one row
                // even when its count is 0. UNION drops duplicate rows, but the distinct Index
                // values keep all three. Branch 1 also requires a TaskDeviceMapping row, unlike
                // SelectActiveTaskCount: with 5 active tasks, 2 of them unmapped, Index 1 shows 3
                // while the active count shows 5.
                return @"SELECT 1 AS ""Index"", COUNT(""task_id"") AS ""Count""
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
            }
        }


        internal override string SelectDeviceStatusesCount
        {
            get
            {
                // Returns one row per distinct status. COUNT of the column skips NULLs, so devices
                // with a NULL status form their own group with Count 0.
                return @"SELECT ""status"", COUNT(""status"") AS ""Count""
            FROM ""Device""
            GROUP BY ""status""";
            }
        }

        /// <summary>
        /// The inner query averages operation progress per active task. The outer query averages
        /// those per-task values. For example, task A has 2 operations averaging 50 and task B has 1
        /// at 80: the result is 130 / 2 = 65. With no active tasks every column is NULL. The CASTs
        /// fix the result type as INTEGER for the reader.
        /// </summary>
        internal override string SelectActiveTasksAverageProgress
        {
            get
            {
                // The INNER JOIN drops active tasks that have no operations, so they affect
                // neither total_operations nor the task average. Tasks averaging 50 and 80 plus
                // one task without operations still give 65.
                return @"SELECT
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
            }
        }
        internal override string SelectHighestDeviceCountersPerModel
        {
            get
            {
                // The inner query takes each device's highest counter values, and the outer query
                // averages them per model. Two devices of one model with highest total_total 100
                // and 300 give 200. The LEFT JOIN keeps devices that have no counter rows, but AVG
                // ignores their NULL maxima, so a model with no counters at all gets NULL
                // averages. Rows are ordered by total_total, highest first.
                return @"SELECT 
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
            }
        }
        internal override string SelectHighestCumulativeErrorsPerDevice
        {
            get
            {
                // The caller must bind @fromDate. Only alerts strictly later than it are counted,
                // one per DeviceAlerts row. The INNER JOIN leaves out devices with no such alerts,
                // so they are absent rather than listed with 0. The device with the most alerts
                // comes first.
                return @"SELECT
                ""d"".""device_id"",
                ""d"".""model_name"",
                ""d"".""serial_number"",
                COUNT(""d"".""device_id"") AS ""total_cumulative_errors""
            FROM ""DeviceBaseInfo"" AS ""d""
                INNER JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
            WHERE ""receive_time"" > @fromDate
            GROUP BY ""d"".""device_id"", ""d"".""model_name"", ""d"".""serial_number""
            ORDER BY ""total_cumulative_errors"" DESC";
            }
        }
        internal override string SelectFewestRemainingDaysPerModel
        {
            get
            {
                // Derived table t picks, for each device_id, the DeviceToners row with the highest
                // id. Only Device and DeviceBaseInfo columns are selected, so dt serves only to
                // restrict the result to devices that have toner rows. The final INNER JOIN drops
                // devices without base info. Grouping by every selected column merges identical
                // rows, so two devices of one model with equal names and periods give one row.
                // DESC binds only to the last ORDER BY key, and the earlier keys sort ascending,
                // black first.
                return @"SELECT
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
            }
        }
        internal override string SelectLowestTonerPercentagePerModel
        {
            get
            {
                // Uses the same highest-id row selection as SelectFewestRemainingDaysPerModel.
                // Here the levels come from that DeviceToners row, while the container names come
                // from Device. Identical rows merge through the full GROUP BY. Rows sort ascending
                // by toner_level_black, then the other levels, and DESC applies only to
                // toner_level_yellow2.
                return @"SELECT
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
            }
        }

        /// <summary>
        /// The device-filtered variants are not constants here. QueriesFirebird builds each one
        /// from the given ids, and this method passes the sequence on unchanged.
        /// </summary>
        internal override string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetHighestDeviceCountersPerModel(deviceIds);
        }

        /// <summary>
        /// Forwards the ids to QueriesFirebird, as the other device-list methods do.
        /// </summary>
        internal override string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetHighestCumulativeErrorsPerDevice(deviceIds);
        }

        /// <summary>
        /// Builds the filtered remaining-days query through QueriesFirebird.
        /// </summary>
        internal override string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetFewestRemainingDaysPerModel(deviceIds);
        }

        /// <summary>
        /// Builds the filtered toner-level query through QueriesFirebird.
        /// </summary>
        internal override string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetLowestTonerPercentagePerModel(deviceIds);
        }
    }
}
