/*
 * Declares how the firmware upgrade code talks to a device over three transports. FTP pushes a
 * byte array to a target path, TCP writes or reads data wrapped in TcpData, and SNMP reads version
 * and system values and sets one. Every call takes its connection settings as a parameter object
 * (FtpParams, TcpParams or SnmpParams), so the interface holds no per-device state. The SNMP
 * readers return plain strings, apart from one that returns SnmpData. Most component readers also
 * take the device model name, placed before the SnmpParams.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator
{
    public interface IDeviceCommunicator
    {
        /// <summary>
        /// Uploads bytes to targetPath over FTP using the settings in parameters. The int it
        /// returns has whatever meaning the implementation gives it.
        /// </summary>
        int FtpPutFile(FtpParams parameters, byte[] bytes, string targetPath);

        /// <summary>
        /// Sends the data string over TCP and returns TcpData rather than a raw string.
        /// </summary>
        TcpData TcpWriteData(TcpParams parameters, string data);
        /// <summary>
        /// Takes no data argument, so it only reads from the TCP endpoint described by parameters.
        /// </summary>
        TcpData TcpReadData(TcpParams parameters);

        /// <summary>
        /// The readers from here down to SnmpGetStatus get only SnmpParams and no model name.
        /// </summary>
        string SnmpGetSystemFirmware(SnmpParams parameters);
        string SnmpGetSystemFirmware2(SnmpParams parameters);
        string SnmpGetNICVersion(SnmpParams parameters);
        string SnmpGetEngineSystemFirmware(SnmpParams parameters);
        string SnmpGetFaxSystemFirmware(SnmpParams parameters);
        string SnmpGetScannerSystemFirmware(SnmpParams parameters);
        string SnmpGetPanelSystemFirmware(SnmpParams parameters);
        string SnmpGetSysLocation(SnmpParams parameters);
        string SnmpGetSysUpTime(SnmpParams parameters);
        /// <summary>
        /// Reads the same uptime item as SnmpGetSysUpTime by name, but returns it as SnmpData
        /// instead of a string.
        /// </summary>
        SnmpData SnmpGetSysUpTimeSnmpData(SnmpParams parameters);
        string SnmpGetAbsoluteName(SnmpParams parameters);
        /// <summary>
        /// This is the only SNMP setter in the contract. It writes sysLocation to the device and
        /// still returns a string, like the getters.
        /// </summary>
        string SnmpSetSysLocation(SnmpParams parameters, string sysLocation);
        string SnmpGetStatus(SnmpParams parameters);
        /// <summary>
        /// From here on, each reader takes modelName before SnmpParams, so its result may depend on
        /// the model as well as the device.
        /// </summary>
        string SnmpGetMotorFirmware(string modelName, SnmpParams parameters);
        string SnmpGetHighVoltFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFinisher1000Firmware(string modelName, SnmpParams parameters);
        string SnmpGetFinisher3000MainframeFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFeeder3000Firmware(string modelName, SnmpParams parameters);
        string SnmpGetFeeder3000ExFirmware(string modelName, SnmpParams parameters);
        string SnmpGetSleepFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFeeder500Firmware(string modelName, SnmpParams parameters);
        string SnmpGetFeeder500ExFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFinisher3000MiddleFirmware(string modelName, SnmpParams parameters);
        string SnmpGetPanelDictionaryFirmware(string modelName, SnmpParams parameters);
        string SnmpGetPanelOptionalLanguageFirmware(string modelName, SnmpParams parameters);
        string SnmpGetColorTableFirmware(string modelName, SnmpParams parameters);
        string SnmpGetColorTable2Firmware(string modelName, SnmpParams parameters);
        string SnmpGetMailbox3000Firmware(string modelName, SnmpParams parameters);
        string SnmpGetFinisher4000BookletFirmware(string modelName, SnmpParams parameters);
        string SnmpGetDocumentFinisherFirmware(string modelName, SnmpParams parameters);
        string SnmpGetPanelBrowserFirmware(string modelName, SnmpParams parameters);
        string SnmpGetSolutionFirmware(string modelName, SnmpParams parameters);
        string SnmpGetDocumentProcessorFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalCassette2Firmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalCassette3Firmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalCassette4Firmware(string modelName, SnmpParams parameters);
        string SnmpGetSubPanelFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOCRFirmware(string modelName, SnmpParams parameters);
        /// <summary>
        /// This is a generic reader: the component is named by the kmFirmwareInfoType string
        /// instead of by a dedicated method.
        /// </summary>
        string SnmpGetFirmwareFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoType);
        /// <summary>
        /// It has the same shape as SnmpGetFirmwareFromTable, but selects by
        /// kmFirmwareInfoDetailType instead.
        /// </summary>
        string SnmpGetFirmwareDetailsFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoDetailType);

        /// <summary>
        /// Paired with SnmpGetColorTable2ForCopyFirmware below, this is distinct from the
        /// SnmpGetColorTableFirmware and SnmpGetColorTable2Firmware readers above.
        /// </summary>
        string SnmpGetColorTable1ForCopyFirmware(string modelName, SnmpParams parameters);

        string SnmpGetColorTable2ForCopyFirmware(string modelName, SnmpParams parameters);

        string SnmpGetECMFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFinisher300InnerFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFeederCommonFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFinisher10003000MainFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalLanguageOneFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalLanguageTwoFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalLanguageThreeFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalLanguageFourFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalLanguageFiveFirmware(string modelName, SnmpParams parameters);
        string SnmpGetOptionalLanguagesFirmware(string modelName, SnmpParams parameters);
        string SnmpGetProductLinePlatformFirmware(string modelName, SnmpParams parameters);
        string SnmpGetExtensionServicePlatformFirmware(string modelName, SnmpParams parameters);
        string SnmpGetCommonBasicAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetSystemSettingAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetMaintenaceAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetCopyAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetPrintAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetSendAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetBoxAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetFaxAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetWebPageAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetAUTHAppFirmware(string modelName, SnmpParams parameters);
        string SnmpGetServiceCooperationAppFirmware(string modelName, SnmpParams parameters);
        /// <summary>
        /// The remaining readers keep the modelName-then-SnmpParams signature, even where their
        /// names drop the Firmware suffix.
        /// </summary>
        string SnmpGetPackageVersionInfo(string modelName, SnmpParams parameters);
        string SnmpGetPanelControlSystemApp(string modelName, SnmpParams parameters);
        string SnmpGetExternalPrintApp(string modelName, SnmpParams parameters);
        string SnmpGetHomeApp(string modelName, SnmpParams parameters);
        string SnmpGetFinisher4000Sub(string modelName, SnmpParams parameters);
        string SnmpGetMultisideTray(string modelName, SnmpParams parameters);

    }
}
