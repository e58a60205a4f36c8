/*
 * Base class for device firmware upgraders. Two factory methods choose a concrete subclass from
 * the firmware type, and CreateForModel also uses the device model; each subclass implements
 * Upgrade using the shared helpers here. QueryAllFirmwares fills the fetchedValues cache over SNMP
 * through QueryFirmware, and NeedsUpdate then reads that cache, so the query must come first;
 * otherwise every key counts as needing an update. Log always writes to the debug logger and
 * raises the Progress event only for UI messages. Finish records one result per firmware category
 * for the target address and sets hasFinished.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using ModelHandling = VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;

namespace Buffers
{
    /// <summary>
    /// Instances come from Create or CreateForModel. Each holds one Firmware plus a per-instance
    /// cache of values read from the device.
    /// </summary>
    internal abstract class FirmwareUpgrader2
    {
        /// <summary>
        /// Implemented by each concrete upgrader for one target device.
        /// </summary>
        public abstract UpgradeResult Upgrade(UpgradeTarget upgradeTarget, ServerAgentInfo serverInfo);

        protected const string PlaceholderVersion = "000_0000.000.000";
        protected const string BoardCode = "IB";
        protected readonly Firmware firmware;
        /// <summary>
        /// Set to true only by Finish in this class and never reset here.
        /// </summary>
        protected bool hasFinished = false;
        /// <summary>
        /// Taken from isMeap in the two-argument constructor. The one-argument constructor forces
        /// it to false.
        /// </summary>
        protected readonly bool reportsProgress;

        /// <summary>
        /// Thrown by ReceiveExactly when the deadline passes. It carries the count of bytes already
        /// written into the buffer, so a caller can tell a partial read from one where no data
        /// arrived.
        /// </summary>
        protected class ReceiveTimeoutException : Exception
        {

            private readonly int _bytesReceived;

            public ReceiveTimeoutException(string message, int bytesReceived) : base(message)
            {
                _bytesReceived = bytesReceived;
            }

            public int BytesReceived => _bytesReceived;
        }

        /// <summary>
        /// Maps firmware.Type to an upgrader by string equality. A null firmware or a null Type
        /// returns null. Any type not listed falls back to Wisecore3Upgrader, and the AQUARIUS type
        /// maps to the FirmwareUpgrader class.
        /// </summary>
        public static FirmwareUpgrader2 Create(Firmware firmware, bool isMeap)
        {
            if (firmware?.Type == null)
            {
                return null;
            }
            if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_IB2X))
            {
                return new Ib2xUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_ONECPU))
            {
                return new OneCpuUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_PRN))
            {
                return new WisecorePrnUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_FAX))
            {
                return new WisecoreFaxUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE2))
            {
                return new Wisecore2Upgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3))
            {
                return new Wisecore3Upgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_AQUARIUS))
            {
                return new FirmwareUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2))
            {
                return new Wisecore3Alphard2Upgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA))
            {
                return new Wisecore3SiriusLibraUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_KIZUNA))
            {
                return new KizunaUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE4))
            {
                return new Wisecore4Upgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_ELATEC))
            {
                return new ElatecUpgrader(firmware, isMeap);
            }
            else
            {
                return new Wisecore3Upgrader(firmware, isMeap);
            }
        }

        /// <summary>
        /// Refines Create using model capabilities from the ModelHandler singleton. Firmware must
        /// be non-null here, because Type is read without a null check. Elatec firmware is handled
        /// first through the one-argument constructor, so it never reports progress whatever isMeap
        /// is.
        /// </summary>
        public static FirmwareUpgrader2 CreateForModel(Firmware firmware, string model, bool isMeap)
        {
            FirmwareUpgrader2 upgrader;
            if (firmware.Type == Firmware.FIRMWARE_TYPE_ELATEC)
            {
                upgrader = new ElatecUpgrader(firmware);
                return upgrader;
            }
            // Models that support SOAP upgrades get SiriusLibra firmware handled by its own
            // upgrader; every other firmware type goes to the Alphard2 upgrader.
            if (ModelHandling.ModelHandler.Instance.DoesModelSupportUpgradeBySoap(model))
            {
                if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA))
                {
                    upgrader = new Wisecore3SiriusLibraUpgrader(firmware, isMeap);
                }
                else
                {
                    upgrader = new Wisecore3Alphard2Upgrader(firmware, isMeap);
                }
            }
            else if ((!ModelHandling.ModelHandler.Instance.DoesModelSupportUpgradeBySoap(model) &&
                      firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2)) ||
                     ModelHandling.ModelHandler.Instance.IsDeviceSiriusLibra(model))
            {
                upgrader = new Wisecore3SiriusLibraUpgrader(firmware, isMeap);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3) &&
                     ModelHandling.ModelHandler.Instance.IsDeviceWisecore4(model))
            {
                upgrader = new Wisecore4Upgrader(firmware, isMeap);
            }
            else
            {
                // Falls back to type-only selection. isMeap is passed as false, so upgraders
                // created here have reportsProgress false.
                upgrader = Create(firmware, false);
            }

            return upgrader;
        }

        /// <summary>
        /// Private event; outside code subscribes and unsubscribes only through the two methods
        /// below. It is raised by Log when a message is meant for the UI.
        /// </summary>
        private event FirmwareController.ProgressEventHandler Progress;

        public void AddProgressHandler(FirmwareController.ProgressEventHandler handler)
        {
            Progress += handler;
        }

        public void RemoveProgressHandler(FirmwareController.ProgressEventHandler handler)
        {
            Progress -= handler;
        }

        public Microsoft.Extensions.Logging.ILogger<FirmwareUpgrader2> Logger => _lazyLogger.Value;

        /// <summary>
        /// Resolved from the IoC container on first access of Logger, not at construction.
        /// </summary>
        private readonly Lazy<Microsoft.Extensions.Logging.ILogger<FirmwareUpgrader2>> _lazyLogger = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<FirmwareUpgrader2>>();

        /// <summary>
        /// Maps a firmware check name to the version string read from the device. A value may be
        /// null when nothing was found, or "" from the optional-table search. Entries are
        /// overwritten on each query and never cleared here.
        /// </summary>
        protected readonly Dictionary<string, string> fetchedValues
            = new Dictionary<string, string>();

        protected FirmwareUpgrader2(Firmware firmware)
        {
            this.firmware = firmware;
            reportsProgress = false;
        }

        protected FirmwareUpgrader2(Firmware firmware, bool isMeap)
        {
            this.firmware = firmware;
            reportsProgress = isMeap;
        }

        /// <summary>
        /// Shows the message in the UI with the given percentage.
        /// </summary>
        protected void Log(UpgradeTarget upgradeTarget, string message, int percentage)
        {
            Log(upgradeTarget, message, true, percentage);
        }

        /// <summary>
        /// A percentage of -1 is passed when the caller has no progress figure.
        /// </summary>
        protected void Log(UpgradeTarget upgradeTarget, string message)
        {
            Log(upgradeTarget, message, true, -1);
        }

        protected void Log(UpgradeTarget upgradeTarget, string message, bool needUIDisplay)
        {
            Log(upgradeTarget, message, needUIDisplay, -1);
        }

        protected void Log(UpgradeTarget upgradeTarget, string message, bool needUIDisplay, int percentage)
        {
            Logger.LogDebug(GetType().Name + ": " + upgradeTarget.ModelName + "(" + upgradeTarget.Address + "): " + message);

            if (needUIDisplay)
            {
                Progress?.Invoke(firmware, upgradeTarget, new UpgradeProgress(message, percentage));
            }
        }

        /// <summary>
        /// Records the result under every category of the firmware, then logs the outcome. The log
        /// goes only to the debug logger because needUIDisplay is false, so the percentage of 100
        /// is never sent to Progress subscribers.
        /// </summary>
        protected UpgradeResult Finish(UpgradeTarget upgradeTarget, UpgradeResult result)
        {
            // Category is colon-separated with empty entries dropped. For example, "A::B" gives
            // ["A","B"], and those become keys (address,"A",0) and (address,"B",1). An empty
            // Category records nothing but still logs.
            var categories = firmware.Category.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

            for (var i = 0; i < categories.Length; i++)
            {
                var key = new FirmwareResultKey(upgradeTarget.Address, categories[i], i);
                // An existing key is kept, so the first result recorded for an address, category
                // and index wins over later calls.
                if (!firmware.Results.ContainsKey(key))
                {
                    firmware.Results.Add(key, result);
                }
            }

            // Any status other than Succeeded is reported as "Failed" in the log text.
            var log = GetType().Name + " " + (result.Result == OperationStatusInfo.Succeeded ? "Succeeded" : "Failed");
            Log(upgradeTarget, log + " Reason: " + result.Message, false, 100);

            hasFinished = true;
            return result;
        }

        /// <summary>
        /// Tests whether the SNMP parameters allow writes by changing sysLocation and reading it
        /// back. Any exception, a null original location, or a read-back that differs gives false.
        /// </summary>
        protected static bool VerifyWriteCommunity(SnmpParams snmpParams)
        {
            try
            {
                // Try GetSnmp
                var deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();

                // A null location here means the read failed, so writing is not attempted.
                var oriLocation = deviceAccessor.SnmpGetSysLocation(snmpParams);
                if (oriLocation == null) return false;

                // Try setSnmp
                deviceAccessor.SnmpSetSysLocation(snmpParams, "Testing write community...");

                var testLocation = deviceAccessor.SnmpGetSysLocation(snmpParams);
                // The original location is written back before the comparison, so a mismatch still
                // restores it.
                deviceAccessor.SnmpSetSysLocation(snmpParams, oriLocation); // Restore the old value.

                if (testLocation == null || !testLocation.Equals("Testing write community..."))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the three statuses listed count as ready. Any exception, including one from a null
        /// status reaching Equals, sets the out value to null and returns false.
        /// </summary>
        protected static bool IsPrinterReady(SnmpParams snmpParams, out string strSnmpRet)
        {
            try
            {
                // Try GetSnmp
                strSnmpRet = DeviceCommunicatorFactory.GetDeviceAccessor()
                                 .SnmpGetStatus(snmpParams);

                return (strSnmpRet.Equals("Ready") || strSnmpRet.Equals("Low Paper") || strSnmpRet.Equals("Low Toner"));

            }
            catch (Exception)
            {
                strSnmpRet = null;
                return false;
            }
        }

        /// <summary>
        /// Returns the first IPv4 unicast address of the first interface, in enumeration order,
        /// that is neither loopback nor tunnel and supports IPv4. If no address matches, it returns
        /// "localhost".
        /// </summary>
        protected string GetLocalIpAddress()
        {
            foreach (var netInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback
                    && netInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel
                    && netInterface.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4))
                {
                    foreach (System.Net.NetworkInformation.UnicastIPAddressInformation addr in netInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (addr.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            return addr.Address.ToString();
                        }
                    }
                }
            }

            return "localhost";
        }

        /// <summary>
        /// Convenience overload that passes isFeature1 as false.
        /// </summary>
        protected string QueryFirmware(string snmpType, string optional, SnmpParams snmpParams, UpgradeTarget upgradeTarget)
        {
            return QueryFirmware(snmpType, optional, snmpParams, upgradeTarget, false);
        }

        /// <summary>
        /// Dispatches on the exact check name to the matching device-accessor getter and returns
        /// its string. A name that matches no branch returns null. Exact names are tested before
        /// the StartsWith branches and the ModelHandler table lookups, so a name matched earlier
        /// never reaches the tables.
        /// </summary>
        protected string QueryFirmware(string snmpType, string optional, SnmpParams snmpParams, UpgradeTarget upgradeTarget, bool isFeature1)
        {
            var deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            string result = null;

            if (snmpType.Equals("System"))
                result = deviceAccessor.SnmpGetSystemFirmware(snmpParams);
            else if (snmpType.Equals("Fax"))
                result = deviceAccessor.SnmpGetFaxSystemFirmware(snmpParams);
            else if (snmpType.Equals("Engine"))
                result = deviceAccessor.SnmpGetEngineSystemFirmware(snmpParams);
            else if (snmpType.Equals("Scanner"))
                result = deviceAccessor.SnmpGetScannerSystemFirmware(snmpParams);
            else if (snmpType.Equals("Panel"))
                result = deviceAccessor.SnmpGetPanelSystemFirmware(snmpParams);
            else if (snmpType.Equals("Motor"))
                result = deviceAccessor.SnmpGetMotorFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("HighVolt"))
                result = deviceAccessor.SnmpGetHighVoltFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Mailbox"))
                result = deviceAccessor.SnmpGetMailbox3000Firmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Finisher 1000"))
                result = deviceAccessor.SnmpGetFinisher1000Firmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Finisher 3000 Main"))
                result = deviceAccessor.SnmpGetFinisher3000MainframeFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Sleep CPU"))
                result = deviceAccessor.SnmpGetSleepFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Optional Language"))
            {
                // The choice between the two language getters depends on firmware.Optional, not on
                // the optional parameter.
                if (string.IsNullOrEmpty(firmware.Optional))
                {
                    result = deviceAccessor.SnmpGetPanelOptionalLanguageFirmware(upgradeTarget.ModelName, snmpParams);
                }
                else
                {
                    result = deviceAccessor.SnmpGetOptionalLanguagesFirmware(upgradeTarget.ModelName, snmpParams);
                }
            }

            else if (snmpType.Equals("Dictionary"))
                result = deviceAccessor.SnmpGetPanelDictionaryFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Feeder 500"))
                result = deviceAccessor.SnmpGetFeeder500Firmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Finisher 3000 Middle"))
                result = deviceAccessor.SnmpGetFinisher3000MiddleFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Browser"))
                result = deviceAccessor.SnmpGetPanelBrowserFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Document Processor"))
                result = deviceAccessor.SnmpGetDocumentProcessorFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Feeder 500 ex"))
                result = deviceAccessor.SnmpGetFeeder500ExFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Optional Cassette 2"))
                result = deviceAccessor.SnmpGetOptionalCassette2Firmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Optional Cassette 3"))
                result = deviceAccessor.SnmpGetOptionalCassette3Firmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Optional Cassette 4"))
                result = deviceAccessor.SnmpGetOptionalCassette4Firmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Solution"))
                result = deviceAccessor.SnmpGetSolutionFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Sub Panel"))
                result = deviceAccessor.SnmpGetSubPanelFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("OCR"))
                result = deviceAccessor.SnmpGetOCRFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("ECM"))
                result = deviceAccessor.SnmpGetECMFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Inner Finisher 300"))
                result = deviceAccessor.SnmpGetFinisher300InnerFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Common Paper Feeder"))
                result = deviceAccessor.SnmpGetFeederCommonFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Finisher 1000/3000 Main"))
                result = deviceAccessor.SnmpGetFinisher10003000MainFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Product Line Platform"))
                result = deviceAccessor.SnmpGetProductLinePlatformFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Extension Service Platform"))
                result = deviceAccessor.SnmpGetExtensionServicePlatformFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Common Basic App"))
                result = deviceAccessor.SnmpGetCommonBasicAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("System Setting App"))
                result = deviceAccessor.SnmpGetSystemSettingAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Maintenance App"))
                result = deviceAccessor.SnmpGetMaintenaceAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Copy App"))
                result = deviceAccessor.SnmpGetCopyAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Print App"))
                result = deviceAccessor.SnmpGetPrintAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Send App"))
                result = deviceAccessor.SnmpGetSendAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Box App"))
                result = deviceAccessor.SnmpGetBoxAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Fax App"))
                result = deviceAccessor.SnmpGetFaxAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Web Page App"))
                result = deviceAccessor.SnmpGetWebPageAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Auth App"))
                result = deviceAccessor.SnmpGetAUTHAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Panel Control App"))
                result = deviceAccessor.SnmpGetPanelControlSystemApp(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Service Cooperation App"))
                result = deviceAccessor.SnmpGetServiceCooperationAppFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Package version information"))
                result = deviceAccessor.SnmpGetPackageVersionInfo(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("External Print App"))
                result = deviceAccessor.SnmpGetExternalPrintApp(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Home App"))
                result = deviceAccessor.SnmpGetHomeApp(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Finisher Sub"))
                result = deviceAccessor.SnmpGetFinisher4000Sub(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Feeder 3000"))
                result = deviceAccessor.SnmpGetFeeder3000Firmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Feeder 3000 ex"))
                result = deviceAccessor.SnmpGetFeeder3000ExFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Finisher 4000 Booklet"))
                result = deviceAccessor.SnmpGetFinisher4000BookletFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Multiside tray"))
                result = deviceAccessor.SnmpGetMultisideTray(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.Equals("Document Finisher"))
                result = deviceAccessor.SnmpGetDocumentFinisherFirmware(upgradeTarget.ModelName, snmpParams);
            else if (snmpType.StartsWith("Color Table"))
            {
                // "Color Table 2" reads table 2, and any other name starting with "Color Table"
                // reads table 1. "Printer Color Table ..." does not start with "Color Table", so
                // it falls through to the next branch.
                result = snmpType.Equals("Color Table 2") ? deviceAccessor.SnmpGetColorTable2Firmware(upgradeTarget.ModelName, snmpParams) : deviceAccessor.SnmpGetColorTableFirmware(upgradeTarget.ModelName, snmpParams);
            }

            else if (snmpType.StartsWith("Printer Color Table"))
            {
                result = snmpType.Equals("Printer Color Table 2") ? deviceAccessor.SnmpGetColorTable2Firmware(upgradeTarget.ModelName, snmpParams) : deviceAccessor.SnmpGetColorTableFirmware(upgradeTarget.ModelName, snmpParams);
            }

            else if (snmpType.StartsWith("Copy Color Table"))
            {
                // Copy color tables use separate getters: "Copy Color Table 2" reads table 2, and
                // every other "Copy Color Table" name reads table 1.
                result = snmpType.Equals("Copy Color Table 2") ? deviceAccessor.SnmpGetColorTable2ForCopyFirmware(upgradeTarget.ModelName, snmpParams) : deviceAccessor.SnmpGetColorTable1ForCopyFirmware(upgradeTarget.ModelName, snmpParams);
            }
            else if (ModelHandling.ModelHandler.Instance.KmFirmwareInfoTypes.ContainsKey(snmpType))
            {
                // A non-empty mapped value names the table entry to read directly.
                if (!string.IsNullOrEmpty(ModelHandling.ModelHandler.Instance.KmFirmwareInfoTypes[snmpType]))
                {
                    result = deviceAccessor.SnmpGetFirmwareFromTable(upgradeTarget.ModelName, snmpParams, ModelHandling.ModelHandler
                        .Instance.KmFirmwareInfoTypes[snmpType]);
                }
                else if (!string.IsNullOrEmpty(optional))
                {
                    string allFirmwares = deviceAccessor.SnmpGetFirmwareFromTable(upgradeTarget.ModelName, snmpParams, null);
                    Log(upgradeTarget, "allFirmwares is " + allFirmwares, false);
                    if (string.IsNullOrEmpty(allFirmwares))
                    {
                        return null;
                    }
                    else if (!allFirmwares.Contains("[" + optional + "]"))
                    {
                        return "";
                    }
                    else
                    {
                        return optional;
                    }
                }
            }
            else if (ModelHandling.ModelHandler.Instance.KmFirmwareInfoDetailTypes.ContainsKey(snmpType))
            {
                // Same logic as the branch above, applied to the detail table and its own name
                // mapping.
                if (!string.IsNullOrEmpty(ModelHandling.ModelHandler.Instance.KmFirmwareInfoDetailTypes[snmpType]))
                {
                    result = deviceAccessor.SnmpGetFirmwareDetailsFromTable(upgradeTarget.ModelName, snmpParams, ModelHandling.ModelHandler.Instance.KmFirmwareInfoDetailTypes[snmpType]);
                }
                else if (!string.IsNullOrEmpty(optional))
                {
                    string allFirmwares = deviceAccessor.SnmpGetFirmwareDetailsFromTable(upgradeTarget.ModelName, snmpParams, null);
                    Log(upgradeTarget, "allFirmwares is " + allFirmwares, false);
                    if (string.IsNullOrEmpty(allFirmwares))
                    {
                        return null;
                    }
                    else if (!allFirmwares.Contains("[" + optional + "]"))
                    {
                        return "";
                    }
                    else
                    {
                        return optional;
                    }
                }

            }


            return result;
        }

        /// <summary>
        /// Convenience overload that passes isFeature1 as false.
        /// </summary>
        protected void QueryAllFirmwares(string[] firmwareChecklist, UpgradeTarget upgradeTarget)
        {
            QueryAllFirmwares(firmwareChecklist, upgradeTarget, false);
        }

        /// <summary>
        /// Fills fetchedValues for each checklist name. It always passes a null optional, so the
        /// table-search branch of QueryFirmware is never taken from here.
        /// </summary>
        protected void QueryAllFirmwares(string[] firmwareChecklist, UpgradeTarget upgradeTarget, bool isFeature1)
        {
            // Tracks whether the optional language value has already been fetched during this
            // call.
            bool opt = true;
            foreach (string check in firmwareChecklist)
            {
                // Any name starting with "Optional Cassette" queries all three cassettes. If
                // several such names appear, the three queries repeat each time.
                if (check.StartsWith("Optional Cassette"))
                {
                    fetchedValues["Optional Cassette 2"] = QueryFirmware(
                        "Optional Cassette 2", null, upgradeTarget.SnmpParams, upgradeTarget, isFeature1);
                    fetchedValues["Optional Cassette 3"] = QueryFirmware(
                        "Optional Cassette 3", null, upgradeTarget.SnmpParams, upgradeTarget, isFeature1);
                    fetchedValues["Optional Cassette 4"] = QueryFirmware(
                        "Optional Cassette 4", null, upgradeTarget.SnmpParams, upgradeTarget, isFeature1);
                }
                else if (check.StartsWith("Optional Language"))
                {
                    // Skip doing SNMP get multiple times if there are multiple Optional Language.
                    if (opt)
                    {
                        // Stored under the fixed key "Optional Language" whatever the exact check
                        // name was, so NeedsUpdate finds it only under that key.
                        fetchedValues["Optional Language"] = QueryFirmware(
                            check, null, upgradeTarget.SnmpParams, upgradeTarget, isFeature1);
                        opt = false;
                    }
                }
                else
                {
                    fetchedValues[check] = QueryFirmware(check, null, upgradeTarget.SnmpParams, upgradeTarget, isFeature1);
                }
            }
        }

        /// <summary>
        /// When target contains ';', both strings are split on ';', and the result is true only if
        /// every item of target equals some item of current. For example, target "a;b" with current
        /// "b;a;c" gives true, while current "a" gives false. Without ';' in target, the result is
        /// true.
        /// </summary>
        protected bool MatchesCategory(string target, string current)
        {
            bool possible = true;
            bool compareResult = true;
            if (target.Contains(";") == true)
            {
                string[] targetFirm = target.Split(';');
                string[] currentFirm = current.Split(';');

                // compareResult ends true for an item only when the inner loop found no equal
                // entry, and that clears possible.
                foreach (string tFirm in targetFirm)
                {
                    foreach (string cFirm in currentFirm)
                    {
                        if (tFirm.Equals(cFirm) == true)
                        {
                            compareResult = false;
                            break;
                        }
                        compareResult = true;
                    }
                    if (compareResult == true)
                    {
                        possible = false;
                        break;
                    }
                }
            }
            else
            {
                if (current.Contains(target))
                {
                    possible = true;
                }
                else if (compareResult == false)
                {
                    possible = false;
                }
            }

            return possible;
        }

        /// <summary>
        /// A key missing from the cache always needs an update. A null or empty target never does.
        /// Otherwise, any difference from the cached string means an update is needed.
        /// </summary>
        protected bool NeedsUpdate(string key, string target)
        {
            if (fetchedValues.ContainsKey(key))
            {
                if (string.IsNullOrEmpty(target))
                {
                    return false;
                }
                else if (key.StartsWith("Optional Language"))
                {
                    // The cached value is passed as MatchesCategory's first argument. So when it
                    // contains ';', this returns true only if each of its items appears in target.
                    return MatchesCategory(fetchedValues[key], target);
                }
                return fetchedValues[key] != target;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Reads until size bytes have been stored starting at offset, or throws
        /// ReceiveTimeoutException once more than timeout milliseconds have passed. For example,
        /// with size 10, reads of 4 and then 6 bytes end the loop with receivedSize 10.
        /// </summary>
        protected static void ReceiveExactly(Socket socket, byte[] buf, int offset, int size, int timeout, out int receivedSize)
        {
            var start = Environment.TickCount;
            receivedSize = 0;

            do
            {
                // The unchecked subtraction keeps the elapsed time correct when
                // Environment.TickCount wraps past int.MaxValue. The deadline is checked only
                // before each Receive, so a single blocking Receive can run past it.
                if (unchecked(Environment.TickCount - start) > timeout)
                    throw new ReceiveTimeoutException("Timeout.", receivedSize);

                try
                {
                    // Each call asks only for the bytes still missing and writes them after those
                    // already received. A return of 0 adds nothing, so the loop continues until
                    // the deadline.
                    receivedSize += socket.Receive(buf, offset + receivedSize, size - receivedSize, SocketFlags.None);
                }
                catch (SocketException se)
                {
                    // These three error codes are treated as temporary: the loop waits 30 ms and
                    // retries, and the deadline still applies. Any other socket error propagates
                    // to the caller.
                    if (se.SocketErrorCode == SocketError.WouldBlock || se.SocketErrorCode == SocketError.IOPending ||
                        se.SocketErrorCode == SocketError.NoBufferSpaceAvailable)
                    {
                        // socket buffer is probably empty, wait and try again
                        Thread.Sleep(30);
                    }
                    else
                        throw;  // any serious error occurred
                }
            } while (receivedSize < size);
        }

        /// <summary>
        /// Classifies a failure. The exact message "auth_fail" means authentication failed. A
        /// SocketException, either directly or as the first inner exception of an
        /// AggregateException, means a connection error. Anything else is reported as unexpected.
        /// </summary>
        protected static UpgradeResult ToUpgradeResult(Exception exception)
        {
            if (exception.Message == "auth_fail")
            {
                return new UpgradeResult(OperationStatusInfo.AuthenticationFailed, "Authentication failed");
            }
            else if ((((exception as AggregateException)?.InnerException) ?? exception) is SocketException)
            {
                return new UpgradeResult(OperationStatusInfo.ConnectionError, "Connection error");
            }
            else
            {
                return new UpgradeResult(OperationStatusInfo.Unexpected, "Unknown error");
            }
        }
    }
}
