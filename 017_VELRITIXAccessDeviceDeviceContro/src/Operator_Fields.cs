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
    }
}
