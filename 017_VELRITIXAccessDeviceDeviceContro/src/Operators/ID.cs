/*
 * Holds the operators' property ids as int constants in three ranges: the 5xxx values, a group
 * from 60001 to 60004, and a block of consecutive hexadecimal values from 0x7E40 to 0x7E56. Being
 * const, each value is copied into the code that uses it when that code is compiled, so a changed
 * value reaches a caller only after the caller is rebuilt. No two values here are equal, so each
 * id points at one constant.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property ids of the operators. The firmware ids are those the device settings extractors
    /// read; no caller fixes the rest (from 0x7E40 on), which init replaces by the id the
    /// operator is created for.
    /// </summary>
    public static class ID
    {
        public const int kmAUTHAppFirmware = 5355;
        public const int kmColorTable2Firmware = 5319;
        public const int kmColorTableFirmware = 5315;
        public const int kmCommonBasicAppFirmware = 5346;
        public const int kmCopyAppFirmware = 5349;
        public const int kmCopyColorTable1Firmware = 5329;
        public const int kmCopyColorTable2Firmware = 5330;
        public const int kmDuplexdp1Firmware = 5309;
        public const int kmDuplexdp2Firmware = 5310;
        /// <summary>
        /// The 60001 to 60004 group is kmECMFirmware, kmFinisher300InnerFirmware,
        /// kmFeederCommonFirmware and kmFinisher10003000Firmware, in that order of value.
        /// </summary>
        public const int kmECMFirmware = 60001;
        public const int kmExtensionServicePlatformFirmware = 5345;
        public const int kmFaxAppFirmware = 5353;
        public const int kmFaxPort1Firmware = 5311;
        public const int kmFaxPort2Firmware = 5312;
        /// <summary>
        /// At 5020, kmFaxPortFirmware is the lowest value here; the two numbered fax ports sit at
        /// 5311 and 5312.
        /// </summary>
        public const int kmFaxPortFirmware = 5020;
        public const int kmFeeder3000FirmwareVersion = 5308;
        public const int kmFeeder500Firmware = 5307;
        public const int kmFeederCommonFirmware = 60003;
        public const int kmFinisher10003000Firmware = 60004;
        public const int kmFinisher1000Firmware = 5303;
        public const int kmFinisher3000Firmware = 5304;
        public const int kmFinisher3000subFirmware = 5305;
        public const int kmFinisher300InnerFirmware = 60002;
        public const int kmFinisher4000BookletFirmware = 5333;
        public const int kmFirmwareAll = 5320;
        public const int kmFirmwareAllDetails = 5360;
        /// <summary>
        /// The hexadecimal block starts here and runs without gaps to 0x7E56, 23 values in all; the
        /// next free value after it is 0x7E57.
        /// </summary>
        public const int kmAIEmphasizeHandwriting = 0x7E40;
        public const int kmAISuperResolution = 0x7E41;
        public const int kmBridgeUnitFirmware = 0x7E42;
        public const int kmColorTable2SendFirmware = 0x7E43;
        public const int kmColorTableSendFirmware = 0x7E44;
        public const int kmConfidentialDocumentDetectionFirmware = 0x7E45;
        public const int kmControllerPackageFirmware = 0x7E46;
        public const int kmEngineFuserFirmware = 0x7E47;
        public const int kmEngineIoFirmware = 0x7E48;
        public const int kmEngineLsuFirmware = 0x7E49;
        public const int kmFinisher3000BookletFirmware = 0x7E4A;
        public const int kmFinisher4000SubFirmware = 0x7E4B;
        public const int kmFirmwareModel = 0x7E4C;
        public const int kmFirmwareType = 0x7E4D;
        public const int kmFirmwareVersionType = 0x7E4E;
        public const int kmFaxDeviceBypassFeedEnable = 0x7E4F;
        public const int kmFaxDispatchRecodePrintEnable = 0x7E50;
        public const int kmFaxDispatchRecodePrintPosition = 0x7E51;
        public const int kmFaxPortRxStartSpeed = 0x7E52;
        public const int kmFaxPortTxStartSpeed = 0x7E53;
        public const int kmFaxPrivateNameUsingAccountName = 0x7E54;
        public const int kmIfaxOutgoDispatchRecodePrintEnable = 0x7E55;
        public const int kmIfaxOutgoDispatchRecodePrintPosition = 0x7E56;
    }
}
