/*
 * Declares the report queries a provider must supply, each returned as SQL text. Four builders
 * take a sequence of device ids and narrow a device report to those devices. The rest take no
 * arguments and cover task counts by status, device status counts, task progress, model counters,
 * alert counts and toner states. The member names match the constants and static builders of
 * ReportQueries one for one.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries2;

internal abstract class QueryProviderBase3 : IQueryProviderType
{
  #region 등록된 단말기 정보
  #region 등록된 단말기 Counter 정보
  /// <summary>
  /// Each of the four id-based builders returns one complete statement string for the given ids,
  /// with no separate parameter values returned beside it.
  /// </summary>
  internal abstract string BuildDeviceCounterAveragesByIds(IEnumerable<string> deviceIds);
  #endregion 등록된 단말기 Counter 정보

  #region 단말기 오류 발생 이력 정보
  internal abstract string BuildCumulativeErrorsByIds(IEnumerable<string> deviceIds);
  #endregion 단말기 오류 발생 이력 정보

  #region 단말기 토너 잔존량 정보

  #region 단말기 토너 개수가 적은 순으로 정렬
  internal abstract string BuildTonerExchangeByIds(IEnumerable<string> deviceIds);
  #endregion 단말기 토너 개수가 적은 순으로 정렬

  #region 단말기 토너 잔량 적은 순으로 정렬
  internal abstract string BuildTonerLevelsByIds(IEnumerable<string> deviceIds);
  #endregion 단말기 토너 잔량 적은 순으로 정렬
  #endregion 단말기 토너 잔존량 정보
  #endregion 등록된 단말기 정보

  #region Task 별 수행 결과
  #region 상태별 task 수
  #region 진행중인 task 수 조회
  internal abstract string ActiveTaskCountQuery();
  #endregion 진행중인 task 수 조회

  #region 대기중인 task 수 조회
  internal abstract string PendingTaskCountQuery();
  #endregion 대기중인 task 수 조회

  #region 완료된 task 수 조회
  internal abstract string CompletedTaskCountQuery();
  #endregion 완료된 task 수 조회
  #endregion 상태별 task 수

  #region 진행중인 task 수 를 VELRITIX 목적으로 조회
  internal abstract string TaskCountsByStatusUnionQuery();
  #endregion 진행중인 task 수 를 VELRITIX 목적으로 조회

  #region 작업 Task 실적 조회
  internal abstract string DeviceStatusCountQuery();
  #endregion 작업 Task 실적 조회

  #region Task 내 혹은 Operation 합계 혹은 평균 진행률 조회
  internal abstract string TaskProgressSummaryQuery();
  #endregion Task 내 혹은 Operation 합계 혹은 평균 진행률 조회
  #endregion Task 별 수행 결과

  #region 등록된 단말기 Counter 정보
  internal abstract string ModelAverageCountersQuery();
  #endregion 등록된 단말기 Counter 정보

  #region 단말기 오류 발생 이력 정보
  internal abstract string DeviceCumulativeErrorsQuery();
  #endregion 단말기 오류 발생 이력 정보

  #region 단말기 토너 잔존량 정보
  #region 단말기 토너 개수가 적은 순으로 정렬
  internal abstract string TonerExchangeStatusQuery();
  #endregion 단말기 토너 개수가 적은 순으로 정렬

  #region 단말기 토너 잔량 적은 순으로 정렬
  internal abstract string TonerLevelStatusQuery();
  #endregion 단말기 토너 잔량 적은 순으로 정렬
  #endregion 단말기 토너 잔존량 정보
}
