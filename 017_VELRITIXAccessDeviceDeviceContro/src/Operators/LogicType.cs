namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Logic type numbers of the model logic table that operators switch on (compared with the
    /// operator's logicType).
    /// </summary>
    public static class LogicType
    {
        public const int L1 = 1;
        public const int L2 = 2;
        /// <summary>The maker's own controller (logic 1) and the OEM controller (logic 2).</summary>
        public const int LOGIC_TYPE_JALROVIK = L1;
        public const int LOGIC_TYPE_RICOH = L2;
    }
}
