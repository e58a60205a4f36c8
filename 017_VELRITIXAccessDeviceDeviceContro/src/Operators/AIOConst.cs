namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Names and indexes the operators share.
    /// </summary>
    public static class AIOConst
    {
        /// <summary>Adaptor type name of SNMP, as AdaptorFactory knows it.</summary>
        public const string SNMP = "Snmp";

        /// <summary>hrDeviceIndex of the printer itself in the Host Resources and Printer MIBs.</summary>
        public const int HR_DEVICE_INDEX = 1;

        /// <summary>Key of the table index in an operator's parameter table (as SnmpMessage reads it).</summary>
        public const string PARAM_INDEX = "index";

        // MIB object names (keys of def/dev/snmp-oid.xml).
        public const string kmPanelFirmwareVersion = "kmPanelFirmwareVersion";
        public const string prtConsoleDisplayBufferText = "prtConsoleDisplayBufferText";
        public const string prtConsoleLocalization = "prtConsoleLocalization";
        public const string prtLocalizationCharacterSet = "prtLocalizationCharacterSet";
    }
}
