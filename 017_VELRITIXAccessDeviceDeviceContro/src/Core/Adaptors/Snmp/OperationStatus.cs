namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// 操作状态
    /// </summary>
    public enum OperationStatus
    {
        /// <summary>
        /// SNMP 操作成功
        /// </summary>
        Success,

        /// <summary>
        /// 未知的SNMP 请求数据包
        /// </summary>
        Error,

        /// <summary>
        /// 连接失败
        /// </summary>
        ConnectionProblem,

        /// <summary>
        /// 授权失败
        /// </summary>
        AuthenticationFailed,

        // Protocol-specific error types
        BadProtocol,

        /// <summary>
        /// The agent answered with an SNMP error status.
        /// </summary>
        SnmpError,

        /// <summary>
        /// No usable answer came back (no reply, or nothing but missing instances).
        /// </summary>
        ConnectionError,

        // Names the AccessDevice controllers (parts 034-049) read the same outcomes under: a
        // device that does not answer (timeout) is reported as ConnectionProblem.
        Successfull = Success,
        Timeout = ConnectionProblem,
        TimeOut = ConnectionProblem,
        TIMEOUT = ConnectionProblem,
        MODEL_TIMEOUT = ConnectionProblem,
        SnmpNoresponse = ConnectionProblem,
        SnmpopError = ConnectionProblem,
        Exception = Error,
        // The firmware upgrade controller (040) reads a reply of nothing but missing instances as:
        NoSuchInstance = ConnectionError,
    }
}
