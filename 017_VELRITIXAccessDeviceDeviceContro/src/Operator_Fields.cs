namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Result codes that operators put into an ErrorResult. The values are the fixed codes of
    /// OperatorResponce and must not be renumbered.
    /// </summary>
    public struct Operator_Fields
    {
        public const int OP_NO_ERROR = (int)OperatorResponce.NO_ERROR;
        public const int OP_NOT_SUPPORTED = (int)OperatorResponce.NOT_SUPPORTED;
        public const int OP_INVALID_PARAMETER = (int)OperatorResponce.INVALID_PARAMETER;
        public const int OP_NOT_INITIALIZED = (int)OperatorResponce.NOT_INITIALIZED;
        public const int OP_AUTHENTICATION_ERROR = (int)OperatorResponce.AUTHENTICATION_ERROR;
        public const int OP_TIMEOUT = (int)OperatorResponce.TIMEOUT;
        public const int OP_UNEXPECTED_RESPONSE = (int)OperatorResponce.UNEXPECTED_RESPONSE;
        public const int OP_FILE_NOT_FOUND = (int)OperatorResponce.FILE_NOT_FOUND;
        public const int OP_INSTANCE_NOT_FOUND = (int)OperatorResponce.INSTANCE_NOT_FOUND;
        public const int OP_READ_ONLY = (int)OperatorResponce.READ_ONLY;

        // Capability properties the extractors of 068 and the discovery of 095 read. Fixed by
        // DeviceValue: ColorMono (5006), Stapler (5007), Punch (5008), Duplexer (5009), HardDisk (5011).
        public const int OP_DF_COLOR = 5006;
        public const int OP_DF_STAPLE_ENABLED = 5007;
        public const int OP_DF_PUNCH_ENABLED = 5008;
        public const int OP_DF_DUPLEX = 5009;
        public const int OP_DF_HDD_ENABLED = 5011;

        // No caller fixes the ids below (placeholders, 0x7CC0-0x7CFF).
        public const int OP_DF_ADDRESS_BOOK_ENABLED = 0x7CC0;
        public const int OP_DF_FAX_ENABLED = 0x7CC1;
        public const int OP_DF_SCANNER_ENABLED = 0x7CC2;
        public const int OP_DF_JOB_LOG_ENABLED = 0x7CC3;
        public const int OP_DF_USER_LIST_ENABLED = 0x7CC4;
        public const int OP_DF_DOCUMENT_BOX_ENABLED = 0x7CC5;
        public const int OP_DF_OPTIONAL_HDD_ENABLED = 0x7CC6;
        public const int OP_DF_WIFI_ENABLED = 0x7CC7;
        public const int OP_DF_FUNCTION_TYPE = 0x7CC8;
        public const int OP_DF_ALLOWLISTING = 0x7CC9;
        public const int OP_DF_MAINTENANCE_KIT = 0x7CCA;
        public const int OP_DF_SECURE_BOOT_VALUE = 0x7CCB;
        public const int OP_DF_SECURE_BOOT_FW_VALUE = 0x7CCC;
    }
}
