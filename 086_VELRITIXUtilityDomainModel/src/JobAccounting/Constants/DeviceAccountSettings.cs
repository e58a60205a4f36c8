/*
 * Lists integer IDs for device-level accounting settings, grouped by high byte. 0x1xx covers
 * device and counter-limit details, 0x2xx job accounting and management type, 0x3xx reports,
 * limits, permission and copy counter, and 0x4xx media type and paper size. Gaps such as 0x206 and
 * 0x304 have no name here.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Constants
{
    public class DeviceAccountSettings
    {
        public const int MODEL_NAME = 0x101;

        public const int IP_ADDRESS = 0x102;

        public const int NUMBER_ACCOUNTS = 0x103;

        public const int LIMIT_COUNTER_UNIT = 0x104;

        public const int LIMIT_COUNTER_MAX = 0x105;

        public const int ACCOUNTING_JOB = 0x201;

        public const int COPY_JOB = 0x202;

        public const int PRINT_JOB = 0x203;

        public const int SCAN_JOB = 0x204;

        public const int FAX_JOB = 0x205;

        public const int MANAGEMENT_TYPE = 0x207;

        public const int ERROR_REPORT = 0x301;

        public const int JOB_ERROR = 0x302;

        public const int LIMIT_REPORT = 0x303;

        public const int JOB_LIMIT = 0x305;

        public const int PRINT_PERMISSION = 0x307;

        public const int COPY_COUNTER = 0x309;

        public const int MEDIA_TYPE = 0x401;

        public const int PAPER_SIZE = 0x402;
    }
}
