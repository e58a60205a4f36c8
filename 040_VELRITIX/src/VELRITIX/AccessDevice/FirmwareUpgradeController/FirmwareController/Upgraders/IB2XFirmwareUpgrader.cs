/*
 * Upgrades an IB-2 network interface. It checks device status over SNMP and writes the firmware
 * file over FTP into the device's flash/ directory. It then polls the NIC version over SNMP until
 * it can be compared with the package version or the attempts run out. Every exit goes through
 * Finish.
 */
using System;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;


namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders {
	internal class IB2XFirmwareUpgrader : FirmwareUpgrader {
		public IB2XFirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4) {
		}

		public IB2XFirmwareUpgrader(Firmware firmware) : base(firmware, false) {
		}

		/// <summary>
		/// Progress is reported at 10, 20, 40 and 80 percent. A failed status query, where status
		/// is null, does not stop the run; only a readable status outside the accepted set does.
		/// </summary>
		public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo) {
			UpgradeResult result = new UpgradeResult();

			if (target == null) {
				throw new ArgumentNullException(nameof(target));
			}

			WriteLog(target, "Firmware upgrade started.");

			bool uploaded = false;
			try {
				WriteLog(target, "Authenticated", 10);

				string status;
				if (!IsStatusUpgradable(target.SnmpParams, out status) && status != null) {
					return Finish(target, new UpgradeResult(OperationStatusInfo.DeviceError, "Device status error (" + status + ")"));
				}
				WriteLog(target, "Device is ready", 20);

				WriteLog(target, "Waiting while firmware is written", 40);
				IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
				// This changes the timeout on the caller's target object, so it persists after
				// this call.
				target.FtpParams.Timeout = 30000;

				WriteLog(target, "Transfering firmware file...", false);
				int ftpStatus = accessor.FtpPutFile(target.FtpParams, Firmware.RawData,
					"flash/" + this.Firmware.FirmwareFileInfoName);

				// FtpPutFile returns 0 for success and 2 for an authentication failure; any other
				// code is treated as an unknown error.
				if (ftpStatus != 0) {
					switch (ftpStatus) {
						case 2:
							return Finish(target, new UpgradeResult(OperationStatusInfo.AuthorizationError,
								"Authentication failed"));
						default:
							return Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "Unknown Error"));
					}
				}

				// Set only after a successful transfer. On an exception the upgrade is
				// finished with an error result.
				uploaded = true;
			} catch (Exception ex) {
				WriteLog(target, "Caught exception: Reason: " + ex.Message, false);
				return Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "Unknown Error"));
			}

			WriteLog(target, "FTP transfer of the firmware file completed. Waiting while device is upgrading...", false);
			// The device gets 15 seconds before the first poll.
			try {
				System.Threading.Thread.Sleep(15000);
			} catch (Exception ex) {
				WriteLog(target, "Caught exception: Reason: " + ex.Message, false);
			}

			WriteLog(target, "Verifying results", 80);
			int attemptNumber = 0;
			// Each poll waits 5 seconds. The 61st poll that returns null ends with a timeout,
			// which is roughly 320 seconds after the transfer.
			while (uploaded) {
				try {
					System.Threading.Thread.Sleep(5000);
				} catch (Exception ex) {
					WriteLog(target, "Caught exception: Reason: " + ex.Message);
				}

				string newVersion = null;
				try {
					WriteLog(target, "Getting new NIC version (Attempt N" + (attemptNumber + 1).ToString() + ")...", false);
					newVersion = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetNICVersion(target.SnmpParams);
					WriteLog(target, "New NIC version is: " + (newVersion ?? "<null>"), false);
				} catch (Exception ex) {
					WriteLog(target, "Caught exception: Reason: " + ex.Message, false);
				}
				if (newVersion != null) {
					// The text from "IB-2" onwards is cut after "Ver ". For example, "Printer
					// IB-20 Ver 2.5.0" gives "2.5.0", which is then compared case-insensitively
					// with the package version.
					string ver = newVersion.Substring(newVersion.IndexOf("IB-2"));
					ver = ver.Substring(ver.IndexOf("Ver ") + 4, ver.Length - (ver.IndexOf("Ver ") + 4));
					if (ver.ToUpper().Equals(this.Firmware.Version.ToUpper())) {
						return Finish(target, new UpgradeResult(OperationStatusInfo.OperationSucceeded, string.Empty));
					} else {
						return Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "Unknown Error"));
					}
				} else {
					if (++attemptNumber > 60) {
						return Finish(target, new UpgradeResult(OperationStatusInfo.TimeOut, "No Response"));
					}
				}
			}
			return Finish(target, result);
		}
	}
}
