/*
 * Holds the SQL text for the statistics reports: constants for fleet-wide queries, and static
 * builders that produce the same kinds of report limited to a list of device ids. Task counts read
 * the Tasks table, filtered by isPersistent = 1 and a set of status_id values. Device reports join
 * DeviceBaseInfo with DeviceCounter, DeviceAlerts, DeviceToners or Device. The counter and toner
 * queries first reduce each device to one row before averaging or joining: its maximum counter
 * readings, or its DeviceToners row with the highest id. Queries on DeviceAlerts expect the caller
 * to bind @fromDate; nothing here runs a query.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel;

namespace DeviceQueries2;

/// <summary>
/// statistics 의 query statement 제공
/// </summary>
internal sealed class ReportQueries
{
    #region Task 별 수행 결과 
    #region 상태별 task 수
    #region 진행중인 task 수 조회 
    /// <summary>
    /// Counts persistent tasks whose status_id is 1 or 4. With 0 for pending and 2, 3, 5 for
    /// completed, the three count queries split status ids 0 to 5 without overlap, so a task with a
    /// status_id outside 0 to 5 is counted by none of them.
    /// </summary>
    internal const string ActiveTaskCountQuery = @"SELECT COUNT(""task_id"") AS ""Count""
                    FROM ""Tasks""
                    WHERE ""isPersistent"" = 1 AND ""status_id"" IN(1, 4)";
    #endregion 진행중인 task 수 조회 

    #region 대기중인 task 수 조회
    /// <summary>
    /// Counts persistent tasks whose status_id is exactly 0; tasks whose isPersistent is not 1 are
    /// left out here, as in the other counts.
    /// </summary>
    internal const string PendingTaskCountQuery = @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" = 0";
    #endregion 대기중인 task 수 조회

    #region 완료된 task 수 조회
    /// <summary>
    /// Counts persistent tasks whose status_id is 2, 3 or 5, returning a single Count row that is 0
    /// when no task matches.
    /// </summary>
    internal const string CompletedTaskCountQuery = @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN(2, 3, 5)";
    #endregion 완료된 task 수 조회
    #endregion 상태별 task 수

    #region 진행중인 task 수 를 VELRITIX 목적으로 조회
    /// <summary>
    /// Returns the three counts as rows tagged Index 1, 2 and 3 in one round trip. Only the Index 1
    /// branch also requires the task_id to appear in TaskDeviceMapping, so its count can be lower
    /// than ActiveTaskCountQuery: with 5 active tasks of which 3 are mapped, Index 1 reports 3.
    /// UNION removes duplicate rows, but the differing Index values keep all three rows. There is
    /// no ORDER BY, so the row order is up to the database; identify each count by its Index.
    /// </summary>
    internal const string TaskCountsByStatusUnionQuery = @"SELECT 1 AS ""Index"", COUNT(""task_id"") AS ""Count""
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
    #endregion 진행중인 task 수 를 VELRITIX 목적으로 조회

    #region 작업 Task 실적 조회
    /// <summary>
    /// Groups the Device table by status and counts each group. COUNT(status) skips NULLs, so
    /// devices with a NULL status form one group whose Count is 0 rather than the number of such
    /// devices.
    /// </summary>
    internal const string DeviceStatusCountQuery =
    @"SELECT ""status"", COUNT(""status"") AS ""Count""
            FROM ""Device""
            GROUP BY ""status""";
    #endregion 작업 Task 실적 조회

    #region Task 내 혹은 Operation 합계 혹은 평균 진행률 조회
    /// <summary>
    /// Sums per-task averages across active tasks, so total_task_progress is a sum of averages
    /// rather than an average. average_task_progress divides that sum by the task count, not by the
    /// total operation count. Example: tasks with averages 50 and 100 and 2 and 3 operations give
    /// 150 / 2 = 75. When no active task has operations, both sums are NULL and every column comes
    /// back NULL.
    /// </summary>
    internal const string TaskProgressSummaryQuery =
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
    #endregion Task 내 혹은 Operation 합계 혹은 평균 진행률 조회
    #endregion Task 별 수행 결과 

    #region 등록된 단말기 Counter 정보
    /// <summary>
    /// Works in two stages. The inner query takes each device's largest recorded value of every
    /// counter, and the outer query averages those per-device maxima by model_name. The LEFT JOIN
    /// keeps devices with no DeviceCounter rows, and AVG ignores their NULL maxima. A model with
    /// devices peaking at 1000 and 3000, plus one device without counters, averages 2000. A model
    /// with no counters at all gets NULL. Rows are sorted by the averaged total_total, largest
    /// first.
    /// </summary>
    internal const string ModelAverageCountersQuery =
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
    #endregion 등록된 단말기 Counter 정보

    #region 단말기 오류 발생 이력 정보
    internal const string DeviceCumulativeErrorsQuery =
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
    #endregion 단말기 오류 발생 이력 정보

    #region 단말기 토너 잔존량 정보

    #region 단말기 토너 개수가 적은 순으로 정렬
    /// <summary>
    /// Picks each device's DeviceToners row with the highest id, but the exchange columns it
    /// returns come from the Device table. The toner rows only decide which devices appear, so a
    /// device with no DeviceToners row is absent. The closing INNER JOIN also drops devices lacking
    /// a Device or DeviceBaseInfo row. The output has no device id and GROUP BY lists every
    /// selected column, so two devices of one model with identical toner values merge into one row.
    /// DESC applies only to the last sort key, toner_exch_perd_yellow2; the first seven keys sort
    /// ascending.
    /// </summary>
    internal const string TonerExchangeStatusQuery =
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
    #endregion 단말기 토너 개수가 적은 순으로 정렬
    
    #region 단말기 토너 잔량 적은 순으로 정렬
    /// <summary>
    /// Has the same shape as TonerExchangeStatusQuery, except that the level columns come from the
    /// latest DeviceToners row (dt, highest id per device); the container names still come from
    /// Device. Devices of one model with identical names and levels collapse into one row. Only
    /// toner_level_yellow2 sorts descending; the earlier level keys sort ascending, so the lowest
    /// black level comes first.
    /// </summary>
    internal const string TonerLevelStatusQuery =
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
    #endregion 단말기 토너 잔량 적은 순으로 정렬
    #endregion 단말기 토너 잔존량 정보

    #region 단말기 목록 기반 정보
    #region 등록된 단말기 Counter 정보
    /// <summary>
    /// Builds the per-device form of ModelAverageCountersQuery, with the ids written into the
    /// statement's IN list by QuotedListFormatter.JoinQuoted. The inner and outer queries group by
    /// the same device_id, serial_number and model_name, so each outer group holds one inner row.
    /// AVG therefore returns that device's maximum counter unchanged.
    /// </summary>
    internal static string BuildDeviceCounterAveragesByIds(IEnumerable<string> deviceIds)
    {
        // Ids listed in deviceIds but missing from DeviceBaseInfo produce no row. Devices without
        // DeviceCounter rows still appear with NULL counters, because the WHERE filters only the
        // left-hand DeviceBaseInfo side. Rows are ordered by total_total, highest first.
        return $@"SELECT 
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
                WHERE ""d"".""device_id"" IN ({QuotedListFormatter.JoinQuoted(deviceIds)})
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
    }
    #endregion 등록된 단말기 Counter 정보

    #region 단말기 오류 발생 이력 정보
    /// <summary>
    /// Returns DeviceCumulativeErrorsQuery narrowed to the given device ids, inserted through
    /// QuotedListFormatter.JoinQuoted. An alert is counted only when both the id filter and the
    /// date filter hold.
    /// </summary>
    internal static string BuildCumulativeErrorsByIds(IEnumerable<string> deviceIds)
    {
        // The returned text still contains the @fromDate placeholder, so the caller has to supply
        // that parameter when executing it. Listed devices with no alert after that time are
        // absent from the result.
        return
          $@"SELECT
                ""d"".""device_id"",
                ""d"".""model_name"",
                ""d"".""serial_number"",
                COUNT(""d"".""device_id"") AS ""total_cumulative_errors""
            FROM ""DeviceBaseInfo"" AS ""d""
                INNER JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
            WHERE ""d"".""device_id"" IN ({QuotedListFormatter.JoinQuoted(deviceIds)}) AND ""receive_time"" > @fromDate
            GROUP BY ""d"".""device_id"", ""d"".""model_name"", ""d"".""serial_number""
            ORDER BY ""total_cumulative_errors"" DESC";
    }
    #endregion 단말기 오류 발생 이력 정보

    #region 단말기 토너 개수가 적은 순으로 정렬
    /// <summary>
    /// Returns the id-filtered form of TonerExchangeStatusQuery. The filter sits inside the derived
    /// table, so only the listed devices get a latest DeviceToners row to join on. Adding device_id
    /// and serial_number to the output and to GROUP BY stops devices of the same model from merging
    /// when their values match.
    /// </summary>
    internal static string BuildTonerExchangeByIds(IEnumerable<string> deviceIds)
    {
        // Exchange values are still read from Device rather than from the selected DeviceToners
        // row. The ordering matches the fleet query: ascending on the first seven keys, descending
        // only on toner_exch_perd_yellow2.
        return $@"SELECT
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
                WHERE ""d"".""device_id"" IN ({QuotedListFormatter.JoinQuoted(deviceIds)})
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
    }
    #endregion 단말기 토너 개수가 적은 순으로 정렬

    #region 단말기 토너 잔량 적은 순으로 정렬
    /// <summary>
    /// Returns the id-filtered form of TonerLevelStatusQuery, with device_id and serial_number
    /// added to the output and the grouping so each listed device keeps its own rows.
    /// QuotedListFormatter.JoinQuoted writes the ids into the derived table's IN list.
    /// </summary>
    internal static string BuildTonerLevelsByIds(IEnumerable<string> deviceIds)
    {
        // Levels come from each device's DeviceToners row with the highest id, and container names
        // come from Device. A listed device missing from Device or DeviceBaseInfo is dropped by
        // the joins. Only toner_level_yellow2 sorts descending.
        return $@"SELECT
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
                WHERE ""d"".""device_id"" IN ({QuotedListFormatter.JoinQuoted(deviceIds)})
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
    #endregion 단말기 토너 잔량 적은 순으로 정렬
    #endregion 단말기 목록 기반 정보
}
