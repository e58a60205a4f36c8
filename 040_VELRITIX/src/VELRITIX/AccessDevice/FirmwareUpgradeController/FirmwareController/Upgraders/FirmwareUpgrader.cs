/*
 * Provides the shared base for device firmware upgraders. Two factory methods choose a concrete
 * subclass from the firmware type and, optionally, the device model. Each subclass implements
 * Upgrade using the protected helpers here: progress reporting through WriteLog, SNMP checks of
 * the write community and device status, per-component version reads, socket receiving and error
 * mapping. A run ends through Finish, which records the result per category part in
 * Firmware.Results and sets isFinished. Versions read before an upgrade are kept in
 * preUpgradeVersions so that VersionChanged can compare against them afterwards, which means
 * ObtainPreUpgradeVersions has to run before the device is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders {
	/// <summary>
	/// Each instance carries per-run state: Firmware is fixed at construction, isFinished is set by
	/// Finish, and preUpgradeVersions only grows because nothing here clears it, so a reused
	/// instance keeps readings from earlier runs.
	/// </summary>
	internal abstract class FirmwareUpgrader {
		/// <summary>
		/// The package being installed. Finish adds entries to its Results dictionary, and
		/// GetFirmwareVersion reads its Optional value to choose the language query.
		/// </summary>
		protected readonly Firmware Firmware;

		/// <summary>
		/// Set to true only by Finish; nothing in this class sets it back to false.
		/// </summary>
		protected bool isFinished;

		/// <summary>
		/// Fixed at construction; the single-argument constructor always leaves it false.
		/// </summary>
		protected readonly bool isForceIPv4;

		/// <summary>
		/// The logger is resolved from the IoC container on the first access through log, not when
		/// the upgrader is constructed.
		/// </summary>
		private readonly Lazy<ILogger<FirmwareUpgrader>> lazyLogger =
			IoC.Instance().GetLazy<ILogger<FirmwareUpgrader>>();

		protected const string NO_FIRMWARE_VERSION = "000_0000.000.000";
		protected const string IB_FIRMWARE_PREFIX = "IB";
		/// <summary>
		/// Maps a firmware type name to the version read before the upgrade, where a null value
		/// means the read returned nothing. It is filled by ObtainPreUpgradeVersions and read by
		/// VersionChanged.
		/// </summary>
		protected readonly Dictionary<string, string> preUpgradeVersions = new Dictionary<string, string>();

		public abstract UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo);

		/// <summary>
		/// Returns null when firmware or its Type is null; otherwise it always returns an upgrader.
		/// </summary>
		public static FirmwareUpgrader Create(Firmware firmware, bool forceIPv4) {
			if (firmware?.Type == null)
				return null;
			// Types are matched by exact, case-sensitive string equality against the Firmware type
			// constants, in this order.
			if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_IB2X)) {
				return new IB2XFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_ONECPU)) {
				return new OneCpuFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_PRN)) {
				return new WiseCorePrnFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_FAX)) {
				return new WiseCoreFaxFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE2)) {
				return new WiseCore2FirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3)) {
				return new WiseCore3FirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_AQUARIUS)) {
				return new AquariusFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2)) {
				return new WiseCore3Alphard2FirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA)) {
				return new WiseCore3SiriusLibraFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_KIZUNA)) {
				return new KizunaFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE4)) {
				return new WiseCore4FirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_ELATEC)) {
				return new ElatecCardReaderFirmwareUpgrader(firmware, forceIPv4);
			} else {
				return new WiseCore3FirmwareUpgrader(firmware, forceIPv4);
			}
		}

		/// <summary>
		/// Refines the choice using the device model. Unlike the other overload, firmware must be
		/// non-null here, because Type is read without a check.
		/// </summary>
		public static FirmwareUpgrader Create(Firmware firmware, string modelName, bool forceIPv4) {
			if (firmware.Type == Firmware.FIRMWARE_TYPE_ELATEC) {
				// This constructor leaves isForceIPv4 false whatever forceIPv4 is.
				return new ElatecCardReaderFirmwareUpgrader(firmware);
			}

			// Models that upgrade by SOAP get the Sirius Libra upgrader only for the Sirius Libra
			// type; every other type, including Elatec-free WiseCore2, gets the Alphard2 upgrader.
			if (ModelHandler.Instance.DoesModelSupportUpgradeBySoap(modelName)) {
				if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA)) {
					return new WiseCore3SiriusLibraFirmwareUpgrader(firmware, forceIPv4);
				} else {
					return new WiseCore3Alphard2FirmwareUpgrader(firmware, forceIPv4);
				}
			} else if ((!ModelHandler.Instance.DoesModelSupportUpgradeBySoap(modelName) && firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2))
				|| ModelHandler.Instance.IsDeviceSiriusLibra(modelName)) {
				return new WiseCore3SiriusLibraFirmwareUpgrader(firmware, forceIPv4);
			} else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3) && ModelHandler.Instance.IsDeviceWisecore4(modelName)) {
				return new WiseCore4FirmwareUpgrader(firmware, forceIPv4);
			} else {
				// All other cases use the type-only overload with IPv4 forcing off.
				return Create(firmware, false);
			}
		}

		/// <summary>
		/// Raised by WriteLog with the firmware, the target and an UpgradeProgress holding the
		/// message and percentage.
		/// </summary>
		public event FirmwareController.ProgressEventHandler ProgressReport;

		public ILogger<FirmwareUpgrader> log => lazyLogger.Value;

		protected FirmwareUpgrader(Firmware firmware) {
			this.Firmware = firmware;
			isForceIPv4 = false;
		}

		protected FirmwareUpgrader(Firmware firmware, bool forceIPv4) {
			this.Firmware = firmware;
			isForceIPv4 = forceIPv4;
		}

		/// <summary>
		/// These shorter overloads default raiseEvent to true and percentage to -1, which marks a
		/// message that carries no progress value.
		/// </summary>
		protected void WriteLog(UpgradeTarget target, string message, int percentage) {
			WriteLog(target, message, true, percentage);
		}

		protected void WriteLog(UpgradeTarget target, string message) {
			WriteLog(target, message, true, -1);
		}

		protected void WriteLog(UpgradeTarget target, string message, bool raiseEvent) {
			WriteLog(target, message, raiseEvent, -1);
		}

		protected void WriteLog(UpgradeTarget target, string message, bool raiseEvent, int percentage) {
			// Every message goes to the debug log, prefixed with the concrete upgrader type, the
			// model name and the address, whether or not an event is raised.
			log.LogDebug(GetType().Name + ": " + target.ModelName + "(" + target.Address + "): " + message);
			if (raiseEvent) {
				// The event is raised only when raiseEvent is true and a handler is attached.
				ProgressReport?.Invoke(this.Firmware, target, new UpgradeProgress(message, percentage));
			}
		}

		/// <summary>
		/// Records the outcome for every category part of the firmware, logs a summary, marks the
		/// run finished and returns the same result, so callers can write return Finish(...).
		/// </summary>
		protected UpgradeResult Finish(UpgradeTarget target, UpgradeResult result) {
			// For example, a Category of "System:Fax" gives the keys (address, "System", 0) and
			// (address, "Fax", 1). Empty parts are dropped before indexing, so "System::Fax" gives
			// the same keys.
			string[] parts = this.Firmware.Category.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; ++i) {
				FirmwareResultKey resultKey = new FirmwareResultKey(target.Address, parts[i], i);
				// A key that already exists is left alone, so the first result recorded for a
				// target and part wins.
				if (!this.Firmware.Results.ContainsKey(resultKey)) {
					this.Firmware.Results.Add(resultKey, result);
				}
			}
			string typeResult = GetType().Name + " " +
								(result.Result == OperationStatusInfo.OperationSucceeded ? "Succeeded" : "Failed");
			// raiseEvent is false, so the summary only reaches the debug log and no progress event
			// with 100 is raised.
			WriteLog(target, typeResult + " Reason: " + result.Message, false, 100);
			isFinished = true;
			return result;
		}

		/// <summary>
		/// Checks that the SNMP parameters allow writes by changing sysLocation to a marker string,
		/// reading it back and then writing the original value again. Returns false when the first
		/// read gives null, when the readback does not match, or when any call throws.
		/// </summary>
		protected static bool IsWriteCommnutyCorrect(SnmpParams snmpParams) {
			try {
				var accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
				string initialLocation = accessor.SnmpGetSysLocation(snmpParams);
				if (initialLocation == null)
					return false;
				// if access is read-only this won't raise exception
				accessor.SnmpSetSysLocation(snmpParams, "Testing write community...");
				string newLocation = accessor.SnmpGetSysLocation(snmpParams);
				// The original location is written back before the comparison, so a mismatched
				// readback still restores it.
				accessor.SnmpSetSysLocation(snmpParams, initialLocation);
				if (newLocation == null || !newLocation.Equals("Testing write community..."))
					return false;
			} catch (Exception) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only the exact, case-sensitive statuses "Ready", "Low Paper" and "Low Toner" count as
		/// upgradable. The status text read is returned through status.
		/// </summary>
		protected static bool IsStatusUpgradable(SnmpParams snmpParams, out string status) {
			try {
				status = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetStatus(snmpParams);
				// If the accessor returns null, Equals throws, and the catch reports status as
				// null and returns false, the same as a failed query.
				return (status.Equals("Ready")) || (status.Equals("Low Paper")) || (status.Equals("Low Toner"));
			} catch (Exception) {
				status = null;
				return false;
			}
		}

		/// <summary>
		/// Returns the first IPv4 unicast address of the first interface, in the order the system
		/// lists them, that is neither loopback nor tunnel and supports IPv4. An interface that
		/// supports IPv4 but has no IPv4 address is skipped.
		/// </summary>
		protected string GetFirstIPv4() {
			NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface networkInterface in interfaces) {
				if (!networkInterface.NetworkInterfaceType.Equals(NetworkInterfaceType.Loopback)
					&& !networkInterface.NetworkInterfaceType.Equals(NetworkInterfaceType.Tunnel)
					&& networkInterface.Supports(NetworkInterfaceComponent.IPv4)) {
					foreach (UnicastIPAddressInformation information in networkInterface.GetIPProperties().UnicastAddresses) {
						if (information.Address.AddressFamily == AddressFamily.InterNetwork) {
							return information.Address.ToString();
						}
					}
				}
			}
			// Used when no interface qualifies.
			return "localhost";
		}

		protected string GetFirmwareVersion(string firmwareType, string firmwareVersion, SnmpParams snmpParams, UpgradeTarget target) {
			return GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target, false);
		}

		/// <summary>
		/// Reads the installed version of one component over SNMP, choosing the accessor query by
		/// the exact firmwareType name. Most component queries also need the model name. For types
		/// found in the model handler's table maps with no query key, firmwareVersion switches to a
		/// presence check in the whole table. A type that matches no branch returns null.
		/// </summary>
		protected string GetFirmwareVersion(string firmwareType, string firmwareVersion, SnmpParams snmpParams, UpgradeTarget target, bool optional) {
			IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
			string result = null;
			if (firmwareType.Equals("System")) {
				result = accessor.SnmpGetSystemFirmware(snmpParams);
			} else if (firmwareType.Equals("Fax")) {
				result = accessor.SnmpGetFaxSystemFirmware(snmpParams);
			} else if (firmwareType.Equals("Engine")) {
				result = accessor.SnmpGetEngineSystemFirmware(snmpParams);
			} else if (firmwareType.Equals("Scanner")) {
				result = accessor.SnmpGetScannerSystemFirmware(snmpParams);
			} else if (firmwareType.Equals("Panel")) {
				result = accessor.SnmpGetPanelSystemFirmware(snmpParams);
			} else if (firmwareType.Equals("Motor")) {
				result = accessor.SnmpGetMotorFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("HighVolt")) {
				result = accessor.SnmpGetHighVoltFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Mailbox")) {
				result = accessor.SnmpGetMailbox3000Firmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Finisher 1000")) {
				result = accessor.SnmpGetFinisher1000Firmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Finisher 3000 Main")) {
				result = accessor.SnmpGetFinisher3000MainframeFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Sleep CPU")) {
				result = accessor.SnmpGetSleepFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Optional Language")) {
				// When the package has no Optional value, the panel's optional language is read;
				// otherwise the list of optional languages is read.
				if(string.IsNullOrEmpty(this.Firmware.Optional)) {
					result = accessor.SnmpGetPanelOptionalLanguageFirmware(target.ModelName, snmpParams);
				} else {
					result = accessor.SnmpGetOptionalLanguagesFirmware(target.ModelName, snmpParams);
				}
			} else if (firmwareType.Equals("Dictionary")) {
				result = accessor.SnmpGetPanelDictionaryFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Feeder 500")) {
				result = accessor.SnmpGetFeeder500Firmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Finisher 3000 Middle")) {
				result = accessor.SnmpGetFinisher3000MiddleFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Browser")) {
				result = accessor.SnmpGetPanelBrowserFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Document Processor")) {
				result = accessor.SnmpGetDocumentProcessorFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Feeder 500 ex")) {
				result = accessor.SnmpGetFeeder500ExFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Optional Cassette 2")) {
				result = accessor.SnmpGetOptionalCassette2Firmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Optional Cassette 3")) {
				result = accessor.SnmpGetOptionalCassette3Firmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Optional Cassette 4")) {
				result = accessor.SnmpGetOptionalCassette4Firmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Solution")) {
				result = accessor.SnmpGetSolutionFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Sub Panel")) {
				result = accessor.SnmpGetSubPanelFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("OCR")) {
				result = accessor.SnmpGetOCRFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("ECM")) {
				result = accessor.SnmpGetECMFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Inner Finisher 300")) {
				result = accessor.SnmpGetFinisher300InnerFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Common Paper Feeder")) {
				result = accessor.SnmpGetFeederCommonFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Finisher 1000/3000 Main")) {
				result = accessor.SnmpGetFinisher10003000MainFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("System")) {
				result = accessor.SnmpGetSystemFirmware(snmpParams);
			} else if (firmwareType.Equals("Product Line Platform")) {
				result = accessor.SnmpGetProductLinePlatformFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Extension Service Platform")) {
				result = accessor.SnmpGetExtensionServicePlatformFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Common Basic App")) {
				result = accessor.SnmpGetCommonBasicAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("System Setting App")) {
				result = accessor.SnmpGetSystemSettingAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Maintenance App")) {
				result = accessor.SnmpGetMaintenaceAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Copy App")) {
				result = accessor.SnmpGetCopyAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Print App")) {
				result = accessor.SnmpGetPrintAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Send App")) {
				result = accessor.SnmpGetSendAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Box App")) {
				result = accessor.SnmpGetBoxAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Fax App")) {
				result = accessor.SnmpGetFaxAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Web Page App")) {
				result = accessor.SnmpGetWebPageAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Auth App")) {
				result = accessor.SnmpGetAUTHAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Panel Control App")) {
				result = accessor.SnmpGetPanelControlSystemApp(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Service Cooperation App")) {
				result = accessor.SnmpGetServiceCooperationAppFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Package version information")) {
				result = accessor.SnmpGetPackageVersionInfo(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("External Print App")) {
				result = accessor.SnmpGetExternalPrintApp(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Home App")) {
				result = accessor.SnmpGetHomeApp(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Finisher Sub")) {
				result = accessor.SnmpGetFinisher4000Sub(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Feeder 3000")) {
				result = accessor.SnmpGetFeeder3000Firmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Feeder 3000 ex")) {
				result = accessor.SnmpGetFeeder3000ExFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Finisher 4000 Booklet")) {
				result = accessor.SnmpGetFinisher4000BookletFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Multiside tray")) {
				result = accessor.SnmpGetMultisideTray(target.ModelName, snmpParams);
			} else if (firmwareType.Equals("Document Finisher")) {
				result = accessor.SnmpGetDocumentFinisherFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.StartsWith("Color Table")) {
				result = (firmwareType.Equals("Color Table 2")) ?
					accessor.SnmpGetColorTable2Firmware(target.ModelName, snmpParams) :
					accessor.SnmpGetColorTableFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.StartsWith("Printer Color Table")) {
				result = (firmwareType.Equals("Printer Color Table 2")) ?
					accessor.SnmpGetColorTable2Firmware(target.ModelName, snmpParams) :
					accessor.SnmpGetColorTableFirmware(target.ModelName, snmpParams);
			} else if (firmwareType.StartsWith("Copy Color Table")) {
				result = (firmwareType.Equals("Copy Color Table 2")) ?
					accessor.SnmpGetColorTable2ForCopyFirmware(target.ModelName, snmpParams) :
					accessor.SnmpGetColorTable1ForCopyFirmware(target.ModelName, snmpParams);
			} else if (ModelHandler.Instance.KmFirmwareInfoTypes.ContainsKey(firmwareType)) {
				// A non-empty mapped key reads that single entry from the device's firmware table.
				if (!string.IsNullOrEmpty(ModelHandler.Instance.KmFirmwareInfoTypes[firmwareType])) {
					result = accessor.SnmpGetFirmwareFromTable(target.ModelName, snmpParams, ModelHandler.Instance.KmFirmwareInfoTypes[firmwareType]);
				} else {
					// With no mapped key, the whole table is read and searched for the version in
					// brackets. For example, "2.10" is looked for as "[2.10]". The result is null
					// when the table came back empty, an empty string when the version is absent,
					// and firmwareVersion itself when it is present. With no firmwareVersion
					// either, result stays null.
					if (!string.IsNullOrEmpty(firmwareVersion)) {
						string allFirmwares = accessor.SnmpGetFirmwareFromTable(target.ModelName, snmpParams, null);
						WriteLog(target, "allFirmwares is " + allFirmwares, false);
						if (string.IsNullOrEmpty(allFirmwares)) {
							return null;
						} else if (!allFirmwares.Contains("[" + firmwareVersion + "]")) {
							return string.Empty;
						} else {
							return firmwareVersion;
						}
					}
				}
			} else if (ModelHandler.Instance.KmFirmwareInfoDetailTypes.ContainsKey(firmwareType)) {
				// Same lookup as the previous branch, against the detail table and its map.
				if (!string.IsNullOrEmpty(ModelHandler.Instance.KmFirmwareInfoDetailTypes[firmwareType])) {
					result = accessor.SnmpGetFirmwareDetailsFromTable(target.ModelName, snmpParams, ModelHandler.Instance.KmFirmwareInfoDetailTypes[firmwareType]);
				} else {
					if (!string.IsNullOrEmpty(firmwareVersion)) {
						string allFirmwares = accessor.SnmpGetFirmwareDetailsFromTable(target.ModelName, snmpParams, null);
						WriteLog(target, "allFirmwares is " + allFirmwares, false);
						if (string.IsNullOrEmpty(allFirmwares)) {
							return null;
						} else if (!allFirmwares.Contains("[" + firmwareVersion + "]")) {
							return string.Empty;
						} else {
							return firmwareVersion;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Forwards with optional set to false.
		/// </summary>
		protected void ObtainPreUpgradeVersions(string[] firmwareTypes, UpgradeTarget target) {
			ObtainPreUpgradeVersions(firmwareTypes, target, false);
		}

		/// <summary>
		/// Reads the current version of each listed type into preUpgradeVersions before an upgrade.
		/// No version is passed, so table types without a mapped key store null.
		/// </summary>
		protected void ObtainPreUpgradeVersions(string[] firmwareTypes, UpgradeTarget target, bool optional) {
			bool langDict = true;
			string currentVersion;
			foreach (var firmwareType in firmwareTypes) {
				// Any name starting with "Optional Cassette" reads and stores all three cassettes,
				// 2, 3 and 4. The reads are repeated, overwriting the entries, for each such name
				// in the list.
				if (firmwareType.StartsWith("Optional Cassette")) {
					currentVersion = GetFirmwareVersion("Optional Cassette 2", null, target.SnmpParams, target, optional);
					preUpgradeVersions["Optional Cassette 2"] = currentVersion;
					currentVersion = GetFirmwareVersion("Optional Cassette 3", null, target.SnmpParams, target, optional);
					preUpgradeVersions["Optional Cassette 3"] = currentVersion;
					currentVersion = GetFirmwareVersion("Optional Cassette 4", null, target.SnmpParams, target, optional);
					preUpgradeVersions["Optional Cassette 4"] = currentVersion;
				} else if (firmwareType.StartsWith("Optional Language")) {
					// Only the first "Optional Language…" entry is read. It is always stored under
					// the plain key "Optional Language", even when the listed name is longer.
					if (langDict == true) {
						currentVersion = GetFirmwareVersion(firmwareType, null, target.SnmpParams, target, optional);
						preUpgradeVersions["Optional Language"] = currentVersion;
						langDict = false;
					}
				} else {
					currentVersion = GetFirmwareVersion(firmwareType, null, target.SnmpParams, target, optional);
					// All other types are stored under their own name, with a later duplicate
					// overwriting an earlier one.
					preUpgradeVersions[firmwareType] = currentVersion;
				}
			}
		}

		/// <summary>
		/// Returns true when the pre-upgrade version is found in the new one. With ';' in
		/// firmwareVersion, both strings are split on ';' and every old item must equal some new
		/// item: for example, "en;fr" against "de;en;fr" gives true, and against "en" gives false.
		/// Without ';', it is a plain substring test, so "en" against "en;fr" gives true. result
		/// must not be null.
		/// </summary>
		protected bool CheckOptionalLanguages(string firmwareVersion, string result) {
			bool findCheck = true;
			bool compare = true;
			if (firmwareVersion.Contains(";")) {
				string[] fwvArray = firmwareVersion.Split(';');
				string[] rArray = result.Split(';');
				foreach (string fwvItem in fwvArray) {
					foreach (string rItem in rArray) {
						if (fwvItem.Equals(rItem)) {
							compare = false;
							break;
						} else {
							compare = true;
						}
					}
					if (compare) {
						findCheck = false;
						break;
					}
				}
			} else if (result.Contains(firmwareVersion)) {
				findCheck = true;
			} else {
				if (compare) {
					findCheck = false;
				}
			}
			return findCheck;
		}

		/// <summary>
		/// Returns true for a type that was never read before the upgrade. For a read type, an
		/// empty or null new version counts as unchanged. Optional languages use the containment
		/// test in CheckOptionalLanguages, and all other types compare the two strings for
		/// inequality.
		/// </summary>
		protected bool VersionChanged(string firmwareType, string newVersion) {
			if (this.preUpgradeVersions.ContainsKey(firmwareType)) {
				if (string.IsNullOrEmpty(newVersion)) {
					return false;
				} else if (firmwareType.StartsWith("Optional Language") && this.preUpgradeVersions[firmwareType] != null) {
					return CheckOptionalLanguages(this.preUpgradeVersions[firmwareType], newVersion);
				}
				// A null pre-upgrade value compared with a non-empty new value counts as changed.
				return (this.preUpgradeVersions[firmwareType] != newVersion);
			}
			return true;
		}

		/// <summary>
		/// Blocks until exactly size bytes have been written into buffer starting at offset, or
		/// until timeout milliseconds have passed. A timeout throws ReceiveTimeoutException
		/// carrying the byte count received so far.
		/// </summary>
		protected static void Receive(Socket socket, byte[] buffer, int offset, int size, int timeout, out int received) {
			int startTickCount = Environment.TickCount;
			received = 0;
			do {
				// The deadline is checked before every receive attempt, including the first one.
				if (Environment.TickCount > startTickCount + timeout) {
					throw new ReceiveTimeoutException("Timeout.", received);
				}
				try {
					// Each call continues where the last one stopped. For example, with size 100,
					// a first read of 60 bytes makes the next call fill offset + 60 with at most
					// 40 bytes. A read of 0 adds nothing, so the loop keeps running until the
					// deadline.
					received += socket.Receive(buffer, offset + received, size - received, SocketFlags.None);
				} catch (SocketException ex) {
					if (ex.SocketErrorCode == SocketError.WouldBlock ||
						ex.SocketErrorCode == SocketError.IOPending ||
						ex.SocketErrorCode == SocketError.NoBufferSpaceAvailable) {
						// socket buffer is probably empty, wait and try again
						System.Threading.Thread.Sleep(30);
					} else {
						// any serious error occurred
						throw;
					}
				}
			} while (received < size);
		}

		/// <summary>
		/// Maps an exception to a result. A message of exactly "auth_fail" means an authorization
		/// error, a SocketException means a connection error, and anything else is an unknown
		/// error.
		/// </summary>
		protected static UpgradeResult CreateErrorResult(Exception ex) {
			if (ex.Message == "auth_fail") {
				return new UpgradeResult(OperationStatusInfo.AuthorizationError, "Authentication failed");
			} else {
				var e = ex as AggregateException;
				// For an AggregateException only its InnerException is checked, with no deeper
				// unwrapping.
				var socket = (e != null ? e.InnerException : ex) as SocketException;
				if (socket != null) {
					return new UpgradeResult(OperationStatusInfo.ConnectionError, "Connection error");
				} else {
					return new UpgradeResult(OperationStatusInfo.UnknownError, "Unknown error");
				}
			}
		}

		/// <summary>
		/// Thrown by Receive when the deadline passes. Received holds the number of bytes already
		/// in the buffer.
		/// </summary>
		protected class ReceiveTimeoutException : Exception {
			public ReceiveTimeoutException(string message, int received) : base(message) {
				this.Received = received;
			}

			public int Received { get; }
		}
	}
}
