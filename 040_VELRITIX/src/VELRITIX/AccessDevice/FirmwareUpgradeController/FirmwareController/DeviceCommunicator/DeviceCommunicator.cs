using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using ModelHandler = VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling.ModelHandler;
using System.Text;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator
{
    /// <summary>
    /// The class is used to communicate with device
    /// </summary>
    public class DeviceCommunicator : IDeviceCommunicator
    {
        /// <summary>
        /// Lazy load the logger service.
        /// </summary>
        private readonly Lazy<ILogger<DeviceCommunicator>>
            _log = IoC.Instance().GetLazy<ILogger<DeviceCommunicator>>();

        /// <summary>
        /// Returns a ILogger
        /// </summary>
        public ILogger<DeviceCommunicator> Log
        {
            get { return _log.Value; }
        }

        private const string DOT = ".";
        /// <summary>
        /// A controller error code equal to this value is treated as "property not applicable" and
        /// mapped to "".
        /// </summary>
        private const int RESULT_NOT_APPLICABLE = 8002;

        private const string SYS_DESCR = "sysDescr";
        private const string FIRM_MAJOR = "sehNicVersionMajor";
        private const string FIRM_MINJOR = "sehNicVersionRelease";
        private const string FIRM_SUPMINJOR = "sehNicVersionSub";
        private const string FIRM_VERSION = "kcprtFirmwareVersion";
        private const string SYS_LOC = "sysLocation";
        private const string SYS_UP_TIME = "sysUpTime";
        private const string ABSOLUTE_NAME = "kmAbsoluteName";
        private const string ERROR_Status = "hrPrinterDetectedErrorState";
        private const string HR_STATUS = "hrPrinterStatus";
        private const string SYS_JALROVIK = "JALROVIK Printer I/F IB";
        private const string SYS_JALROVIK_OLD = "JALROVIK Print System IB";
        private const string SYS_IB_NVRAM_VER = "IB";
        private const string SYS_SEH = "SEH ";
        internal const string PaperJamStatus = "Paper Jam";
        internal const string CoverOpenStatus = "Cover Open";
        internal const string AddTonerStatus = "Add Toner";
        internal const string AddPaperStatus = "Add Paper";
        internal const string OfflineStatus = "Offline";
        internal const string NeedsAttentionStatus = "Needs Attention";
        internal const string LowTonerStatus = "Low Toner";
        internal const string LowPaperStatus = "Low Paper";
        internal const string UnknownStatus = "Unknown";
        internal const string ReadyStatus = "Ready";
        internal const string PrintingStatus = "Printing";
        private const string PANEL_FIRMWARE_VERSION = "kmPanelFirmwareVersion";
        private const string FAX_FIRMWARE_VERSION = "kmFaxApliFirmwareVersion";
        private const string SCANNER_FIRMWARE_VERSION = "kmscnFirmWareVersion";

        /// <summary>
        /// Get Data Accessor
        /// </summary>
        /// <returns>returns manange Device Instance</returns>
        public static IDeviceCommunicator GetDataAccessor()
        {
            return new DeviceCommunicator();
        }

        /// <summary>
        /// This function will upload file to device
        /// </summary>
        /// <param name="parameters">ftp communication parameter for upload</param>
        /// <param name="bytes">file content</param>
        /// <param name="targetPath">file path on printer</param>
        /// <returns>result of the ftp upload</returns>
        public int FtpPutFile(FtpParams parameters, byte[] bytes, string targetPath)
        {
            //Create ftp adaptor instance
            IFtpAdaptor ftpAdaptor = AdaptorFactory.Instance.GetFtpAdaptor();
            return ftpAdaptor.Put(parameters, bytes, targetPath);
        }


        /// <summary>
        /// Writes data string to tcp port
        /// </summary>
        /// <param name="parameters">Parameters which includes tcp communication properties</param>
        /// <param name="data">Data to sent over the tcp port</param>
        /// <returns></returns>
        public TcpData TcpWriteData(TcpParams parameters, string data)
        {
            TcpData tcpData;
            ITcpAdaptor tcpAdaptor = AdaptorFactory.Instance.GetTcpAdaptor();
            // Connect returns 0 on success. Disconnect is called only after a successful connect.
            if (tcpAdaptor.Connect(parameters) == 0)
            {
                tcpData = tcpAdaptor.Write(data);
                tcpAdaptor.Disconnect();
            }
            else
            {
                // ErrorStatus 1 marks a connection failure; no read or write was attempted.
                tcpData = new TcpData { ErrorStatus = 1 };
            }
            return tcpData;
        }

        /// <summary>
        /// Read data from tcp port
        /// </summary>
        /// <param name="parameters">Tcp communication properties</param>
        /// <returns></returns>
        public TcpData TcpReadData(TcpParams parameters)
        {
            TcpData tcpData;
            ITcpAdaptor tcpAdaptor = AdaptorFactory.Instance.GetTcpAdaptor();
            // Every read waits one second before connecting.
            System.Threading.Thread.Sleep(1000);
            if (tcpAdaptor.Connect(parameters) == 0)
            {
                tcpData = tcpAdaptor.Read();
                tcpAdaptor.Disconnect();
            }
            else
            {
                tcpData = new TcpData { ErrorStatus = 1 };
            }
            return tcpData;
        }

        /// <summary>
        /// This function is used to get system firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting firmware version</param>
        /// <returns>return firmware</returns>
        public string SnmpGetSystemFirmware(SnmpParams parameters)
        {
            int value1 = 1;
            int value2 = 1;
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            StringBuilder fwoid = new StringBuilder(oidsDictionary[FIRM_VERSION]);
            // The instance suffix is ".1.1"; the engine read uses ".1.2" on the same column.
            fwoid.Append(DOT).Append(value1).Append(DOT).Append(value2);

            SnmpData fRes = SnmpAdaptor.SendGet(snmpTarget, fwoid.ToString());

            if (fRes != null && fRes.OpStatus == OperationStatus.Successfull)
            {
                SnmpValue value = fRes.ToValue(0);
                return value.ToString();
            }
            return null;
        }

        /// <summary>
        /// This function is used to get system firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting firmware version</param>
        /// <returns>return firmware</returns>
        public string SnmpGetSystemFirmware2(SnmpParams parameters)
        {
            int value1 = 1;
            int value2 = 1;
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            StringBuilder fwoid = new StringBuilder(oidsDictionary[FIRM_VERSION]);
            fwoid.Append(DOT).Append(value1).Append(DOT).Append(value2);

            SnmpData fRes = SnmpAdaptor.SendGet(snmpTarget, fwoid.ToString());

            if (fRes != null && fRes.OpStatus == OperationStatus.Successfull)
            {
                SnmpValue value = fRes.ToValue(0);
                return value.ToString();
            }
            // This returns "error" on failure, whereas SnmpGetSystemFirmware returns null for the
            // same request.
            return "error";
        }

        /// <summary>
        /// This function is used to get Fax System Firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting firmware version</param>
        /// <returns>return Fax firmware version</returns>
        public string SnmpGetFaxSystemFirmware(SnmpParams parameters)
        {
            int value = 4;
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            // The fax version is read from instance ".4".
            string oid = oidsDictionary[FAX_FIRMWARE_VERSION] + "." + value.ToString();
            SnmpData readValue = SnmpAdaptor.SendGet(snmpTarget, oid);
            // There are three outcomes. Success returns the value, NoSuchInstance or a null
            // response returns null, and any other failure returns "".
            if (readValue != null)
            {
                if (readValue.OpStatus == OperationStatus.Successfull)
                {
                    SnmpValue firmValue = readValue.ToValue(0);
                    return firmValue.ToString();
                }
                if (readValue.OpStatus != OperationStatus.NoSuchInstance)
                {
                    return "";
                }
            }
            return null;
        }

        /// <summary>
        /// This function is used to get Scanner System Firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting firmware version</param>
        /// <returns>return Scanner firmware version</returns>
        public string SnmpGetScannerSystemFirmware(SnmpParams parameters)
        {
            int value = 3;
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            // The scanner version is read from instance ".3".
            string oid = oidsDictionary[SCANNER_FIRMWARE_VERSION] + "." + value.ToString();
            SnmpData readValue = SnmpAdaptor.SendGet(snmpTarget, oid);
            // The outcomes match the fax read: the value on success, null for NoSuchInstance or no
            // response, and "" for other failures.
            if (readValue != null)
            {
                if (readValue.OpStatus == OperationStatus.Successfull)
                {
                    SnmpValue firmValue = readValue.ToValue(0);
                    return firmValue.ToString();
                }
                if (readValue.OpStatus != OperationStatus.NoSuchInstance)
                {
                    return "";
                }
            }
            return null;
        }

        /// <summary>
        /// This function is used to get Panel System Firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting firmware version</param>
        /// <returns>return Panel firmware version</returns>
        public string SnmpGetPanelSystemFirmware(SnmpParams parameters)
        {
            int value = 1;
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            StringBuilder fwoid = new StringBuilder(oidsDictionary[PANEL_FIRMWARE_VERSION]);
            // The panel version is read from instance ".1".
            fwoid.Append(DOT).Append(value);

            SnmpData fRes = SnmpAdaptor.SendGet(snmpTarget, fwoid.ToString());

            if (fRes != null && fRes.OpStatus == OperationStatus.Successfull)
            {
                SnmpValue value2 = fRes.ToValue(0);
                return value2.ToString();
            }
            return null;
        }

        /// <summary>
        /// This function is used to get system location - Standard & IB
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device id</param>
        /// <returns>return location</returns>
        public string SnmpGetSysLocation(SnmpParams parameters)
        {
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            string oid = oidsDictionary[SYS_LOC];
            // GetNext on the base OID returns the first instance below it, so no instance suffix
            // is needed.
            SnmpData readValue = SnmpAdaptor.SendGetNext(snmpTarget, oid);
            if (readValue != null)
            {
                if (readValue.OpStatus == OperationStatus.Successfull)
                {
                    SnmpValue firmValue = readValue.ToValue(0);
                    return firmValue.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// This function is used to get sysUpTime - Standard & IB
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device id</param>
        /// <returns>return sysUpTime</returns>
        public string SnmpGetSysUpTime(SnmpParams parameters)
        {
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            string oid = oidsDictionary[SYS_UP_TIME];
            SnmpData readValue = SnmpAdaptor.SendGetNext(snmpTarget, oid);
            if (readValue != null)
            {
                if (readValue.OpStatus == OperationStatus.Successfull)
                {
                    SnmpValue firmValue = readValue.ToValue(0);
                    return firmValue.ToString();
                }
            }
            return null;
        }


        /// <summary>
        /// This function is used to get sysUpTime - Standard & IB
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device id</param>
        /// <returns>return sysUpTime</returns>
        public SnmpData SnmpGetSysUpTimeSnmpData(SnmpParams parameters)
        {
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            string oid = oidsDictionary[SYS_UP_TIME];
            // The raw response is returned, so a null response or a failed status is left for the
            // caller to handle.
            return SnmpAdaptor.SendGetNext(snmpTarget, oid);
        }


        /// <summary>
        /// This function is used to get absolute name - SYSTEM FIRMWARE
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device id</param>
        /// <returns>return absolute name</returns>
        public string SnmpGetAbsoluteName(SnmpParams parameters)
        {
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            string oid = oidsDictionary[ABSOLUTE_NAME];
            SnmpData readValue = SnmpAdaptor.SendGetNext(snmpTarget, oid);
            if (readValue != null)
            {
                if (readValue.OpStatus == OperationStatus.Successfull)
                {
                    SnmpValue firmValue = readValue.ToValue(0);
                    return firmValue.ToString();
                }
            }
            return null;
        }

        /// <summary>
        ///  set location string to device
        /// </summary>
        /// <param name="parameters">SNMP parameter</param>
        /// <param name="location">location string</param>
        /// <returns>value returned by the device, or null on failure</returns>
        public string SnmpSetSysLocation(SnmpParams parameters, string location)
        {
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            // A set needs the exact scalar instance ".0", unlike the GetNext reads above.
            string oidLoc = oidsDictionary[SYS_LOC] + "." + 0.ToString();
            UTF8Encoding encodord = new UTF8Encoding();
            // The location is sent as UTF-8 bytes in an OCTET STRING.
            SnmpValue value = new SnmpValue((int)SnmpValue.OCTET_STRING,
                            encodord.GetBytes(location));
            SnmpData readValue = SnmpAdaptor.SendSet(snmpTarget, oidLoc, value);
            if (readValue != null)
            {
                if (readValue.OpStatus == OperationStatus.Successfull)
                {
                    SnmpValue firmValue = readValue.ToValue(0);
                    return firmValue.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Get status from device
        /// </summary>
        /// <param name="parameters">SNMP Parameter GroupID</param>
        /// <returns></returns>
        public string SnmpGetStatus(SnmpParams parameters)
        {
            string retVal;
            int errorStatus = -1;
            sbyte hrStatus = -1;
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            string oid = oidsDictionary[ERROR_Status];
            try
            {
                SnmpData readValue = SnmpAdaptor.SendGetNext(snmpTarget, oid);
                // A null response skips this read and leaves the default in place, while a
                // non-successful response aborts the whole status query with null.
                if (readValue != null)
                {
                    if (readValue.OpStatus == OperationStatus.Successfull)
                    {
                        SnmpValue snmpValue = readValue.ToValue(0);
                        // Only the first octet of the error-state bitmap is used. An empty octet
                        // string leaves errorStatus at -1, which GetPrinterStatus treats as "no
                        // error".
                        if (snmpValue.Octet.Length != 0)
                        {
                            // A byte converts to 0..255, so errorStatus is never negative once it
                            // has been read.
                            errorStatus = Convert.ToInt32(snmpValue.Octet[0]);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                string oidHr = oidsDictionary[HR_STATUS];
                readValue = SnmpAdaptor.SendGetNext(snmpTarget, oidHr);
                if (readValue != null)
                {
                    if (readValue.OpStatus == OperationStatus.Successfull)
                    {
                        SnmpValue snmpValue = readValue.ToValue(0);
                        if (snmpValue != null)
                        {
                            // A number outside -128..127 makes Convert.ToSByte throw, and the
                            // catch below turns that into null.
                            hrStatus = Convert.ToSByte(snmpValue.Num);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                retVal = GetPrinterStatus(errorStatus, hrStatus);
            }
            catch (Exception)
            {
                // Any exception during either read or the mapping gives null, the same result as a
                // failed read.
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// This function is used to get motor firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device motor firmware</param>
        /// <returns>if motor firmware is empty, return null</returns>
        public string SnmpGetMotorFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5301);
        }
        /// <summary>
        /// This function is used to get finisher1000 firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  finisher1000 firmware</param>
        /// <returns>if finisher1000 firmware is empty, return null</returns>
        public string SnmpGetFinisher1000Firmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5303);
        }
        /// <summary>
        /// This function is used to get finisher3000 mainframe firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  finisher3000 mainframe firmware</param>
        /// <returns>if finisher3000 mainframe firmware is empty, return null</returns>
        public string SnmpGetFinisher3000MainframeFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5304);
        }
        /// <summary>
        /// This function is used to get finisher3000 middle frame firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  finisher3000 middle frame firmware</param>
        /// <returns>if finisher3000 middle frame firmware is empty, return null</returns>
        public string SnmpGetFinisher3000MiddleFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5305);
        }
        /// <summary>
        /// This function is used to get sleep firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device sleep firmware</param>
        /// <returns>if sleep firmware is empty, return null</returns>
        public string SnmpGetSleepFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5302);
        }
        /// <summary>
        /// This function is used to get feeder500 firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  feeder500 firmware</param>
        /// <returns>if feeder500 firmware is empty, return null</returns>
        public string SnmpGetFeeder500Firmware(string modelName, SnmpParams parameters)
        {

            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5307);
        }

        /// <summary>
        /// This function is used to get feeder3000 firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device feeder3000 firmware</param>
        /// <returns>if feeder3000 firmware is empty, return null</returns>
        public string SnmpGetFeeder3000Firmware(string modelName, SnmpParams parameters)
        {
            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable())).GetProperty(ConstSetKm.KM_STR_5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                // The checks mirror GetStringViaController: null means failure, and "" means not
                // applicable or not in the table.
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }

                var versionTable = result.getValue() as Dictionary<int, string>;

                if (versionTable == null)
                {
                    return "";
                }

                // Key 37 is preferred only when its value is non-empty; otherwise key 13 is
                // returned as stored.
                if(versionTable.ContainsKey(37) && !string.IsNullOrEmpty(versionTable[37]))
                {
                    return versionTable[37];
                }
                else if(versionTable.ContainsKey(13))
                {
                    return versionTable[13];
                }

                return "";
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator:SnmpGetFeeder3000Firmware(): Exception caught:", ex);
                return null;
            }
        }

        /// <summary>
        /// This function is used to get feeder3000Ex firmware from V4 device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device feeder3000Ex firmware</param>
        /// <returns>if feeder3000Ex firmware is empty, return null</returns>
        public string SnmpGetFeeder3000ExFirmware(string modelName, SnmpParams parameters)
        {
            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable())).GetProperty(ConstSetKm.KM_STR_5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }

                var versionTable = result.getValue() as Dictionary<int, string>;
                if (versionTable == null)
                {
                    return "";
                }

                // Unlike the feeder3000 read, there is no fallback key; key 37 is returned even
                // when empty.
                if (versionTable.ContainsKey(37))
                {
                    return versionTable[37];
                }

                return "";
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator:SnmpGetFeeder3000ExFirmware(): Exception caught:", ex);
                return null;
            }
        }
        /// <summary>
        /// This function is used to get panel dictionary firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  panel dictionary firmware</param>
        /// <returns>if panel dictionary firmware is empty, return null</returns>
        public string SnmpGetPanelDictionaryFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5314);
        }
        /// <summary>
        /// This function is used to get panel optional language firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  panel optional language firmware</param>
        /// <returns>if panel optional language firmware is empty, return null</returns>
        public string SnmpGetPanelOptionalLanguageFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5313);
        }
        /// <summary>
        /// This function is used to get high volt firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  high volt firmware</param>
        /// <returns>if high volt firmware is empty, return null</returns>
        public string SnmpGetHighVoltFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5300);
        }
        /// <summary>
        /// This function is used to get color table firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  color table firmware</param>
        /// <returns>if color table firmware is empty, return null</returns>
        public string SnmpGetColorTableFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5315);
        }

        /// <summary>
        /// This function is used to get color table2 firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  color table2 firmware</param>
        /// <returns>if color table2 firmware is empty, return null</returns>
        public string SnmpGetColorTable2Firmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5319);
        }

        /// <summary>
        /// This function is used to get mailbox firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device mailbox firmware</param>
        /// <returns>if mailbox firmware is empty, return null</returns>
        public string SnmpGetMailbox3000Firmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5306);
        }
        /// <summary>
        /// This function is used to get finisher4000booklet firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device finisher 4000 booklet firmware</param>
        /// <returns>if finisher4000 booklet firmware is empty, return null</returns>
        public string SnmpGetFinisher4000BookletFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5333);
        }
        /// <summary>
        /// This function is used to get panel browser firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device panel browser firmware</param>
        /// <returns>if panel browser firmware is empty, return null</returns>
        public string SnmpGetPanelBrowserFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5317);
        }
        /// <summary>
        /// This function is used to get solution firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device solution firmware</param>
        /// <returns>if solution firmware is empty, return null</returns>
        public string SnmpGetSolutionFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5318);
        }

        /// <summary>
        /// This function is used to get Document processor firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device document processor firmware</param>
        /// <returns>if document processor  firmware is empty, return result of Execute_FBDoc1(4 axis document config)-ffm</returns>
        public string SnmpGetDocumentProcessorFirmware(string modelName, SnmpParams parameters)
        {
            // If the first property is empty or failed, a second property is tried. Only the
            // second result is returned in that case, so a null from it is passed through.
            string firmware = GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5309);
            if (string.IsNullOrEmpty(firmware))
            {
                firmware = GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5310);
            }
            return firmware;
        }

        /// <summary>
        /// This function is used to get feeder500ex firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device feeder500 ex firmware</param>
        /// <returns>if feeder500ex firmware is empty, return null</returns>
        public string SnmpGetFeeder500ExFirmware(string modelName, SnmpParams parameters)
        {
            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable())).GetProperty(ConstSetKm.KM_STR_5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }

                var versionTable = result.getValue() as Dictionary<int, string>;

                if (versionTable == null)
                {
                    return "";
                }

                // Key 36 is preferred only when non-empty; otherwise key 12 is returned as stored.
                if (versionTable.ContainsKey(36) && !string.IsNullOrEmpty(versionTable[36]))
                {
                    return versionTable[36];
                }
                else if (versionTable.ContainsKey(12))
                {
                    return versionTable[12];
                }

                return "";
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator:SnmpGetFeeder500exFirmware(): Exception caught:", ex);
                return null;
            }
        }

        /// <summary>
        /// This function is used to get optionalCassette2 firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device optionalCassette2 firmware</param>
        /// <returns>if optionalCassette2 firmware is empty, return null</returns>
        public string SnmpGetOptionalCassette2Firmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5321);
        }

        /// <summary>
        /// This function is used to get optionalCassette3 firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device optionalCassette3 firmware</param>
        /// <returns>if optionalCassette3 firmware is empty, return null</returns>
        public string SnmpGetOptionalCassette3Firmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5322);
        }

        /// <summary>
        /// This function is used to get optionalCassette4 firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device optionalCassette4 firmware</param>
        /// <returns>if optionalCassette4 firmware is empty, return null</returns>
        public string SnmpGetOptionalCassette4Firmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5323);
        }

        /// <summary>
        /// This function is used to get subPanel firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting subPanel firmware</param>
        /// <returns>if subPanel firmware is empty, return null</returns>
        public string SnmpGetSubPanelFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5336);
        }

        /// <summary>
        /// This function is used to get OCR firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting OCR firmware</param>
        /// <returns>if OCR firmware is empty, return null</returns>
        public string SnmpGetOCRFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5337);
        }

        /// <summary>
        /// This function is used to get firmware from Table in press Unit from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter</param>
        /// <param name="kmFirmwareInfoType">Target KmFirmwareInfoType declared in FirmVersionInfo Table.mib</param>
        /// <returns>Firmware version of setted KmFirmwareInfoType </returns>
        public string SnmpGetFirmwareFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoType)
        {

            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(snmpParams.ToHashtable())).GetProperty(ConstSetKm.KM_STR_5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }

                var versionTable = result.getValue() as Dictionary<int, string>;

                if (versionTable == null)
                {
                    return "";
                }

                // A null key returns every table value wrapped in brackets, in dictionary
                // enumeration order, for example "[a][b]".
                if (kmFirmwareInfoType == null)
                {
                    string allTableData = "";
                    foreach (var item in versionTable)
                    {
                        allTableData += "[" + item.Value + "]";
                    }
                    return allTableData;
                }

                int kmFirmwareInfoTypeInt;
                // A key that is not an integer or is not in the table gives "", the same result as
                // an absent entry.
                if (int.TryParse(kmFirmwareInfoType, out kmFirmwareInfoTypeInt) &&
                   versionTable.ContainsKey(kmFirmwareInfoTypeInt))
                {
                    return versionTable[kmFirmwareInfoTypeInt];
                }

                return "";
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception caught while getting {0} property.", ConstSetKm.KM_STR_5320);
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception:", ex);
                return null;
            }
        }

        /// <summary>
        /// This function is used to get firmware version and component name from Table in press Unit from device
        /// </summary>
        /// <param name="modelName">model name</param>
        /// <param name="snmpParams">snmp parameter</param>
        /// <param name="kmFirmwareInfoDetailType">key for firmware info table</param>
        /// <returns>Firmware version and name </returns>
        public string SnmpGetFirmwareDetailsFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoDetailType)
        {

            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(snmpParams.ToHashtable()))
                                                            .GetProperty(5360) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }

                var versionTable = result.getValue() as Dictionary<int, string>;

                if (versionTable == null)
                {
                    return "";
                }

                // A null key returns all values bracketed, in the same format as
                // SnmpGetFirmwareFromTable.
                if (kmFirmwareInfoDetailType == null)
                {
                    string allTableData = "";
                    foreach (var item in versionTable)
                    {
                        allTableData += "[" + item.Value + "]";
                    }
                    return allTableData;
                }

                int kmFirmwareInfoDetailTypeInt;
                if (int.TryParse(kmFirmwareInfoDetailType, out kmFirmwareInfoDetailTypeInt) &&
                   versionTable.ContainsKey(kmFirmwareInfoDetailTypeInt))
                {
                    return versionTable[kmFirmwareInfoDetailTypeInt];
                }

                return "";
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception caught while getting {0} property.", ConstSetKm.KM_STR_5320);
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception:", ex);
                return null;
            }
        }

        /// <summary>
        /// This function is used to get color table 1 for copy firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  color table 1 for copy firmware</param>
        /// <returns>if color table1 firmware is empty, return null</returns>
        public string SnmpGetColorTable1ForCopyFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5329);
        }

        /// <summary>
        /// This function is used to get color table 2 for copy firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  color table 2 for copy firmware</param>
        /// <returns>if color table2 firmware is empty, return null</returns>
        public string SnmpGetColorTable2ForCopyFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5330);
        }


        /// <summary>
        /// This function is used to get NIC firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting NIC firmware</param>
        /// <returns>if NIC firmware is empty, return null</returns>
        public string SnmpGetNICVersion(SnmpParams parameters)
        {
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());

            //Firstly, Get firmware from System module
            string sehSystemOid = oidsDictionary[SYS_DESCR];
            ISnmpAdaptor snmpAdaptor = SnmpAdaptor;
            SnmpData readValue = snmpAdaptor.SendGetNext(snmpTarget, sehSystemOid);

            if (readValue != null)
            {
                if (readValue.OpStatus == OperationStatus.Successfull)
                {
                    string firmValue = readValue.ToValue(0).ToString();
                    // Only these sysDescr prefixes are handled by the system module path. Both
                    // prefixes contain "IB", so IndexOf cannot return -1 here. For example,
                    // "JALROVIK Printer I/F IB 1.2" yields "IB 1.2".
                    if (firmValue.StartsWith(SYS_JALROVIK) || firmValue.StartsWith(SYS_JALROVIK_OLD))
                    {
                        firmValue = firmValue.Substring(firmValue.IndexOf(SYS_IB_NVRAM_VER));
                        return firmValue;
                    }
                }
                else if (readValue.OpStatus == OperationStatus.NoSuchInstance)
                {
                    return null;
                }
            }

            //If system module is not available, get firmware from SehSystem module
            StringBuilder sbFirmValue = new StringBuilder();

            {
                // Each part is appended with a trailing '.'. A null response skips that part
                // silently, while a non-successful one makes the whole method return null.
                string majorFirmOid = oidsDictionary[FIRM_MAJOR];

                readValue = snmpAdaptor.SendGetNext(snmpTarget, majorFirmOid);

                if (readValue != null)
                {
                    if (readValue.OpStatus == OperationStatus.Successfull)
                    {
                        sbFirmValue.Append(readValue.ToValue(0)).Append(".");
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            {
                string minorFirmOid = oidsDictionary[FIRM_MINJOR];

                readValue = snmpAdaptor.SendGetNext(snmpTarget, minorFirmOid);

                if (readValue != null)
                {
                    if (readValue.OpStatus == OperationStatus.Successfull)
                    {
                        sbFirmValue.Append(readValue.ToValue(0)).Append(".");
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            {
                string supminorFirmOid = oidsDictionary[FIRM_SUPMINJOR];

                readValue = snmpAdaptor.SendGetNext(snmpTarget, supminorFirmOid);

                if (readValue != null)
                {
                    if (readValue.OpStatus == OperationStatus.Successfull)
                    {
                        sbFirmValue.Append(readValue.ToValue(0)).Append(".");
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            //Strip the last '.'
            if (sbFirmValue.Length > 0)
            {
                // For example, parts 3, 1 and 2 give "3.1.2." and then "SEH 3.1.2". If no part was
                // read, the prefix is not added and "" is returned.
                sbFirmValue.Remove(sbFirmValue.Length - 1, 1);
                sbFirmValue.Insert(0, SYS_SEH);
            }

            return sbFirmValue.ToString();
        }


        /// <summary>
        /// This function is used to get Engine System Firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting firmware version</param>
        /// <returns>return Engine firmware version</returns>
        public string SnmpGetEngineSystemFirmware(SnmpParams parameters)
        {
            int value1 = 1;
            int value2 = 2;
            Dictionary<string, string> oidsDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());
            StringBuilder fwoid = new StringBuilder(oidsDictionary[FIRM_VERSION]);
            // The suffix is ".1.2", which reads a different instance of the same firmware column
            // as SnmpGetSystemFirmware.
            fwoid.Append(DOT).Append(value1).Append(DOT).Append(value2);

            SnmpData fRes = SnmpAdaptor.SendGet(snmpTarget, fwoid.ToString());

            if (fRes != null && fRes.OpStatus == OperationStatus.Successfull)
            {
                SnmpValue value = fRes.ToValue(0);
                return value.ToString();
            }
            return null;
        }
        /// <summary>
        /// This function is used to get Electroinc Counter Module firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device Electroinc Counter Module firmware</param>
        /// <returns>if Electroinc Counter Module firmware is empty, return null</returns>
        public string SnmpGetECMFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_60001);
        }
        /// <summary>
        /// This function is used to get Finisher300Inner firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device Finisher300Inner firmware</param>
        /// <returns>if Finisher300Inner firmware is empty, return null</returns>
        public string SnmpGetFinisher300InnerFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_60002);
        }
        /// <summary>
        /// This function is used to get Feeder Common firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device Feeder Common firmware</param>
        /// <returns>if Feeder Common firmware is empty, return null</returns>
        public string SnmpGetFeederCommonFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_60003);
        }
        /// <summary>
        /// This function is used to get Finisher1000 / Finisher3000 Main firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device Finisher1000 / Finisher3000 Main firmware</param>
        /// <returns>if Finisher1000 / Finisher3000 Main firmware is empty, return null</returns>
        public string SnmpGetFinisher10003000MainFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_60004);
        }

        public string SnmpGetOptionalLanguageOneFirmware(string modelName, SnmpParams parameters)
        {

            return this.GetActualOptionalLanguageVersion(modelName, parameters,
                ConstSetKm.KM_STR_5339);
        }

        public string SnmpGetOptionalLanguageTwoFirmware(string modelName, SnmpParams parameters)
        {

            return this.GetActualOptionalLanguageVersion(modelName, parameters,
                ConstSetKm.KM_STR_5340);
        }

        public string SnmpGetOptionalLanguageThreeFirmware(string modelName, SnmpParams parameters)
        {

            return this.GetActualOptionalLanguageVersion(modelName, parameters,
                ConstSetKm.KM_STR_5341);
        }

        public string SnmpGetOptionalLanguageFourFirmware(string modelName, SnmpParams parameters)
        {

            return this.GetActualOptionalLanguageVersion(modelName, parameters,
                ConstSetKm.KM_STR_5342);
        }

        public string SnmpGetOptionalLanguageFiveFirmware(string modelName, SnmpParams parameters)
        {

            return this.GetActualOptionalLanguageVersion(modelName, parameters,
                ConstSetKm.KM_STR_5343);
        }

        private string GetActualOptionalLanguageVersion(string modelName, SnmpParams parameters, int propertyId)
        {
            int maxRetry = 3;
            int retryCount = 0;
            bool notDone = true;

            string optionalLanguageFirmware = null;

            while (notDone)
            {

                optionalLanguageFirmware = this.GetStringViaController(modelName, parameters,
                      propertyId);

                // The loop exits on the first non-empty result or after the fourth call
                // (retryCount 0 to 3). It sleeps one second after every call, including the
                // successful and the final one, so each language slot costs at least 1 s and at
                // most about 4 s plus the calls.
                if (!string.IsNullOrEmpty(optionalLanguageFirmware) || retryCount == maxRetry)
                {
                    notDone = false;
                }

                retryCount++;

                System.Threading.Thread.Sleep(1000);

            }

            return optionalLanguageFirmware;

        }


        /// <summary>
        /// This function is used to get optional language firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device optional language firmware</param>
        /// <returns>the non-empty optional language versions separated by ';'</returns>
        public string SnmpGetOptionalLanguagesFirmware(string modelName, SnmpParams parameters)
        {
            string optionalLangFirmware = "";

            // The five slots are read one after another, so an empty device can take about 20 s
            // here in sleeps alone.
            string optionalLanguageOneVersion = SnmpGetOptionalLanguageOneFirmware(modelName, parameters);
            string optionalLanguageTwoVersion = SnmpGetOptionalLanguageTwoFirmware(modelName, parameters);
            string optionalLanguageThreeVersion = SnmpGetOptionalLanguageThreeFirmware(modelName, parameters);
            string optionalLanguageFourVersion = SnmpGetOptionalLanguageFourFirmware(modelName, parameters);
            string optionalLanguageFiveVersion = SnmpGetOptionalLanguageFiveFirmware(modelName, parameters);


            optionalLangFirmware += string.IsNullOrEmpty(optionalLanguageOneVersion) ? "" : optionalLanguageOneVersion + ";";
            optionalLangFirmware += string.IsNullOrEmpty(optionalLanguageTwoVersion) ? "" : optionalLanguageTwoVersion + ";";
            optionalLangFirmware += string.IsNullOrEmpty(optionalLanguageThreeVersion) ? "" : optionalLanguageThreeVersion + ";";
            optionalLangFirmware += string.IsNullOrEmpty(optionalLanguageFourVersion) ? "" : optionalLanguageFourVersion + ";";
            optionalLangFirmware += string.IsNullOrEmpty(optionalLanguageFiveVersion) ? "" : optionalLanguageFiveVersion + ";";

            // Each non-empty version was appended with a trailing ';', so the last one is removed.
            // For example, "A;B;" becomes "A;B". If every slot is empty, the result is "".
            if (optionalLangFirmware.Length != 0)
            {
                //Strip the last ";"
                optionalLangFirmware = optionalLangFirmware.Substring(0, optionalLangFirmware.Length - 1);
            }

            return optionalLangFirmware;
        }

        /// <summary>
        /// Get the print status from values.
        /// </summary>
        /// <param name="errorStatus">error status value</param>
        /// <param name="hrStatus">Hr status value</param>
        /// <returns>printer status</returns>
        private static string GetPrinterStatus(int errorStatus, sbyte hrStatus)
        {
            string retVal;
            // Error bits are checked in a fixed priority order, not by bit value, so only the
            // first matching condition is reported. For example, errorStatus 20 (bits 4 and 16)
            // gives "Paper Jam", not "Add Toner". Reordering these branches changes which status
            // wins when several bits are set.
            if (errorStatus > 0)
            {
                if ((errorStatus & 4) > 0)
                {
                    retVal = PaperJamStatus;
                }
                else if ((errorStatus & 8) > 0)
                {
                    retVal = CoverOpenStatus;
                }
                else if ((errorStatus & 16) > 0)
                {
                    retVal = AddTonerStatus;
                }
                else if ((errorStatus & 64) > 0)
                {
                    retVal = AddPaperStatus;
                }
                else if ((errorStatus & 1) > 0)
                {
                    retVal = NeedsAttentionStatus;
                }
                else if ((errorStatus & 32) > 0)
                {
                    retVal = LowTonerStatus;
                }
                else if ((errorStatus & 128) > 0)
                {
                    retVal = LowPaperStatus;
                }
                else if ((errorStatus & 2) > 0)
                {
                    retVal = OfflineStatus;
                }
                else
                {
                    retVal = UnknownStatus;
                }
            }
            else
            {
                // This branch is reached when errorStatus is 0 or the -1 default, meaning no error
                // bitmap was read. hrStatus 4 maps to "Printing"; every other value, including the
                // -1 default, maps to "Ready".
                if (hrStatus == 4)
                {
                    retVal = PrintingStatus;
                }
                else
                {
                    retVal = ReadyStatus;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Gets the snmp adaptor
        /// </summary>
        private static ISnmpAdaptor SnmpAdaptor
        {
            get
            {
                // A new lookup through the factory is made on each access, and each SNMP method
                // fetches its own adaptor.
                return AdaptorFactory.Instance.GetSnmpAdaptor();
            }
        }

        private String GetStringViaController(string modelName, SnmpParams snmpParams, int propertyId)
        {
            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(snmpParams.ToHashtable())).GetProperty(propertyId) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                // Not-applicable is tested before isError so that it yields "" instead of null.
                // Callers can tell "not present" ("") from "failed" (null) by this.
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }
                // The value is logged at information level on every successful read.
                Log.LogInformation("DeviceCommunicator.getStringViaController(): {0} = '{1}'", propertyId, result.StringValue);
                return result.StringValue;
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator.getStringViaController(): Exception caught while getting {0} property.", propertyId);
                Log.LogError("DeviceCommunicator.getStringViaController(): Exception:", ex);
                return null;
            }
        }

        /// <summary>
        /// This function is used to get ProductLinePlatform firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for ProductLinePlatform firmware</param>
        /// <returns>if ProductLinePlatform firmware is empty, return null</returns>
        public string SnmpGetProductLinePlatformFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5344);
        }

        /// <summary>
        /// This function is used to get ExtensionServicePlatform firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for ExtensionServicePlatform firmware</param>
        /// <returns>if ExtensionServicePlatform firmware is empty, return null</returns>
        public string SnmpGetExtensionServicePlatformFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5345);
        }

        /// <summary>
        /// This function is used to get CommonBasicApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for CommonBasicApp firmware</param>
        /// <returns>if CommonBasicApp firmware is empty, return null</returns>

        public string SnmpGetCommonBasicAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5346);
        }

        /// <summary>
        /// This function is used to get SystemSettingApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for SystemSettingApp firmware</param>
        /// <returns>if SystemSettingApp firmware is empty, return null</returns>

        public string SnmpGetSystemSettingAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5347);
        }

        /// <summary>
        /// This function is used to get MaintenaceApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for MaintenaceApp firmware</param>
        /// <returns>if MaintenaceApp firmware is empty, return null</returns>

        public string SnmpGetMaintenaceAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5348);
        }

        /// <summary>
        /// This function is used to get CopyApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for CopyApp firmware</param>
        /// <returns>if CopyApp firmware is empty, return null</returns>

        public string SnmpGetCopyAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5349);
        }

        /// <summary>
        /// This function is used to get PrintApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for PrintApp firmware</param>
        /// <returns>if PrintApp firmware is empty, return null</returns>

        public string SnmpGetPrintAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5350);
        }

        /// <summary>
        /// This function is used to get SendApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for SendApp firmware</param>
        /// <returns>if SendApp firmware is empty, return null</returns>

        public string SnmpGetSendAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5351);
        }

        /// <summary>
        /// This function is used to get BoxApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for BoxApp firmware</param>
        /// <returns>if BoxApp firmware is empty, return null</returns>

        public string SnmpGetBoxAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5352);
        }

        /// <summary>
        /// This function is used to get FaxApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for FaxApp firmware</param>
        /// <returns>if FaxApp firmware is empty, return null</returns>

        public string SnmpGetFaxAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5353);
        }

        /// <summary>
        /// This function is used to get WebPageApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for WebPageApp firmware</param>
        /// <returns>if WebPageApp firmware is empty, return null</returns>

        public string SnmpGetWebPageAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5354);
        }

        /// <summary>
        /// This function is used to get AUTHApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for AUTHApp firmware</param>
        /// <returns>if AUTHApp firmware is empty, return null</returns>

        public string SnmpGetAUTHAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5355);
        }

        /// <summary>
        /// This function is used to get PanelControlSystemApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for PanelControlSystemApp firmware</param>
        /// <returns>if PanelControlSystemApp firmware is empty, return null</returns>

        public string SnmpGetPanelControlSystemApp(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5359);
        }

        /// <summary>
        /// This function is used to get ServiceCooperationApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for ServiceCooperationApp firmware</param>
        /// <returns>if ServiceCooperationApp firmware is empty, return null</returns>
        public string SnmpGetServiceCooperationAppFirmware(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5356);
        }

        /// <summary>
        /// This function is used to get PackageVersionInfo firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for PackageVersionInfo firmware</param>
        /// <returns>if PackageVersionInfo firmware is empty, return null</returns>
        public string SnmpGetPackageVersionInfo(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5358);
        }

        /// <summary>
        /// This function is used to get ExternalPrintApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for ExternalPrintApp firmware</param>
        /// <returns>if ExternalPrintApp firmware is empty, return null</returns>
        public string SnmpGetExternalPrintApp(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5361);
        }

        /// <summary>
        /// This function is used to get HomeApp firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for HomeApp firmware</param>
        /// <returns>if HomeApp firmware is empty, return null</returns>
        public string SnmpGetHomeApp(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_5362);
        }

        /// <summary>
        /// This function is used to get finisher 4000 sub firmware header file constant KM_STR_60190
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device  fin 4000 sub firmware</param>
        /// <returns>if fin 4000 sub firmware is empty, return null</returns>
        public string SnmpGetFinisher4000Sub(string modelName, SnmpParams parameters)
        {
            return GetStringViaController(modelName, parameters, ConstSetKm.KM_STR_60190);
        }

        /// <summary>
        /// This function is used to get MultisideTray firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device MultisideTray firmware</param>
        /// <returns>if MultisideTray firmware is empty, return null</returns>
        public string SnmpGetMultisideTray(string modelName, SnmpParams parameters)
        {
            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable())).GetProperty(ConstSetKm.KM_STR_5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }

                var versionTable = result.getValue() as Dictionary<int, string>;

                if (versionTable == null)
                {
                    return "";
                }

                // Only a non-empty key 39 counts; every other case gives "".
                if (versionTable.ContainsKey(39) && !string.IsNullOrEmpty(versionTable[39]))
                {
                    return versionTable[39];
                }

                return "";
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator:SnmpGetMultisideTray(): Exception caught:", ex);
                return null;
            }
        }

        /// <summary>
        /// This function is used to get Document finisher firmware from device
        /// </summary>
        /// <param name="parameters">snmp communication parameter for getting device document finisher firmware</param>
        /// <returns>if document finisher  firmware is empty, return empty string</returns>
        public string SnmpGetDocumentFinisherFirmware(string modelName, SnmpParams parameters)
        {
            try
            {
                RequestResult result = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable())).GetProperty(ConstSetKm.KM_STR_5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                if (RESULT_NOT_APPLICABLE.Equals(result.getError()))
                {
                    return "";
                }
                if (result.isError())
                {
                    return null;
                }

                var versionTable = result.getValue() as Dictionary<int, string>;

                if (versionTable == null)
                {
                    return "";
                }

                // Only a non-empty key 52 counts; every other case gives "".
                if (versionTable.ContainsKey(52) && !string.IsNullOrEmpty(versionTable[52]))
                {
                    return versionTable[52];
                }

                return "";
            }
            catch (Exception ex)
            {
                Log.LogError("DeviceCommunicator:SnmpGetDocumentFinisherFirmware(): Exception caught:", ex);
                return null;
            }
        }

    }//End of class DeviceCommunicator
}//End of namespace
