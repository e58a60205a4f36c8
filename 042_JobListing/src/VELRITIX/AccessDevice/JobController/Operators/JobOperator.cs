/*
 * Wraps SNMP get and set calls for the job-list classes derived from it. A derived class names a
 * value by one of the protected key constants. That key is looked up in the MIB dictionary given
 * to the constructor, and the resulting path, with optional job and record index suffixes, is sent
 * through the shared SNMP adaptor to the device held in Target. Target must be assigned before any
 * send, because every call casts it to SnmpTarget. Set helpers return true when the reply's
 * ErrorStatus is zero, while get helpers fall back to an empty string, an empty array or -1. A
 * reply whose OpStatus is Timeout becomes a JobTimeoutException in every SNMP helper except
 * SendGetMessage(key), and GetJobIndex builds on the integer getters to find the table row that
 * currently holds a given job number.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using System.Text;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.AccessDevice.JobController.Exceptions;
using static VELRITIX.AccessDevice.JobController.JobController;

namespace VELRITIX.AccessDevice.JobController.Operators
{
    /// <summary>
    /// ジョブ制御基底クラス
    /// </summary>
    public class JobOperator
    {
        /// <summary>ロガー（保存）::Logger</summary>
        private static readonly Lazy<ILogger<JobOperator>> logger = IoC.Instance().GetLazy<ILogger<JobOperator>>();
        #region 定数
        /// <summary>
        /// The constants in this region are lookup keys into mibDictionary, not OIDs. getMib or the
        /// dictionary indexer turns them into full MIB paths, so a key missing from the dictionary
        /// passed to the constructor only fails at its first use, not at construction.
        /// </summary>
        protected const string KM_JOB_ROOT="root";
/// <summary>情報の数:: </summary>
        protected const string KM_JOB_GENERAL="kmJobGeneral";
/// <summary>テーブル情報:: </summary>
        protected const string KM_JOB_GENERAL_TABLE="kmJobGeneralTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_JOB_GENERAL_ENTRY="kmJobGeneralEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_JOB_GENERAL_INDEX="kmJobGeneralIndex";
/// <summary>プリント：ジョブ情報数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_COUNT="kmPrintJobStatusCount";
/// <summary>送信：ジョブ情報数:: </summary>
        protected const string KM_SEND_JOB_STATUS_COUNT="kmSendJobStatusCount";
/// <summary>保管：ジョブ情報数:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_COUNT="kmStorageJobStatusCount";
/// <summary>予約：ジョブ情報数:: </summary>
        protected const string KM_TIMER_JOB_LIST_COUNT="kmTimerJobListCount";
/// <summary>プリント：ジョブログ数:: </summary>
        protected const string KM_PRINT_JOB_LOG_COUNT="kmPirntJobLogCount";
/// <summary>送信：ジョブログ数:: </summary>
        protected const string KM_SEND_JOB_LOG_COUNT="kmSendJobLogCount";
/// <summary>保管：ジョブログ数:: </summary>
        protected const string KM_STORAGE_JOB_LOG_COUNT="kmStorageJobLogCount";
/// <summary>プリント：ジョブ情報カウンタ最大値:: </summary>
        protected const string KM_PRINT_JOB_STATUS_COUNTER_MAX="kmPrintJobStatusCounterMax";
/// <summary>送信：ジョブ情報カウンタ最大値:: </summary>
        protected const string KM_SEND_JOB_STATUS_COUNTER_MAX="kmSendJobStatusCounterMax";
/// <summary>保管：ジョブ情報カウンタ最大値:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_COUNTER_MAX="kmStorageJobStatusCounterMax";
/// <summary>予約：ジョブ情報カウンタ最大値:: </summary>
        protected const string KM_TIMER_JOB_LIST_COUNTER_MAX="kmTimerJobListCounterMax";
/// <summary>プリント：ジョブログカウンタ最大値:: </summary>
        protected const string KM_PRINT_JOB_LOG_COUNTER_MAX="kmPirntJobLogCounterMax";
/// <summary>送信：ジョブログカウンタ最大値:: </summary>
        protected const string KM_SEND_JOB_LOG_COUNTER_MAX="kmSendJobLogCounterMax";
/// <summary>保管：ジョブログカウンタ最大値:: </summary>
        protected const string KM_STORAGE_JOB_LOG_COUNTER_MAX="kmStorageJobLogCounterMax";
/// <summary>送信：ジョブ情報宛先カウンタ最大値:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_COUNT_MAX="kmSendJobStatusAddrCountMax";
/// <summary>予約ジョブ宛先カウンタ最大値:: </summary>
        protected const string KM_TIMER_JOB_STATUS_ADDR_COUNT_MAX="kmTimerJobStatusAddrCountMax";
/// <summary>送信ジョブ情報宛先Index最大値:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_INDEX_MAX="kmSendJobStatusAddrIndexMax";
/// <summary>予約宛先Index最大値:: </summary>
        protected const string KM_TIMER_JOB_LIST_ADDR_INDEX_MAX="kmTimerJobListAddrIndexMax";
/// <summary>プリントジョブログIndex最大値:: </summary>
        protected const string KM_PRINT_JOB_LOG_INDEX_MAX="kmPrintJobLogIndexMax";
/// <summary>送信ジョブログIndex最大値:: </summary>
        protected const string KM_SEND_JOB_LOG_INDEX_MAX="kmSendJobLogIndexMax";
/// <summary>保管ジョブログIndex最大値:: </summary>
        protected const string KM_STORAGE_JOB_LOG_INDEX_MAX="kmStorageJobLogIndexMax";
/// <summary>ジョブ情報フォーマット:: </summary>
        protected const string KM_JOB_READ_BACK_TIME_FORMAT="kmJobReadBackTimeFormat";
/// <summary>予約IndexEntry:: </summary>
        protected const string KM_TIMER_JOB_LIST_INDEX_MAX="kmTimerJobListIndexMax";
/// <summary>ジョブ制御情報テーブル:: </summary>
        protected const string KM_JOB_CONTROL_TABLE="kmJobControlTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_JOB_CONTROL_ENTRY="kmJobControlEntry";
/// <summary>ジョブキャンセル:: </summary>
        protected const string KM_JOB_CANCEL="kmJobCancel";
/// <summary>予約削除:: </summary>
        protected const string KM_DELETE_RESERVATION="kmDeleteReservation";
/// <summary>ジョブ情報テーブルロック:: </summary>
        protected const string KM_JOB_STATUS_TABLE_LOCK="kmJobStatusTableLock";
/// <summary>ジョブログテーブルロック:: </summary>
        protected const string KM_JOB_LOG_TABLE_LOCK="kmJobLogTableLock";
/// <summary>予約ジョブリストロック:: </summary>
        protected const string KM_TIMER_JOB_LIST_LOCK="kmTimerJobListLock";
/// <summary>ジョブログテーブル消去:: </summary>
        protected const string KM_JOB_LOG_TABLE_ERASE="kmJobLogTableErase";
/// <summary>ジョブテーブル制御テーブル情報:: </summary>
        protected const string KM_JOB_TABLE_CONTROL_TABLE="kmJobTableControlTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_JOB_TABLE_CONTROL_ENTRY="kmJobTableControlEntry";
/// <summary>プリントジョブログ開始Index番号:: </summary>
        protected const string KM_PRINT_JOB_LOG_START_INDEX_NUM="kmPirntJobLogStartIndexNum";
/// <summary>送信ジョブログ開始Index番号:: </summary>
        protected const string KM_SEND_JOB_LOG_START_INDEX_NUM="kmSendJobLogStartIndexNum";
/// <summary>保管ジョブログ開始Index番号:: </summary>
        protected const string KM_STORAGE_JOB_LOG_START_INDEX_NUM="kmStorageJobLogStartIndexNum";
/// <summary>送信ジョブステータス宛先テーブル開始Index番号:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_TABLE_START_INDEX_NUM="kmSendJobStatusAddrTableStartIndexNum";
/// <summary>予約ジョブステータス宛先テーブル開始Index番号:: </summary>
        protected const string KM_TIMER_JOB_STATUS_ADDR_TABLE_START_INDEX_NUM="kmTimerJobStatusAddrTableStartIndexNum";
/// <summary>送信ジョブログ宛先テーブル開始Index番号:: </summary>
        protected const string KM_SEND_JOB_LOG_ADDR_TABLE_START_INDEX_NUM="kmSendJobLogAddrTableStartIndexNum";
/// <summary>予約リスト開始Index番号:: </summary>
        protected const string KM_TIMER_JOB_LIST_START_INDEX_NUM="kmTimerJobListStartIndexNum";
/// <summary>プリントジョブ情報:: </summary>
        protected const string KM_PRINT_JOB_STATUS="kmPrintJobStatus";
/// <summary>プリントジョブ情報テーブル:: </summary>
        protected const string KM_PRINT_JOB_STATUS_TABLE="kmPrintJobStatusTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ENTRY="kmPrintJobStatusEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_PRINT_JOB_STATUS_INDEX="kmPrintJobStatusIndex";
/// <summary>ジョブ番号:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ID="kmPrintJobStatusID";
/// <summary>キャンセル可否:: </summary>
        protected const string KM_PRINT_JOB_STATUS_CANCEL_ID="kmPrintJobStatusCancelID";
/// <summary>機能情報::[1] プリント [2] インタネットFAX送信 [3] IP-Fax送信 [4] 文書保管 [5] スキャン・トゥー・メール [6] Scan to Home [7] Scan to Shared Folder [8] MobileMail送信 [9] スキャン Scan to USB [10] Report [11] PCFAX送信 </summary>
        protected const string KM_PRINT_JOB_STATUS_TYPE="kmPrintJobStatusType";
/// <summary>ファイル名:: </summary>
        protected const string KM_PRINT_JOB_STATUS_FILE_NAME="kmPrintJobStatusFileName";
/// <summary>ジョブ状態:: </summary>
        protected const string KM_PRINT_JOB_STATUS_CONDITION="kmPrintJobStatusCondition";
/// <summary>開始時間:: </summary>
        protected const string KM_PRINT_JOB_STATUS_START_TIME="kmPrintJobStatusStartTime";
/// <summary>アカウント名:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ACCOUNT_NAME="kmPrintJobStatusAccountName";
/// <summary>処理済み部数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_COMPLETED_PAGE_COUNT="kmPrintJobStatusCompletedPageCount";
/// <summary>処理済みページ数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_COMPLETED_COPY_COUNT="kmPrintJobStatusCompletedCopyCount";
/// <summary>指定部数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_SET_COPY="kmPrintJobStatusSetCopy";
/// <summary>所有者名:: </summary>
        protected const string KM_PRINT_JOB_STATUS_USER_NAME="kmPrintJobStatusUserName";
/// <summary>ログイン名:: </summary>
        protected const string KM_PRINT_JOB_STATUS_USER_LOGIN_NAME="kmPrintJobStatusUserLoginName";
/// <summary>宛先名:: </summary>
        protected const string KM_PRINT_JOB_STATUS_RCV_DESTINATION="kmPrintJobStatusRcvDestination";
/// <summary>原稿枚数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_MANUSCRIPT_PAGE_COUNT="kmPrintJobStatusManuscriptPageCount";
/// <summary>プリント：ジョブ情報宛先テーブルのエントリ数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ADDR_COUNT="kmPrintJobStatusAddrCount";
/// <summary>カラー原稿/モノクロ原稿{Color(1),MonoColor(2)} のいずれか（カラー制限機種のみ）:: </summary>
        protected const string KM_PRINT_JOB_STATUS_COLOR_MODE="kmPrintJobStatusColorMode";
/// <summary>ジョブ情報：強制印刷モード:: </summary>
        protected const string KM_PRINT_JOB_STATUS_CONDITION_DETAIL="kmPrintJobStatusConditionDetail";
/// <summary>プリント：ジョブ情報用宛先テーブル:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ADDR_TABLE="kmPrintJobStatusAddrTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ADDR_ENTRY="kmPrintJobStatusAddrEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ADDR_INDEX="kmPrintJobStatusAddrIndex";
/// <summary>宛先情報:: </summary>
        protected const string KM_PRINT_JOB_STATUS_ADDR_INFO="kmPrintJobStatusAddrInfo";
/// <summary>送信ジョブ情報:: </summary>
        protected const string KM_SEND_JOB_STATUS="kmSendJobStatus";
/// <summary>送信ジョブ情報テーブル:: </summary>
        protected const string KM_SEND_JOB_STATUS_TABLE="kmSendJobStatusTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_SEND_JOB_STATUS_ENTRY="kmSendJobStatusEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_SEND_JOB_STATUS_INDEX="kmSendJobStatusIndex";
/// <summary>ジョブ番号:: </summary>
        protected const string KM_SEND_JOB_STATUS_ID="kmSendJobStatusID";
/// <summary>キャンセル可否:: </summary>
        protected const string KM_SEND_JOB_STATUS_CANCEL_ID="kmSendJobStatusCancelID";
/// <summary>機能情報:: </summary>
        protected const string KM_SEND_JOB_STATUS_TYPE="kmSendJobStatusType";
/// <summary>ファイル名:: </summary>
        protected const string KM_SEND_JOB_STATUS_FILE_NAME="kmSendJobStatusFileName";
/// <summary>ジョブ状態:: </summary>
        protected const string KM_SEND_JOB_STATUS_CONDITION="kmSendJobStatusCondition";
/// <summary>開始時間:: </summary>
        protected const string KM_SEND_JOB_STATUS_START_TIME="kmSendJobStatusStartTime";
/// <summary>アカウント名:: </summary>
        protected const string KM_SEND_JOB_STATUS_ACCOUNT_NAME="kmSendJobStatusAccountName";
/// <summary>送信：ジョブ情報宛先テーブルのエントリ数:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_COUNT="kmSendJobStatusAddrCount";
/// <summary>読取り済みページ数:: </summary>
        protected const string KM_SEND_JOB_STATUS_COMPLETE_PAGE_COUNT="kmSendJobStatusCompletePageCount";
/// <summary>所有者名:: </summary>
        protected const string KM_SEND_JOB_STATUS_USER_NAME="kmSendJobStatusUserName";
/// <summary>ログイン名:: </summary>
        protected const string KM_SEND_JOB_STATUS_USER_LOGIN_NAME="kmSendJobStatusUserLoginName";
/// <summary>送信タイプ:: </summary>
        protected const string KM_SEND_JOB_STATUS_SCAN_MODE="kmSendJobStatusScanMode";
/// <summary>宛先名（ファクスの場合は相手先ファクス番号）:: </summary>
        protected const string KM_SEND_JOB_STATUS_RCV_DESTINATION="kmSendJobStatusRcvDestination";
/// <summary>原稿枚数:: </summary>
        protected const string KM_SEND_JOB_STATUS_MANUSCRIPT_PAGE_COUNT="kmSendJobStatusManuscriptPageCount";
/// <summary>ジョブ情報：ジョブ詳細状態:: </summary>
        protected const string KM_SEND_JOB_STATUS_CONDITION_DETAIL="kmSendJobStatusConditionDetail";
/// <summary>送信：ジョブ情報用宛先テーブル:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_TABLE="kmSendJobStatusAddrTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_ENTRY="kmSendJobStatusAddrEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_INDEX="kmSendJobStatusAddrIndex";
/// <summary>宛先情報:: </summary>
        protected const string KM_SEND_JOB_STATUS_ADDR_INFO="kmSendJobStatusAddrInfo";
/// <summary>保管ジョブ情報:: </summary>
        protected const string KM_STORAGE_JOB_STATUS="kmStorageJobStatus";
/// <summary>保管ジョブ情報テーブル:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_TABLE="kmStorageJobStatusTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_ENTRY="kmStorageJobStatusEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_INDEX="kmStorageJobStatusIndex";
/// <summary>ジョブ番号:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_ID="kmStorageJobStatusID";
/// <summary>キャンセル可否:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_CANCEL_ID="kmStorageJobStatusCancelID";
/// <summary>機能情報:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_TYPE="kmStorageJobStatusType";
/// <summary>ファイル名:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_FILE_NAME="kmStorageJobStatusFileName";
/// <summary>ジョブ状態:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_CONDITION="kmStorageJobStatusCondition";
/// <summary>開始時間:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_START_TIME="kmStorageJobStatusStartTime";
/// <summary>アカウント名:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_ACCOUNT_NAME="kmStorageJobStatusAccountName";
/// <summary>文書の枚数:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_PAGE_COUNT="kmStorageJobStatusPageCount";
/// <summary>文書の配置情報:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_BOX_TYPE="kmStorageJobStatusBoxType";
/// <summary>所有者名:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_USER_NAME="kmStorageJobStatusUserName";
/// <summary>ログイン名:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_USER_LOGIN_NAME="kmStorageJobStatusUserLoginName";
/// <summary>送信タイプ:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_SCAN_MODE="kmStorageJobStatusScanMode";
/// <summary>宛先名:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_RCV_DESTINATION="kmStorageJobStatusRcvDestination";
/// <summary>原稿枚数:: </summary>
        protected const string KM_STORAGE_JOB_STATUS_MANUSCRIPT_PAGE_COUNT="kmStorageJobStatusManuscriptPageCount";
/// <summary>予約ジョブ情報:: </summary>
        protected const string KM_TIMER_JOB_LIST="kmTimerJobList";
/// <summary>予約ジョブ情報テーブル:: </summary>
        protected const string KM_TIMER_JOB_LIST_TABLE="kmTimerJobListTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_TIMER_JOB_LIST_ENTRY="kmTimerJobListEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_TIMER_JOB_INDEX="kmTimerJobIndex";
/// <summary>ジョブ番号:: </summary>
        protected const string KM_TIMER_JOB_ID="kmTimerJobID";
/// <summary>キャンセル可否:: </summary>
        protected const string KM_TIMER_JOB_CANCEL_ID="kmTimerJobCancelID";
/// <summary>機能情報:: </summary>
        protected const string KM_TIMER_JOB_TYPE="kmTimerJobType";
/// <summary>ファイル名（文書保管、Mailbox文書の場合ブランク）:: </summary>
        protected const string KM_TIMER_JOB_FILE_NAME="kmTimerJobFileName";
/// <summary>ジョブ状態:: </summary>
        protected const string KM_TIMER_JOB_CONDITION="kmTimerJobCondition";
/// <summary>開始時間（年/月/日/時/分）（接頭辞）:: </summary>
        protected const string KM_TIMER_JOB_START_TIME="kmTimerJobStartTime";
/// <summary>アカウント名（Account IDがない場合または無効な場合、ブランク）:: </summary>
        protected const string KM_TIMER_JOB_ACCOUNT_NAME="kmTimerJobAccountName";
/// <summary>宛先のエントリ数:: </summary>
        protected const string KM_TIMER_JOB_ADDR_COUNT="kmTimerJobAddrCount";
/// <summary>読込み済みページ数:: </summary>
        protected const string KM_TIMER_JOB_RESERVATION_PAGE_COUNT="kmTimerJobReservationPageCount";
/// <summary>所有者名:: </summary>
        protected const string KM_TIMER_JOB_USER_NAME="kmTimerJobUserName";
/// <summary>ログイン名:: </summary>
        protected const string KM_TIMER_JOB_USER_LOGIN_NAME="kmTimerJobUserLoginName";
/// <summary>ジョブ情報:: </summary>
        protected const string KM_TIMER_JOB_TYPE_DETAIL="kmTimerJobTypeDetail";
/// <summary>予約ジョブ情報用宛先テーブル:: </summary>
        protected const string KM_TIMER_JOB_LIST_ADDR_TABLE="kmTimerJobListAddrTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_TIMER_JOB_LIST_ADDR_ENTRY="kmTimerJobListAddrEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_TIMER_JOB_SEND_ADDR_INDEX="kmTimerJobSendAddrIndex";
/// <summary>宛先情報:: </summary>
        protected const string KM_TIMER_JOB_SEND_ADDR_INFO="kmTimerJobSendAddrInfo";
/// <summary>プリントジョブログ:: </summary>
        protected const string KM_PRINT_JOB_LOG="kmPrintJobLog";
/// <summary>プリントジョブログテーブル:: </summary>
        protected const string KM_PRINT_JOB_LOG_TABLE="kmPrintJobLogTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_PRINT_JOB_LOG_ENTRY="kmPrintJobLogEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_PRINT_JOB_LOG_INDEX="kmPrintJobLogIndex";
/// <summary>ジョブ番号:: </summary>
        protected const string KM_PRINT_JOB_LOG_ID="kmPrintJobLogID";
/// <summary>機能情報::1 Print, 2 Send, 3 PC Send, Internet FAX, 4 Box (Document Filing), 5 E-mail, 6 Report, 7 Sent files sent from mailbox, 8 Result to Send (Mailbox), 9 IP Fax, 10 Scan to USB </summary>
        protected const string KM_PRINT_JOB_LOG_TYPE="kmPrintJobLogType";
/// <summary>ファイル名:: </summary>
        protected const string KM_PRINT_JOB_LOG_FILE_NAME="kmPrintJobLogFileName";
/// <summary>結果:: </summary>
        protected const string KM_PRINT_JOB_LOG_RESULT="kmPrintJobLogResult";
/// <summary>開始時間:: </summary>
        protected const string KM_PRINT_JOB_LOG_START_TIME="kmPrintJobLogStartTime";
/// <summary>終了時間:: </summary>
        protected const string KM_PRINT_JOB_LOG_END_TIME="kmPrintJobLogEndTime";
/// <summary>アカウント名:: </summary>
        protected const string KM_PRINT_JOB_LOG_ACCOUNT_NAME="kmPrintJobLogAccountName";
/// <summary>処理済み部数:: </summary>
        protected const string KM_PRINT_JOB_LOG_COMPLETE_PAGE_COUNT="kmPrintJobLogCompletePageCount";
/// <summary>処理済みページ数:: </summary>
        protected const string KM_PRINT_JOB_LOG_COMPLETE_COPY_COUNT="kmPrintJobLogCompleteCopyCount";
/// <summary>設定部数:: </summary>
        protected const string KM_PRINT_JOB_LOG_SET_COPY="kmPrintJobLogSetCopy";
/// <summary>所有者名:: </summary>
        protected const string KM_PRINT_JOB_LOG_USER_NAME="kmPrintJobLogUserName";
/// <summary>ログイン名:: </summary>
        protected const string KM_PRINT_JOB_LOG_USER_LOGIN_NAME="kmPrintJobLogUserLoginName";
/// <summary>受信先:: </summary>
        protected const string KM_PRINT_JOB_LOG_RCV_DESTINATION="kmPrintJobLogRcvDestination";
/// <summary>原稿ページ:: </summary>
        protected const string KM_PRINT_JOB_LOG_MANUSCRIPT_PAGE_COUNT="kmPrintJobLogManuscriptPageCount";
/// <summary>プリント：ジョブ情報宛先テーブルのエントリ数:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_COUNT="kmPrintJobLogAddrCount";
/// <summary>モノクロ原稿/カラー原稿 のいずれか:: </summary>
        protected const string KM_PRINT_JOB_LOG_COLOR_MODE="kmPrintJobLogColorMode";
/// <summary>プリントジョブログ宛先情報テーブル:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_TABLE="kmPrintJobLogAddrTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_ENTRY="kmPrintJobLogAddrEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_INDEX="kmPrintJobLogAddrIndex";
/// <summary>宛先情報:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_INFO="kmPrintJobLogAddrInfo";
/// <summary>宛先情報::1(0) 成功 2(1) 一時エラー 3(2) エラー 4(3) キャンセル 5(4) 許可されないファクス番号 6(5) 最大再ダイヤル回数異常 7(6) 通信中  8(7) 多重宛先 9(8) 逆キージャム 10(9) 終了状態(再送)  11(10) スキャン異常 12(11) 最大パケット受信異常 13(12) メール作成不可 14(13) SSL/TLS通信異常 15(14) TIFF処理中 16(15)  SIP登録エラー 17(16) 時刻未合意エラー 18(17) 多重着信  19(18) 同時送信数オーバー 20(19) FAX回線オフフック 21(20) FAX相手先回線話中 22(21) FAX相手先不揮発メモリに原稿が残っている 23(22) FAXスキャン異常 24(23) FAX相手先スタックオーバーフロー 25(24) FAX相手先FネットドキュメントAND回線障害 26(25) FAX相手先不揮発メモリがフル 27(26) 強制着信(警報受信終了） 28(27) FAX相手先不揮発メモリに原稿あり（印刷可能） 29(28)  FAXタイムアウト通信断 30(29) 外部メモリ異常 31(30) ページメモリフル 32(31) 回線エラー 33(32)相手先通信メモリフル 34(33) 受信禁止/プリントタイム 35(34)  復帰処理中 36(35) エラーコレクトモード制御異常 37(36) 代行読み取り不成立 38(37) 送信開始不可39(38) 不達レポート受信による再送送信停止 40(39) 通信不可能 41(40) ビジーによる再ダイヤル不可 42(41) FAX送信要求タイムアウト 43(42) FAX内部送信要求エラー44(43) ユーザー認証NG 62(61) FAX受信結果送信パスワードNG 63(62) FAX受信結果送信SMB認証NG:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_RESULT="kmPrintJobLogAddrResult";
/// <summary>部数:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_COMPLETE_PAGE_COUNT="kmPrintJobLogAddrCompletePageCount";
/// <summary>原稿数:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_MANUSCRIPT_PAGE_COUNT="kmPrintJobLogAddrManuscriptPageCount";
/// <summary>ファックスのポート番号:: </summary>
        protected const string KM_PRINT_JOB_LOG_ADDR_FAX_PORT="kmPrintJobLogAddrFaxPort";
/// <summary>送信ジョブログ:: </summary>
        protected const string KM_SEND_JOB_LOG="kmSendJobLog";
/// <summary>送信ジョブログテーブル:: </summary>
        protected const string KM_SEND_JOB_LOG_TABLE="kmSendJobLogTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_SEND_JOB_LOG_ENTRY="kmSendJobLogEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_SEND_JOB_LOG_INDEX="kmSendJobLogIndex";
/// <summary>Job ID:: </summary>
        protected const string KM_SEND_JOB_LOG_ID="kmSendJobLogID";
/// <summary>機能情報::1 Print, 2 Send, 3 PC Send, Internet FAX, 4 Box (Document Filing), 5 E-mail, 6 Report, 7 Sent files sent from mailbox, 8 Result to Send (Mailbox), 9 IP FAX , 10 Scan to USB:: </summary>
        protected const string KM_SEND_JOB_LOG_TYPE="kmSendJobLogType";
/// <summary>ファイル名:: </summary>
        protected const string KM_SEND_JOB_LOG_FILE_NAME="kmSendJobLogFileName";
/// <summary>結果:: </summary>
        protected const string KM_SEND_JOB_LOG_RESULT="kmSendJobLogResult";
/// <summary>開始時間:: </summary>
        protected const string KM_SEND_JOB_LOG_START_TIME="kmSendJobLogStartTime";
/// <summary>終了時間:: </summary>
        protected const string KM_SEND_JOB_LOG_END_TIME="kmSendJobLogEndTime";
/// <summary>アカウント名:: </summary>
        protected const string KM_SEND_JOB_LOG_ACCOUNT_NAME="kmSendJobLogAccountName";
/// <summary>送信：ジョブ情報宛先テーブルのエントリ数:: </summary>
        protected const string KM_SEND_JOB_LOG_ADDR_COUNT="kmSendJobLogAddrCount";
/// <summary>読込み済みページ数:: </summary>
        protected const string KM_SEND_JOB_LOG_COMPLETE_PAGE_COUNT="kmSendJobLogCompletePageCount";
/// <summary>所有者名:: </summary>
        protected const string KM_SEND_JOB_LOG_USER_NAME="kmSendJobLogUserName";
/// <summary>ログイン名:: </summary>
        protected const string KM_SEND_JOB_LOG_USER_LOGIN_NAME="kmSendJobLogUserLoginName";
/// <summary>送信タイプ:: </summary>
        protected const string KM_SEND_JOB_LOG_SCAN_MODE="kmSendJobLogScanMode";
/// <summary>宛先名（ファクスの場合は相手先ファクス番号、ImageSend/Net FAX の場合は「Destination」表示、）:: </summary>
        protected const string KM_SEND_JOB_LOG_RCV_DESTINATION="kmSendJobLogRcvDestination";
/// <summary>原稿枚数:: </summary>
        protected const string KM_SEND_JOB_LOG_MANUSCRIPT_PAGE_COUNT="kmSendJobLogManuscriptPageCount";
/// <summary>送信ジョブ情報宛先テーブルのエントリ数:: </summary>
        protected const string KM_SEND_JOB_LOG_ADDR_TABLE="kmSendJobLogAddrTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_SEND_JOB_LOG_ADDR_ENTRY="kmSendJobLogAddrEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_SEND_JOB_LOG_ADDR_INDEX="kmSendJobLogAddrIndex";
/// <summary>宛先情報:: </summary>
        protected const string KM_SEND_JOB_LOG_SEND_ADDR_INFO="kmJobLogSendAddrInfo";
/// <summary>宛先の結果::1 成功 2 一時的エラー 3 エラー 4 キャンセル 5 許可されないファクス番号 6 最大再ダイヤル回数異常です。 7 通信中 8 多重宛先 9 逆キージャム 10 終了状態(再送) 11 スキャン異常 12 最大パケット受信異常 13 メール作成不可 14 SSL/TLS通信異常 15 TIFF処理中 16 SIP登録エラー 17 時刻未合意エラー 18 多重着信 19 同時送信数オーバー 20 ＦＡＸ回線オフフック 21 ＦＡＸ相手先回線話中 22 ＦＡＸ相手先不揮発メモリに原稿が残っている 23 ＦＡＸスキャン異常 24 ＦＡＸ相手先スタックオーバーフロー 25 ＦＡＸ相手先ＦＮＥＤ回線障害 26 ＦＡＸ相手先不揮発メモリがフル 27 強制着信（警報受信終了）28 ＦＡＸ相手先不揮発メモリに原稿あり（印刷可能）39 ＦＡＸタイムアウト通信断 30 外部メモリ異常 31 ページメモリフル 32 回線エラー 33　相手先通信メモリフル 34　受信禁止/プリントタイム 35　復帰処理中 36　" + "エラーコレクトモード制御異常（ＦＡＸ） 37　代行読み取り不成立 38　送信開始不可 39　不達レポート受信による再送送信停止 40　通信不可能 41　ビジーによる再ダイヤル不可:: </summary>
        protected const string KM_SEND_JOB_LOG_SEND_ADDR_RESULT="kmJobLogSendAddrResult";
/// <summary>ファクスのポート番号:: </summary>
        protected const string KM_SEND_JOB_LOG_SEND_ADDR_PORT="kmJobLogSendAddrPort";
/// <summary>保管ジョブログ:: </summary>
        protected const string KM_STORAGE_JOB_LOG="kmStorageJobLog";
/// <summary>保管ジョブログテーブル:: </summary>
        protected const string KM_STORAGE_JOB_LOG_TABLE="kmStorageJobLogTable";
/// <summary>テーブルエントリ数:: </summary>
        protected const string KM_STORAGE_JOB_LOG_ENTRY="kmStorageJobLogEntry";
/// <summary>コントロールID:: </summary>
        protected const string KM_STORAGE_JOB_LOG_INDEX="kmStorageJobLogIndex";
/// <summary>ジョブ番号:: </summary>
        protected const string KM_STORAGE_JOB_LOG_ID="kmStorageJobLogID";
/// <summary>機能情報::1 Print, 2 Send, 3 PC Send, Internet FAX, 4 Box (Document Filing), 5 E-mail, 6 Report, 7 Sent files sent from mailbox, 8 Result to Send (Mailbox), 9 IP FAX , 10 Scan to USB:: </summary>
        protected const string KM_STORAGE_JOB_LOG_TYPE="kmStorageJobLogType";
/// <summary>ファイル名:: </summary>
        protected const string KM_STORAGE_JOB_LOG_FILE_NAME="kmStorageJobLogFileName";
/// <summary>結果:: </summary>
        protected const string KM_STORAGE_JOB_LOG_RESULT="kmStorageJobLogResult";
/// <summary>開始時間:: </summary>
        protected const string KM_STORAGE_JOB_LOG_START_TIME="kmStorageJobLogStartTime";
/// <summary>終了時間:: </summary>
        protected const string KM_STORAGE_JOB_LOG_END_TIME="kmStorageJobLogEndTime";
/// <summary>アカウント名:: </summary>
        protected const string KM_STORAGE_JOB_LOG_ACCOUNT_NAME="kmStorageJobLogAccountName";
/// <summary>文書の部数:: </summary>
        protected const string KM_STORAGE_JOB_LOG_PAGE_COUNT="kmStorageJobLogPageCount";
/// <summary>文書の配置情報:: </summary>
        protected const string KM_STORAGE_JOB_LOG_BOX_TYPE="kmStorageJobLogBoxType";
/// <summary>所有者名:: </summary>
        protected const string KM_STORAGE_JOB_LOG_USER_NAME="kmStorageJobLogUserName";
/// <summary>ログイン名:: </summary>
        protected const string KM_STORAGE_JOB_LOG_USER_LOGIN_NAME="kmStorageJobLogUserLoginName";
/// <summary>送信タイプ:: </summary>
        protected const string KM_STORAGE_JOB_SCAN_MODE="kmStorageJobScanMode";
/// <summary>宛先名:: </summary>
        protected const string KM_STORAGE_JOB_LOG_RCV_DESTINATION="kmStorageJobLogRcvDestination";
/// <summary>原稿ページ:: </summary>
        protected const string KM_STORAGE_JOB_LOG_MANUSCRIPT_PAGE_COUNT="kmStorageJobLogManuscriptPageCount";
/// <summary>ユーザ認証方式:: </summary>
        protected const string USER_AUTH_ENABLE="kmUserAuthenEnable";
/// <summary>ファクスボードファームウェアバージョン:: </summary>
        protected const string FAX_FIRMWARE="kmFaxApliFirmwareVersion";
/// <summary>セキュアアドレスブック認証:: </summary>
        protected const string ADDR_BOOK_DEVICE_AUTH="kmAddrBookSecurityAuth";
/// <summary>ファクスボードオプション搭載状態:: </summary>
        protected const string FAX_DEVICE_EXIST="kmFaxDeviceExist";
        #endregion

/// <summary>ターゲットデバイス情報:: </summary>
        protected Target target;
/// <summary>Mibフルパスリスト:: </summary>
        protected Dictionary<string, string> mibDictionary;
/// <summary>世代情報:: </summary>
        protected DeviceGenerations devGeneration;

/// <summary>初期化:: </summary>
        protected JobOperator(Dictionary<string, string> mibDictionary, DeviceGenerations devGeneration) {
            // Every later getMib and SendGetIntMessage lookup reads this dictionary. It must map
            // each key constant used by a derived class to its MIB path, and index suffixes are
            // appended to that path at call time rather than stored here.
            this.mibDictionary = mibDictionary;
            // Kept for derived classes; no method in this class reads the generation value.
            this.devGeneration = devGeneration;
        }
/// <summary>ターゲット情報:: ターゲット情報:: </summary>
        public Target Target {set { target = value; } get { return target; }}

/// <summary>MibフルパスのGetメソッド:: </summary>
private string getMib(string key) {
    // A null or empty key is rejected with ArgumentException before the dictionary is touched. A
    // non-empty key that is simply absent still throws KeyNotFoundException from the indexer
    // below.
    if (key == null || key.Equals(string.Empty)) {
        throw new ArgumentException("key");
        }
    // Returns the bare path with no index suffix; each caller appends "." plus its own index or
    // indexes.
    return mibDictionary[key];
}

/// <summary>指定したジョブ状態のジョブ情報のIndex番号を所得する:: </summary>
protected int GetJobIndex(JobViewValue jobView) {
    // id receives the key of the job-number column and count the key of the row-count value for
    // the list being searched; both start null.
    string id = null;                                      // ジョブ番号
    string count = null;                                   // リスト数
    // Each of the seven list types handled here maps to its own pair of keys. Print, send and
    // storage status use the status tables, the three log types use the log tables, and
    // TimerStatus uses the reservation list.
    switch(jobView.JobType) {
    case JobListTypes.PrintStatus:
        id = KM_PRINT_JOB_STATUS_ID;
        count = KM_PRINT_JOB_STATUS_COUNT;
        break;
    case JobListTypes.SendStatus:
        id = KM_SEND_JOB_STATUS_ID;
        count = KM_SEND_JOB_STATUS_COUNT;
        break;
    case JobListTypes.StorageStatus:
        id = KM_STORAGE_JOB_STATUS_ID;
        count = KM_STORAGE_JOB_STATUS_COUNT;
        break;
    case JobListTypes.PrintLog:
        id = KM_PRINT_JOB_LOG_ID;
        count = KM_PRINT_JOB_LOG_COUNT;
        break;
    case JobListTypes.SendLog:
        id = KM_SEND_JOB_LOG_ID;
        count = KM_SEND_JOB_LOG_COUNT;
        break;
    case JobListTypes.StorageLog:
        id = KM_STORAGE_JOB_LOG_ID;
        count = KM_STORAGE_JOB_LOG_COUNT;
        break;
    case JobListTypes.TimerStatus:
        id = KM_TIMER_JOB_ID;
        count = KM_TIMER_JOB_LIST_COUNT;
        break;
    // Any other list type leaves id and count null, so the first SendGetIntMessage call below
    // indexes the dictionary with null, which throws ArgumentNullException.
    default:
        break;
    }

    // 指定ジョブ番号と同等のジョブIndex番号を探す
    int jobIndex = -1;

    // 指定ジョブ番号のジョブを取得
    int tmpID = SendGetIntMessage(id, jobView.Index);
    // Fast path: the row at jobView.Index is read first, and the remembered index is only used
    // when the device still reports the requested job number in that row. Otherwise the whole list
    // is scanned.
    if (jobView.Number != tmpID) {
        // The row count is read at instance 1, that is the count key's path plus ".1". A failed
        // read returns -1, the loop below then runs zero times, and jobIndex stays -1.
        int jobListCount = SendGetIntMessage(count, 1);
        // Rows are 1-based and read in order, one SNMP get per row, so a list of N rows costs up
        // to N+2 round trips in total. Example: Index 3 holds job 40, the caller wants job 42 and
        // the count is 5; rows 1 to 4 are read, row 4 returns 42, and the result is 4.
        for(int i=1; i<=jobListCount; i++) {
            int chkjobID = SendGetIntMessage(id, i);
            // The > -1 test skips rows whose read failed, since the integer getter signals failure
            // with -1; the first matching row wins.
            if ((chkjobID > -1) && (chkjobID == jobView.Number)) {
                jobIndex = i;           // 指定ジョブ番号がIndex番号と一致した場合
                break;
                    }
                }
    }
    else {
        // The remembered row still holds the job, so it is returned without reading the count or
        // scanning.
        jobIndex = jobView.Index;       // 指定ジョブ番号がIndex番号と一致した場合
    }
    // -1 means the job number was found in no row. Callers must test for it before using the value
    // as an SNMP instance index.
    return jobIndex;
}

/// <summary>Snmpセットメッセージを送信する:: </summary>
protected bool SendSetMessage(string key, byte[] message)
{
    // Octet-typed set of a raw byte array at the key's path itself, with no index suffix.
    SnmpValue value = new SnmpValue();
    value.Type = SnmpType.Octet;
    // The array is handed to SnmpValue as is; no encoding or length check happens here.
    value.SetValue(message);

    // フルパスを取得
    string fullMib = getMib(key);

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendSet((SnmpTarget)target, fullMib, value);
    // Only a timeout is raised as an exception; any other failure reported by the agent surfaces
    // only as a false return.
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    // True only when the agent's ErrorStatus is 0; the value echoed in the reply is not inspected.
    return (responseData.ErrorStatus == 0);
}

/// <summary>Snmpセットメッセージを送信する:: </summary>
protected bool SendSetMessage(string key, byte[] message, int index)
{
    // Same as the scalar byte overload, but the target is a table cell: the key's path plus "."
    // and index, so index 5 writes <path>.5.
    SnmpValue value = new SnmpValue();
    value.Type = SnmpType.Octet;
    value.SetValue(message);

    // フルパスを取得
    string fullMib = getMib(key);

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendSet((SnmpTarget)target, fullMib + "." + index.ToString(), value);
    // Timeout handling matches the other set overloads: a JobTimeoutException is thrown and no
    // result is returned.
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    return (responseData.ErrorStatus == 0);
}

/// <summary>タイムアウトを調整したSnmpセットメッセージを送信する:: </summary>
protected bool SendSetMessage(string key, byte[] message, int index, int minTimeout)
{
    // Byte-array set at an indexed cell, with the target's timeout temporarily raised to at least
    // minTimeout for this one request.
    SnmpValue value = new SnmpValue();
    value.Type = SnmpType.Octet;
    value.SetValue(message);

    // フルパスを取得
    string fullMib = getMib(key);

    // 現在設定されているタイムアウト時間を退避しておく
    int currentTimeout = ((SnmpTarget)target).Timeout;
    ((SnmpTarget)target).Timeout = (((SnmpTarget)target).Timeout < minTimeout) ? minTimeout : ((SnmpTarget)target).Timeout;

    // 送信先情報にデータを格納
    try{
    // The send sits inside try so the finally restores the saved timeout whether SendSet returns,
    // the timeout exception below is thrown, or the adaptor itself throws.
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendSet((SnmpTarget)target, fullMib + "." + index.ToString(), value);
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    // The result rule is the same as the plain indexed byte overload: true only for ErrorStatus 0.
    return (responseData.ErrorStatus == 0);
    }finally{
    // 一時的に変更したタイムアウトを戻す
    ((SnmpTarget)target).Timeout = currentTimeout;
    }
}

/// <summary>Snmpセットメッセージを送信する:: </summary>
protected bool SendSetMessage(string key, string message)
{
    // String payload sent as an Octet value; how the string is turned into bytes is left to
    // SnmpValue.SetValue.
    SnmpValue value = new SnmpValue();
    value.Type = SnmpType.Octet;
    value.SetValue(message);

    // フルパスを取得
    string fullMib = getMib(key);

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendSet((SnmpTarget)target, fullMib, value);
    // A timeout throws; any other error comes back as false from the comparison below.
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    return (responseData.ErrorStatus == 0);
}

/// <summary>Snmpセットメッセージを送信する:: </summary>
protected bool SendSetMessage(string key, string message, int index)
{
    // Indexed form of the string set. The cell path is the key's path plus "." and the index, for
    // example <path>.2 for index 2.
    SnmpValue value = new SnmpValue();
    value.Type = SnmpType.Octet;
    value.SetValue(message);

    // フルパスを取得
    string fullMib = getMib(key);

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendSet((SnmpTarget)target, fullMib + "." + index.ToString(), value);
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    return (responseData.ErrorStatus == 0);
}

/// <summary>Snmpセットメッセージを送信する:: </summary>
protected bool SendSetMessage(string key, int message)
{
    // Integers are sent with SnmpType.Number and widened to long for SetValue; there is no octet
    // encoding in this path.
    SnmpValue value = new SnmpValue();
    value.Type = SnmpType.Number;
    value.SetValue((long)message);

    // フルパスを取得
    string fullMib = getMib(key);

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendSet((SnmpTarget)target, fullMib, value);
    // As in every set overload, only a timeout is thrown, and the caller must check the bool for
    // other failures.
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    return (responseData.ErrorStatus == 0);
}

/// <summary>Snmpセットメッセージを送信する:: </summary>
protected bool SendSetMessage(string key, int message, int index)
{
    // Indexed integer set. Apart from the path suffix, it behaves like the scalar integer
    // overload, including the false return on a nonzero ErrorStatus.
    SnmpValue value = new SnmpValue();
    value.Type = SnmpType.Number;
    value.SetValue((long)message);

    // フルパスを取得
    string fullMib = getMib(key);

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendSet((SnmpTarget)target, fullMib + "." + index.ToString(), value);
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    return (responseData.ErrorStatus == 0);
}

/// <summary>Snmpけっとメッセージを受信する:: </summary>
protected string SendGetMessage(string key)
{
    // The empty string is the result for an error reply, a missing value or a null octet array, so
    // callers cannot tell "no value" from an empty value.
    string value = string.Empty;
    // Octets are decoded as UTF-8. With this default-constructed encoder, invalid byte sequences
    // become replacement characters instead of throwing.
    System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();

    // フルパスを取得
    string fullMib = getMib(key);

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendGet((SnmpTarget)target, fullMib);
    // This overload has no timeout check, so a timed-out reply goes straight to this ErrorStatus
    // test and yields the empty string whenever that status is nonzero.
    if (responseData.ErrorStatus == 0) {
        // Only the first varbind of the reply is read.
        SnmpValue val = responseData.ToValue(0);
        if (val != null) {
            byte[] octet = val.Octet;
            if (octet != null) {
                value = enc.GetString(octet);
            }
        }
    }
    return value;
}

/// <summary>Snmpけっとメッセージを受信する:: </summary>
protected string SendGetMessage(string key, int index)
{
    // Indexed string read. Unlike the scalar form, it turns a timeout into JobTimeoutException
    // before looking at the reply.
    string value = string.Empty;
    System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();

    // フルパスを取得
    string fullMib = getMib(key) + "." + index.ToString();

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendGet((SnmpTarget)target, fullMib);
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    // A nonzero ErrorStatus, such as a request for a row that does not exist, leaves the empty
    // string as the result.
    if (responseData.ErrorStatus == 0) {
        SnmpValue val = responseData.ToValue(0);
        if (val != null) {
            byte[] octet = val.Octet;
            if (octet != null) {
                value = enc.GetString(octet);
                // A value made of a single NUL character is normalised to the empty string, so an
                // empty field reported as one zero byte reads the same as one that sends nothing.
                // A longer string ending in NUL is returned unchanged.
                if(value.Equals("\0")){
                    value = string.Empty;
                }
            }
        }
    }
    return value;
}

/// <summary>Snmpけっとメッセージを受信する:: </summary>
protected byte[] SendGetBytesMessage(string key, int jobIndex, int recordIndex)
{
    //インデクスが2以上の場合に、枝番が正しくセットされない不具合対応
    byte[] value = new byte[0];
    // フルパスを取得
    string fullMib = getMib(key) + "." + jobIndex.ToString() + "." + recordIndex.ToString();

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendGet((SnmpTarget)target, fullMib);
    // The path built above has two suffixes, job row first and record row second; jobIndex 2 with
    // recordIndex 3 reads <path>.2.3.
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    // On a nonzero ErrorStatus, the zero-length array created at the start is returned, so that
    // branch never gives null.
    if (responseData.ErrorStatus == 0) {
        logger.Value.LogError("JobOperator.SendGetBytesMessage(): responseData.ErrorIndex = '{0}'", responseData.ErrorIndex);
        SnmpValue val = responseData.ToValue(0);
        if (val != null) {
            // Unlike the string getters, the octet array is not null-checked here, and the value's
            // Octet is returned directly.
            value = val.Octet;
        }
    }
    return value;
}

/// <summary>
/// Reads the same two-level cell as SendGetBytesMessage but returns one byte as hex text. The value
/// is rendered as hex pairs joined by '-', and the second pair is kept, so hex text "01-0A-03"
/// gives "0A". If the hex text contains no '-', indexing [1] throws IndexOutOfRangeException. An
/// error reply or a null value returns the empty string.
/// </summary>
protected string getMailType(string key, int jobIndex, int recordIndex)
{
    //インデクスが2以上の場合に、枝番が正しくセットされない不具合対応
    string type = "";

    // フルパスを取得
    string fullMib = getMib(key) + "." + jobIndex.ToString() + "." + recordIndex.ToString();

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendGet((SnmpTarget)target, fullMib);
    // A timeout is thrown before the reply is examined, as in the other indexed getters.
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    if (responseData.ErrorStatus == 0) {
        logger.Value.LogError("JobOperator.SendGetBytesMessage(): responseData.ErrorIndex = '{0}'", responseData.ErrorIndex);
        SnmpValue val = responseData.ToValue(0);
        if (val != null) {
            type = val.ToHexString('-');
            // Only the second byte's text survives; the first byte and any bytes after the second
            // are discarded.
            type = type.Split('-')[1];
        }
    }
    return type;
}

/// <summary>Snmpけっとメッセージを受信する:: </summary>
protected int SendGetIntMessage(string key, int jobIndex, int recordIndex)
{
    // -1 is the failure value shared by all three integer getters. It is returned on an error
    // reply or a missing value, so a cell whose real value is -1 cannot be told apart from a
    // failure.
    int value = -1;

    // フルパスを取得
    string fullMib = getMib(key) + "." + jobIndex.ToString() + "." + recordIndex.ToString();

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendGet((SnmpTarget)target, fullMib);
    // A timeout is thrown rather than mapped to -1, so callers scanning many rows stop at the
    // first timeout.
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    if (responseData.ErrorStatus == 0) {
        SnmpValue val = responseData.ToValue(0);
        if (val != null) {
            // If Num is a wider type than int, this explicit cast truncates out-of-range values in
            // the default unchecked context instead of throwing.
            value = (int)val.Num;
        }
    }

    return value;
}

/// <summary>Snmpけっとメッセージを受信する:: </summary>
protected int SendGetIntMessage(string key)
{
    // Scalar integer read. The dictionary is indexed directly instead of through getMib, so a null
    // key throws ArgumentNullException and an absent key throws KeyNotFoundException rather than
    // getMib's ArgumentException.
    int value = -1;

    // フルパスを取得
    string fullMib = mibDictionary[key];

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendGet((SnmpTarget)target, fullMib);
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    // Only ErrorStatus 0 with a non-null first value changes the result from -1.
    if (responseData.ErrorStatus == 0) {
        SnmpValue val = responseData.ToValue(0);
        if (val != null) {
            value = (int)val.Num;
        }
    }

    return value;
}

/// <summary>Snmpけっとメッセージを受信する:: </summary>
protected int SendGetIntMessage(string key, int index)
{
    // GetJobIndex uses this overload both for a job-number cell, where index is the row, and for
    // the row count, where index is 1. The path read is the key's path plus "." and index.
    int value = -1;

    // フルパスを取得
    string fullMib = mibDictionary[key] + "." + index.ToString();

    // 送信先情報にデータを格納
    SnmpData responseData = JobOperator.GetSnmpAdaptor().SendGet((SnmpTarget)target, fullMib);
    if (responseData.OpStatus == OperationStatus.Timeout) {
        throw new JobTimeoutException("Timeout expired");       // 当タイプのエラー()は呼び出し元で必ずキャッチしているためログ出力不要
    }
    // An error reply, for example for a row beyond the end of the table, leaves -1, which
    // GetJobIndex treats as "no job here".
    if (responseData.ErrorStatus == 0) {
        SnmpValue val = responseData.ToValue(0);
        if (val != null) {
            value = (int)val.Num;
        }
    }

    return value;
}

/// <summary>Snmpアダプターを所得する:: </summary>
protected static ISnmpAdaptor GetSnmpAdaptor() {
    // The adaptor is fetched from the factory singleton on every call instead of being cached, so
    // each send uses whatever AdaptorFactory.Instance returns at that moment.
    return AdaptorFactory.Instance.GetSnmpAdaptor();
}

    }
}
