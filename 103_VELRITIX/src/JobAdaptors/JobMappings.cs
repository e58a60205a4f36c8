/*
 * Translates device job values into numeric codes. One method converts a job list enum, and the
 * others convert the device's string keys for color mode, completion result, job status, job type,
 * send type and box type. Each mapping is a plain switch with exact, case-sensitive string
 * matching, so a null or unrecognised key falls through to the default code instead of throwing.
 * Codes do not follow the order of the cases, and some methods map the same string to different
 * numbers, so the method used must match the field being filled.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.DeviceCommunicationInterface;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.SoapXmlWrappers;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Jobs;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using VELRITIX.Utility.DomainModel.Jobs.Export;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Worker.Jobs.Helpers;
using OBROVIK.Utility.Common.ImportExport;

namespace JobAdaptors
{
    internal static class JobMappings
    {
        /// <summary>
        /// The seven listed list types map to 2 through 8 in order. Any other enum value, including
        /// one cast from an out-of-range number, returns 2, the same as PrintStatus.
        /// </summary>
        public static int MapJobListType(JobController.JobListTypes type)
        {
            switch (type)
            {
                case JobController.JobListTypes.PrintStatus:
                    return 2;
                case JobController.JobListTypes.SendStatus:
                    return 3;
                case JobController.JobListTypes.StorageStatus:
                    return 4;
                case JobController.JobListTypes.TimerStatus:
                    return 5;
                case JobController.JobListTypes.PrintLog:
                    return 6;
                case JobController.JobListTypes.SendLog:
                    return 7;
                case JobController.JobListTypes.StorageLog:
                    return 8;
            }

            // Default case - return SomeCopy
            return 2;
        }

        /// <summary>
        /// Returns 0 to 8 for the nine known color keys and 9 for anything else. The numbers follow
        /// their own scale: "job_cm_gray" is 1 and "job_cm_full" is 2, and the auto variants run
        /// backwards, with "job_cm_auto" as 5 and "job_cm_auto_mono" as 7.
        /// </summary>
        public static int MapColorModeCode(string colorMode)
        {
            switch (colorMode)
            {
                case "job_cm_mono":
                    return 0;
                case "job_cm_full":
                    return 2;
                case "job_cm_gray":
                    return 1;
                case "job_cm_single":
                    return 3;
                case "job_cm_two":
                    return 4;
                case "job_cm_auto_mono":
                    return 7;
                case "job_cm_auto_gray":
                    return 6;
                case "job_cm_auto":
                    return 5;
                case "job_cm_mixed":
                    return 8;
                default:
                    return 9;
            }
        }

        /// <summary>
        /// Result codes are 0, 1, 3, 4, 5 and 7. "job_code_other" and every unknown key share 7, so
        /// the two cannot be told apart afterwards. "job_status_waiting_for_report" is accepted
        /// here and gives 5.
        /// </summary>
        public static int MapJobCodeResult(string jobStatus)
        {
            switch (jobStatus)
            {
                case "job_code_ok":
                    return 4;
                case "job_code_NG":
                    return 3;
                case "job_code_busy":
                    return 0;
                case "job_code_other":
                    return 7;
                case "job_status_waiting_for_report":
                    return 5;
                case "job_code_cancel":
                    return 1;
                default:
                    return 7;
            }
        }

        /// <summary>
        /// Accepts both status keys and completion keys on one scale, so "job_code_ok" is 14 here
        /// but 4 in MapJobCodeResult. The codes returned are 0, 2, 3 and 6 to 49, plus 52 for
        /// "job_code_other" and any unknown key; 1, 4, 5, 50 and 51 are never produced.
        /// </summary>
        public static int MapJobStatusCode(string jobStatus)
        {
            switch (jobStatus)
            {
                case "job_status_processing":
                    return 0;
                case "job_status_printing":
                    return 6;
                case "job_status_canceling":
                    return 2;
                case "job_status_suspend":
                    return 7;
                case "job_status_waiting":
                    return 3;
                case "job_status_waiting_send_priority":
                    return 8;
                case "job_status_waiting_print_priority":
                    return 9;
                case "job_status_waiting_error":
                    return 10;
                case "job_status_unk":
                    return 11;
                case "job_status_sending":
                    return 12;
                case "job_status_storing":
                    return 13;
                case "job_code_ok":
                    return 14;
                case "job_code_cancel":
                    return 15;
                case "job_code_power_off":
                    return 16;
                case "job_code_NG":
                    return 17;
                case "job_code_active":
                    return 18;
                case "job_status_waiting_for_report":
                    return 19;
                case "job_code_mem_overflow":
                    return 20;
                case "job_code_print_overrun":
                    return 21;
                case "job_code_kpdl_error":
                    return 22;
                case "job_code_fax_mem_full":
                    return 23;
                case "job_code_res_full":
                    return 24;
                case "job_code_no_box_num":
                    return 25;
                case "job_code_illegal_permit_num":
                    return 26;
                case "job_code_comm_error":
                    return 27;
                case "job_code_cannot_dial":
                    return 28;
                case "job_code_line_busy":
                    return 29;
                case "job_code_no_resp":
                    return 30;
                case "job_code_settings_error":
                    return 31;
                case "job_code_conn_error":
                    return 32;
                case "job_code_trans_error":
                    return 33;
                case "job_code_server_error":
                    return 34;
                case "job_code_error":
                    return 35;
                case "job_code_hd_error":
                    return 36;
                case "job_code_mc_error":
                    return 37;
                case "job_code_userbox_not_stored":
                    return 38;
                case "job_code_ab_not_stored":
                    return 39;
                case "job_code_retention_not_stored":
                    return 40;
                case "job_code_file_not_found":
                    return 41;
                case "job_code_illegal_acc":
                    return 42;
                case "job_code_max_count":
                    return 43;
                case "job_code_acc_error":
                    return 44;
                case "job_code_illegal_userid":
                    return 45;
                case "job_code_authentication_error":
                    return 46;
                case "job_code_authorization_error":
                    return 47;
                case "job_code_prohibit_remote_printing":
                    return 48;
                case "job_code_auto_job_cancel_error":
                    return 49;
                case "job_code_other":
                default:
                    return 52;
            }
        }

        /// <summary>
        /// Returns 0 to 15 and 17 to 19; 10 and 16 are never produced, and unknown keys get 15, the
        /// same as "job_type_unknown". The cloud pair is swapped relative to case order:
        /// "job_type_cloud_print" is 19 and "job_type_cloud_send" is 18.
        /// </summary>
        public static int MapJobTypeCode(string jobType)
        {
            switch (jobType)
            {
                case "job_type_capture":
                    return 11;
                case "job_type_box":
                    return 5;
                case "job_type_copy":
                    return 0;
                case "job_type_copy_box_documents":
                    return 14;
                case "job_type_email":
                    return 6;
                case "job_type_extra_media":
                    return 8;
                case "job_type_fax":
                    return 3;
                case "job_type_smb":
                    return 9;
                case "job_type_internet_fax":
                    return 4;
                case "job_type_join_box_documents":
                    return 13;
                case "job_type_multi_sending":
                    return 12;
                case "job_type_printer":
                    return 2;
                case "job_type_report":
                    return 7;
                case "job_type_scanner":
                    return 1;
                case "job_type_unknown":
                    return 15;
                case "job_type_fax_server":
                    return 17;
                case "job_type_cloud_print":
                    return 19;
                case "job_type_cloud_send":
                    return 18;
                default:
                    return 15;
            }
        }

        /// <summary>
        /// Only six send-style keys are recognised, giving 0 and 2 to 6; 1 is never produced.
        /// "job_type_unknown" gives 6, whereas any other unlisted key such as "job_type_copy" gives
        /// 15, so the two unknown outcomes differ.
        /// </summary>
        public static int MapSimpleJobType(string jobType)
        {
            switch (jobType)
            {
                case "job_type_email":
                    return 0;
                case "job_type_fax":
                    return 4;
                case "job_type_smb":
                    return 2;
                case "job_type_capture":
                    return 3;
                case "job_type_internet_fax":
                    return 5;
                case "job_type_unknown":
                    return 6;
                default:
                    return 15;
            }
        }

        /// <summary>
        /// Takes box type keys. The eleven known keys map to 0 through 10 in case order, and both
        /// "job_bt_unknown" and any other key give 11.
        /// </summary>
        public static int MapBoxTypeCode(string jobType)
        {
            switch (jobType)
            {
                case "job_bt_userbox":
                    return 0;
                case "job_bt_faxsub":
                    return 1;
                case "job_bt_fax_polling":
                    return 2;
                case "job_bt_retention":
                    return 3;
                case "job_bt_usb":
                    return 4;
                case "job_bt_recopy":
                    return 5;
                case "job_bt_overlay":
                    return 6;
                case "job_bt_fax_rx":
                    return 7;
                case "job_bt_fax_res":
                    return 8;
                case "job_bt_copy_mem":
                    return 9;
                case "job_bt_cf_backup":
                    return 10;
                case "job_bt_unknown":
                    return 11;
                default:
                    return 11;
            }
        }

    }
}
