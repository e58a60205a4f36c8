/*
 * Runs a firmware upgrade on one networked printer and then checks which versions the device
 * reports. Upgrade sends a single TCP command that makes the device download the firmware from the
 * given server. It then watches SNMP sysUpTime until the device reboots or a time limit passes.
 * For most models it then reconnects over TCP and reads XML status until a success code arrives, a
 * second reboot is seen, or a retry limit is reached. Last, CheckFirmwareVersion (and
 * CheckOptionalCassettes for cassettes) queries each category and stores one result per category
 * in firmware.Results. The model checks choose longer waits for the slower families.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using System.Threading;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OperationStatus = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace Buffers
{
	/// <summary>
	/// Upgrader for one device family; the inherited firmware, hasFinished, Log, Finish and
	/// QueryFirmware are used throughout.
	/// </summary>
	class WiseCore3FirmwareUpgrader : FirmwareUpgrader2
	{
		public WiseCore3FirmwareUpgrader(Firmware upgradeTask, bool bPrimaryFirmwireMatters) 
			: base(upgradeTask, bPrimaryFirmwireMatters)
		{
		}

		/// <summary>
		/// Returns the combined upgrade result for one target; every exit goes through base.Finish,
		/// and a device that gives no usable answer ends as E_INTERNAL "No Response".
		/// </summary>
		public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo tcpServerParams)
		{
			base.Log(target, "Firmware upgrade started.");

			// Category and Version are parallel colon-separated lists; empty entries are dropped,
			// so "A::B" gives two items.
			string[] lFirmwareTypes = firmware.Category.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			string[] lFirmwareVersions = firmware.Version.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			bool bOptional = !System.String.IsNullOrEmpty(firmware.Optional);
			// Only pairs present in both lists are used, e.g. "Main:Engine" with "1.0:2.0:3.0"
			// gives length 2 and the third version is ignored here and in verification.
			int length = Math.Min(lFirmwareTypes.Length, lFirmwareVersions.Length);
			for (int i = 0; i < length; i++)
			{
				base.Log(target, lFirmwareTypes[i] + " : " + lFirmwareVersions[i], false);
			}
			// Reads the current versions of all listed categories before anything is sent to the
			// device.
			QueryAllFirmwares(lFirmwareTypes, target, bOptional);

			string strErrMsg = string.Empty;
			IDeviceCommunicator deviceComm = DeviceCommunicatorFactory.GetDeviceAccessor();
			bool writeSucceeded;
			try
			{
				base.Log(target, "Authenticated", 10);
				Thread.Sleep(800);
				string status;
				// Fails only when the device is not ready and a status text came back; a not-ready
				// answer with null status lets the upgrade continue.
				if (!IsPrinterReady(target.SnmpParams, out status) && status != null)
				{
					return base.Finish(target, new UpgradeResult(OperationStatusInfo.E_DEVICE_STATUS_FAILURE, string.Format("Device status error ({0})", status)));
				}
				base.Log(target, "Device is ready", 20);
				Thread.Sleep(800);

				string firmwareUpgradeCmd;
				try
				{
					var firmwareName = firmware.FirmwareFileInfoName;
					// The command names the server URL, file path and firmware file name, so the
					// device fetches the image itself rather than receiving it over this
					// connection.
					firmwareUpgradeCmd = $"!R! KCFG \"UPDT\", \"network\",\"mix\",\"{tcpServerParams.ServerUrl}\",\"{tcpServerParams.FilePath}\",\"{firmwareName}\";EXIT;";
				}
				catch (VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer.HttpServerException exc)
				{
					base.Log(target, "Upgrade failed. Reason: " + exc.Message);
					// A failure while reading the server parameters or file name is logged with
					// its real message but reported to the caller only as "Unknown error".
					return base.Finish(target, new UpgradeResult(OperationStatusInfo.E_INTERNAL, "Unknown error"));
				}
				TcpParams tcpParams = target.TcpParams;
				// A longer timeout (12 s, as the 10 s value below is in milliseconds) for the
				// single command write.
				tcpParams.Timeout = 12000;
				base.Log(target, "Sending command to device. Command: " + firmwareUpgradeCmd, false);

				var writeResult = deviceComm.TcpWriteData(tcpParams, firmwareUpgradeCmd);
				// Success means only that the command was written with ErrorStatus 0; whether the
				// device accepted it is judged later from reboot, XML status and version checks.
				writeSucceeded = writeResult.ErrorStatus == 0;

				base.Log(target, "Initiating upgrade", 30);
				Thread.Sleep(800);
				Log(target, "Waiting while firmware is written", 40);

			}
			catch (Exception ex)
			{
				Log(target, "Upgrade failed. Reason: " + ex.Message);
				// Any other exception in the send phase is turned into a result by the base class
				// and ends the upgrade.
				var resultForExc = ToUpgradeResult(ex);
				return base.Finish(target, resultForExc);
			}
			if (!writeSucceeded)
			{
				if (strErrMsg.Length == 0)
				{
					strErrMsg = "Unknown Error";
				}
				return base.Finish(target, new UpgradeResult(OperationStatusInfo.E_INTERNAL, strErrMsg));
			}

			// A copy of the SNMP settings with a 2 s timeout and one retry keeps each reboot poll
			// short, so the iteration counts below roughly track elapsed time.
			SnmpParams snmpParams = new SnmpParams(target.SnmpParams.ToHashtable())
			{
				Timeout = 2000,
				Retry = 1
			};

			//Wait for death
			long prevTime = -1;
			// Set only when a drop in sysUpTime is seen; the TCP phase uses it to decide whether a
			// later SNMP answer means the device came back.
			bool wasDeviceRebooted = false;
			// Each pass reads sysUpTime once and sleeps 500 ms; the loop exits on a reboot, on
			// SNMP silence, or on the iteration limit.
			for (int count = 0; ; count++)
			{
				Log(target, $"Waiting device reboot...{count} iteration", false);
				string sysUpTime = null;
				SnmpData data = deviceComm.SnmpGetSysUpTimeSnmpData(snmpParams);

				if (data.OpStatus == OperationStatus.Success)
				{
					sysUpTime = data.ToValue(0).ToString();
				}

				if (sysUpTime == null)
				{
					// For Cassiopea, DolphinNet and 5thPlus models an SNMP exception is read as
					// "still rebooting" and waiting continues; for every other model, and for any
					// non-exception failure, no answer ends the wait at once.
					if (data.OpStatus != OperationStatus.Exception || (data.OpStatus == OperationStatus.Exception) && (!IsCassiopeaModel(target) && !IsDolphinNetModel(target) && !Is5thPlusModel(target)))
					{
						Log(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
						break;
					}
				}
				else
				{
					long time;
					if (long.TryParse(sysUpTime, out time))
					{
						// sysUpTime only grows while the device runs, so a value below the
						// previous reading means it restarted, e.g. 5000 after 90000.
						if (time < prevTime)
						{
							Log(target, $"Waiting device reboot...Device's sysUpTime is {time} < {prevTime}. Device rebooted. Breaking...", false);
							wasDeviceRebooted = true;
							prevTime = time;
							break;
						}
						else
						{
							prevTime = time;
						}
					}
				}

				if (IsCassiopeaModel(target) || IsDolphinNetModel(target) || Is5thPlusModel(target))
				{
					// 3601 passes of 500 ms sleep is about 30 minutes, not counting SNMP time.
					if (count > 3600) //30 min
					{
						Log(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
						break;
					}
				}
				else
				{ //3 min
					// 361 passes of 500 ms is about 3 minutes for other models.
					if (count > 360)
					{
						Log(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
						break;
					}
				}

				if (data.OpStatus == OperationStatus.Exception)
				{
					Log(target, "Waiting device reboot...Connection problem. Device do not respond via SNMP. Waiting...", false);
				}
				Log(target, $"Waiting device reboot...Device responded {sysUpTime}. Waiting...", false);
				Thread.Sleep(500);
			}

			// When true, the later pause before version checks is 5 s instead of 40 s.
			bool faster = false;
			// Only models outside the three slow families read XML status over TCP; those families
			// skip straight to verification with the short pause.
			if (!IsCassiopeaModel(target) && !IsDolphinNetModel(target) && !Is5thPlusModel(target))
			{
				int index = 0;
				bool finalcheck = false;
				strErrMsg = "";
				TcpParams tcpParams2 = target.TcpParams;
				tcpParams2.Timeout = 10000; // 10 seconds for TCP response waiting

				IPAddress address;
				// An address that does not parse turns writeSucceeded off, so both TCP loops are
				// skipped and the result becomes "No Response".
				if (!IPAddress.TryParse(tcpParams2.Address, out address))
				{
					writeSucceeded = false;
				}
				Socket socket = null;
				if (address != null)
				{
					socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

					//Set timeout, so thread do not hang
					socket.SendTimeout = tcpParams2.Timeout;
					socket.ReceiveTimeout = tcpParams2.Timeout;
				}

				int tryCount = 0;
				// Each connect try sleeps 1 s first; after 121 failed connects writeSucceeded is
				// cleared, which also skips the read loop.
				while (writeSucceeded)
				{
					try
					{
						if (hasFinished) //write true to hasFinished if action must be stopped immediately
						{
							break;
						}

						Log(target, $"Establishing connection [Sleeping]({tryCount + 1})...", false);
						Thread.Sleep(1000);
						Log(target, $"Establishing connection [Connecting]({tryCount + 1})...", false);
						socket.Connect(address, tcpParams2.Port);
						Log(target, $"Connected...", false);
					}
					catch (Exception) // should be some exception in case of connect failed
					{
						Log(target, $"Establishing connection [Exception]({tryCount + 1})...", false);
						if (++tryCount > 120)
						{
							writeSucceeded = false;
						}
						continue;
					}
					// Reached only after a successful Connect or when hasFinished stopped the
					// attempt.
					break;
				}

				// Size of one read; ReceiveExactly either fills it or throws a timeout that
				// reports how many bytes had arrived.
				byte[] readBuffer = new byte[65535];

				// After a reboot, sysUpTime is read again so the next drop test compares against
				// the restarted device's uptime, not the value from before the reboot.
				if (wasDeviceRebooted)
				{
					string prevSysUpTime = deviceComm.SnmpGetSysUpTime(snmpParams);
					if (prevSysUpTime != null)
					{
						long time;
						if (long.TryParse(prevSysUpTime, out time))
						{
							prevTime = time;
						}
					}
				}

				// Each pass reads one buffer of XML, scans it for a success code, then checks SNMP
				// to decide whether to keep waiting.
				while (writeSucceeded)
				{
					try
					{
						if (hasFinished)
						{
							break;
						}

						DateTime startDateTime = DateTime.Now;
						Log(target, $"XML Check Result (Attempt No {index + 1}): Waiting for TCP response from device...", false);

						int receiveBytes;
						try
						{
							Log(target, $"Waiting for data ({index + 1})...", false);
							ReceiveExactly(socket, readBuffer, 0, readBuffer.Length, tcpParams2.Timeout, out receiveBytes);
							Log(target, $"Buffer filled ({index + 1})...", false);
						}
						catch (ReceiveTimeoutException toE) // timeout
						{
							receiveBytes = toE.BytesReceived();
							Log(target, $"Waiting for data [timeout]({index + 1})... received = {receiveBytes}", false);
						}

						// Only the received bytes are decoded, so a timed-out partial read still
						// gets parsed.
						var bufStr = System.Text.Encoding.ASCII.GetString(readBuffer, 0, receiveBytes);
						Log(target, "Response recieved: " + bufStr, false);

						if (!String.IsNullOrEmpty(bufStr))
						{
							Log(target, bufStr, false);
							int endIndex = 0, lastIndex = bufStr.Length;
							// Scans every CODE element in the buffer; after each one the text is
							// cut just past the '<' of its closing tag, so the next search finds
							// the following element. A missing closing tag gives -1 and ends the
							// scan.
							while (endIndex < lastIndex && endIndex != -1) // parsing the XML
							{
								int beginIndex = bufStr.IndexOf("<CODE>");
								endIndex = bufStr.IndexOf("</CODE>");
								if (beginIndex >= 0 && endIndex >= 0)
								{
									// 6 is the length of "<CODE>"; in "<CODE>2000</CODE>"
									// beginIndex is 0, endIndex 10, and the inner text is the 4
									// characters from position 6.
									if (bufStr.Substring(beginIndex + 6, endIndex - (beginIndex + 6)).Equals("2000"))
									{
										finalcheck = true;
										break;
									}
								}
								bufStr = bufStr.Substring(endIndex + 1, lastIndex - (endIndex + 1));
								lastIndex = bufStr.Length;
							}
						}
						else // Timeout! No TCP response from device. Waiting...
						{
							DateTime finishDateTime = DateTime.Now;
							double diffMilliseconds = (finishDateTime - startDateTime).TotalMilliseconds;
							// Pads an early empty read up to the full timeout, e.g. an empty
							// result after 3000 ms sleeps 7000 ms, so each pass takes at least the
							// 10 s timeout.
							if (diffMilliseconds < tcpParams2.Timeout)
							{
								try
								{
									Thread.Sleep(Convert.ToInt32(tcpParams2.Timeout - diffMilliseconds));
								}
								catch (Exception exc)
								{
									Log(target, "Caught exception: Reason: " + exc.Message);
									return base.Finish(target, new UpgradeResult(OperationStatusInfo.E_INTERNAL, exc.Message));
								}
							}
						}
					}
					catch (Exception exc)
					{
						// Any other failure in a pass is only logged; the loop still goes on to
						// the reboot check and retry limits.
						Log(target, "WiseCore3FirmwareUpgrader caught exception.\n" + exc.Message, false);
					}

					if (finalcheck)
						break;

					if (strErrMsg.Length > 0)
					{
						Log(target, "Upgrade failed. Reason: " + strErrMsg);
						return base.Finish(target, new UpgradeResult(OperationStatusInfo.E_INTERNAL, "Unknown error"));
					}

					// Device Reboot
					if (hasFinished)
						break;

					// If the device answers SNMP and no reboot was seen earlier, it is taken as up
					// and XML waiting stops with the short pause; if it had rebooted, another
					// sysUpTime drop means a second restart and ends the wait.
					string currSysUpTime = deviceComm.SnmpGetSysUpTime(snmpParams);
					if (currSysUpTime != null)
					{
						Log(target, "Checking device reboot (2nd time)...Device responded " + currSysUpTime, false);
						if (!wasDeviceRebooted)
						{
							Log(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false);
							faster = true;
							break;
						}

						long time;
						if (long.TryParse(currSysUpTime, out time))
						{
							if (time < prevTime)
							{
								Log(target, $"Waiting device reboot (2nd time)...Device's sysUpTime is {time} < {prevTime}. Device rebooted. Breaking...", false);
								break;
							}
							prevTime = time;
						}
					}
					Log(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);
					// Limits are checked in order: color table firmware fails after 61 passes,
					// Discovery2 models stop after 55, all others after 109; passing a limit other
					// than the color table one still goes on to version checks.
					index++;
					if (IsColorTableFirmware(firmware) && index > 60) //Color Tables only
					{
						Log(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
						writeSucceeded = false;
					}
					else if (IsDiscovery2Model(target) && index > 54)
					{
						break;
					}
					else if (index > 108)
					{
						break;
					}
				}
			}
			else
			{
				faster = true;
			}

			// Verification runs only when the write and TCP phases succeeded and the task was not
			// stopped; otherwise the result at the end is "No Response".
			if (writeSucceeded && !hasFinished)
			{
				base.Log(target, "Verifying results", 80);

				try
				{
					// Gives the device time to finish starting before versions are read; 5 s when
					// it was already seen answering, otherwise 40 s.
					Thread.Sleep(faster ? 5 * 1000 : 40 * 1000);
				}
				catch (Exception exc)
				{
					Log(target, "Caught exception: Reason: " + exc.Message);
				}

				UpgradeResult completeResult = new UpgradeResult(OperationStatusInfo.Success, String.Empty);
				for (int i = 0; i < length; i++)
				{
					// A cassette entry is checked per cassette slot by CheckOptionalCassettes,
					// which may store up to three results for this one index.
					if (lFirmwareTypes[i].Equals("Optional Cassette"))
					{
						this.CheckOptionalCassettes(target, lFirmwareVersions[i], ref completeResult, i);
					}
					else
					{
						UpgradeResult actualResult = this.CheckFirmwareVersion(target.SnmpParams, lFirmwareTypes[i], lFirmwareVersions[i], target);
						this.Log(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {lFirmwareTypes[i]}; upgradeResult.Message = {actualResult.Message}", false);
						// The key includes the list position, so two entries of the same category
						// on one device get separate results.
						var key = new FirmwareResultKey(target.Address, lFirmwareTypes[i], i);
						// Cannot overwrite the same result for another firmware on the same device, IP as a key for UpgradeResult.Message doesn't work for the same IP
						if (firmware.Results.ContainsKey(key))
						{
							firmware.Results[key] = actualResult;
						}
						else
						{
							firmware.Results.Add(key, actualResult);
						}
						if (actualResult.Result != OperationStatusInfo.Success)
						{
							// Need actual result to pop-up for unsuccessful case for the end user
							if (actualResult.Result != OperationStatusInfo.E_NO_VERSION_DATA ||
							   (actualResult.Result == OperationStatusInfo.E_NO_VERSION_DATA && completeResult.Result == OperationStatusInfo.Success))
							{
								completeResult.Result = actualResult.Result;
								completeResult.Message = actualResult.Message;
							}

							// "No Response" means the device gave up answering, so the remaining
							// categories are not queried.
							if ("No Response".Equals(actualResult.Message))
							{
								break;
							}
							Log(target, "Upgrade failed. Reason: " + lFirmwareTypes[i] + "; Cannot verify installed version.", false);
						}
					}
				}
				return base.Finish(target, completeResult);

			}

			return base.Finish(target, new UpgradeResult(OperationStatusInfo.E_INTERNAL, "No Response"));
		}

		/// <summary>
		/// Checks cassette slots 2, 3 and 4 in order and stops at the first slot that reports no
		/// device version; any failing slot overwrites completeResult.
		/// </summary>
		protected void CheckOptionalCassettes(UpgradeTarget target, String firmwareVersion, ref UpgradeResult completeResult, int index) 
		{
			string version = firmwareVersion;
			UpgradeResult actualResult = CheckFirmwareVersion(target.SnmpParams, "Optional Cassette 2", version, target);
			this.Log(target, $"Checking Optional Cassette 2 firmware for {target.Address}...{actualResult.Message}; Device version is [{actualResult.DeviceVersion}]", false);
			// With no version for slot 2 the slot is treated as absent: its result is still stored
			// under the base cassette key so the entry is not left empty, and slots 3 and 4 are
			// skipped.
			if (System.String.IsNullOrEmpty(actualResult.DeviceVersion))
			{
				FirmwareResultKey masterKey2 = new FirmwareResultKey(target.Address, "Optional Cassette", index);
				if (firmware.Results.ContainsKey(masterKey2))
				{
					firmware.Results[masterKey2] = actualResult;
				}
				else
				{
					firmware.Results.Add(masterKey2, actualResult);
				}
				if (actualResult.Result != OperationStatusInfo.Success)
				{
					base.Log(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
					completeResult.Result = actualResult.Result;
					completeResult.Message = actualResult.Message;
				}
				return;
			}

			// Slot 2 shares the "Optional Cassette" key at index with the empty case above, so
			// either way the base entry holds slot 2's result.
			FirmwareResultKey key = new FirmwareResultKey(target.Address, "Optional Cassette", index); // Optional Cassette firmware as a separate Key
			if (firmware.Results.ContainsKey(key))
			{
				firmware.Results[key] = actualResult;
			}
			else
			{
				firmware.Results.Add(key, actualResult);
			}
			if (actualResult.Result != OperationStatusInfo.Success)
			{
				base.Log(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
				completeResult.Result = actualResult.Result;
				completeResult.Message = actualResult.Message;
			}

			UpgradeResult actualResult3 = CheckFirmwareVersion(target.SnmpParams, "Optional Cassette 3", version, target);
			this.Log(target, $"Checking Optional Cassette 3 firmware for {target.Address}...{actualResult3.Message}; Device version is [{actualResult3.DeviceVersion}]", false);
			if (System.String.IsNullOrEmpty(actualResult3.DeviceVersion))
			{
				return;
			}

			// Slots 3 and 4 get their own category names and indexes index+1 and index+2 so their
			// results do not replace slot 2's.
			FirmwareResultKey key3 = new FirmwareResultKey(target.Address, "Optional Cassette 3", (index+1));
			if (firmware.Results.ContainsKey(key3))
			{
				firmware.Results[key3] = actualResult3;
			}
			else
			{
				firmware.Results.Add(key3, actualResult3);
			}
			if (actualResult3.Result != OperationStatusInfo.Success)
			{
				base.Log(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
				completeResult.Result = actualResult3.Result;
				completeResult.Message = actualResult3.Message;
			}

			UpgradeResult actualResult4 = CheckFirmwareVersion(target.SnmpParams, "Optional Cassette 4", version, target);
			this.Log(target, $"Checking Optional Cassette 4 firmware for {target.Address}...{actualResult4.Message}; Device version is [{actualResult4.DeviceVersion}]", false);
			if (System.String.IsNullOrEmpty(actualResult4.DeviceVersion))
			{
				return;
			}

			FirmwareResultKey key4 = new FirmwareResultKey(target.Address, "Optional Cassette 4", (index + 2));
			if (firmware.Results.ContainsKey(key4))
			{
				firmware.Results[key4] = actualResult4;
			}
			else
			{
				firmware.Results.Add(key4, actualResult4);
			}
			if (actualResult4.Result != OperationStatusInfo.Success)
			{
				base.Log(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
				completeResult.Result = actualResult4.Result;
				completeResult.Message = actualResult4.Message;
			}
		}

		/// <summary>
		/// Matches any category list that contains "Color Table" anywhere, including inside a
		/// colon-separated list.
		/// </summary>
		protected static bool IsColorTableFirmware(Firmware firmware)
		{
			return firmware.Category.Contains("Color Table");
		}

		/// <summary>
		/// Default overload; showError true leaves the "SnmpThread" tag out of the log lines.
		/// </summary>
		protected UpgradeResult CheckFirmwareVersion(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target)
		{
			return CheckFirmwareVersion(snmpParams, firmwareType, firmwareVersion, target, true);
		}

		/// <summary>
		/// Polls the device for one category's version, retrying while the query returns null. Up
		/// to 121 queries are made, each after a 1 s or 5 s sleep, so a silent slow-model device
		/// takes about 10 minutes before "No Response".
		/// </summary>
		protected UpgradeResult CheckFirmwareVersion(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target, bool showError)
		{
			if (firmwareType == null)
			{
				throw new ArgumentNullException("firmwareType");
			}
			int num = 0;
			bool optional = !System.String.IsNullOrEmpty(firmware.Optional);
			UpgradeResult upgradeResult = new UpgradeResult();
			string message = " Reason: Cannot verify installed version.";
			OperationStatusInfo result = OperationStatusInfo.Fail;
			int sleepValue = 1000;
			// Saturn joins the three slow families here for the longer poll interval.
			if (IsCassiopeaModel(target) || IsDolphinNetModel(target) || Is5thPlusModel(target) || IsSaturnModel(target))
			{
				sleepValue = 5000;
			}

			string data;
			do
			{
				try
				{
					Thread.Sleep(sleepValue);
				}
				catch (Exception exc)
				{
					Log(target, "Caught exception: Reason: " + exc.Message);
					upgradeResult.Result = OperationStatusInfo.E_INTERNAL;
					upgradeResult.Message = exc.Message;
					return upgradeResult;
				}

				this.Log(target, $" checkResult: Attempt N{num + 1}", false);
				data = base.QueryFirmware(firmwareType, firmwareVersion, snmpParams, target, optional);
				// For language and color table entries whose expected version ends with
				// ResetVersion, an empty device answer means the reset worked and counts as
				// success.
				if (firmwareType.Equals("Optional Language"))
				{
					if (!System.String.IsNullOrEmpty(firmware?.ResetVersion) && firmwareVersion != null &&
						firmwareVersion.EndsWith(firmware.ResetVersion))
					{
						Log(target, $"{(showError ? "" : "SnmpThread")} checkResult: This is Reset case!", false);

						if (data != null && data.Length == 0)
						{
							upgradeResult.Result = OperationStatusInfo.Success;
							upgradeResult.Message = " ";
							return upgradeResult;
						}
					}
					else
					{
						Log(target, "checkResult: This is NOT Reset case!", false);
					}
				}
				else if (firmwareType.Contains("Color Table"))
				{
					if (!System.String.IsNullOrEmpty(firmware?.ResetVersion) && firmwareVersion != null &&
						firmwareVersion.EndsWith(firmware.ResetVersion))
					{
						Log(target, "checkResult: This is Reset case!", false);
						if (data != null && data.Length == 0)
						{
							upgradeResult.Result = OperationStatusInfo.Success;
							upgradeResult.Message = " ";
							return upgradeResult;
						}
					}
					else
					{
						Log(target, "checkResult: This is NOT Reset case!", false);
					}
				}
				else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
				{
					upgradeResult.Result = OperationStatusInfo.Success;
					upgradeResult.Message = " ";

					return upgradeResult;
				}

				if (data != null)
				{
					UpgradeTarget target2 = target;
					this.Log(target2, $"{(showError ? "" : "SnmpThread")} checkResult: Comparing versions for {firmwareType} firmware: Firmware version is [{firmwareVersion}], device version is [{data}]", false);

					// An empty, non-null answer means the device has no such firmware, reported as
					// E_NO_VERSION_DATA rather than a failure.
					if (string.IsNullOrEmpty(data))
					{
						Log(target, $"checkResult failed. Reason: Device doesn't support this firmware '{firmwareType}'", false);
						return new UpgradeResult
						{
							Result = OperationStatusInfo.E_NO_VERSION_DATA,
							Message = "Device doesn't support this firmware",
							DeviceVersion = data
						};
					}

					if (firmwareVersion != null)
					{
						// Expected versions starting with "IB" are always reported as not
						// supported for this device.
						if (firmwareVersion.StartsWith("IB"))
						{
							this.Log(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {data}", false);
							return new UpgradeResult
							{
								Result = OperationStatusInfo.E_NO_VERSION_DATA,
								Message = "Device doesn't support this firmware",
								DeviceVersion = data
							};
						}

						// Both versions are looked up by their first six characters (or fewer if
						// shorter); if either lookup fails or the two keys differ, the versions
						// belong to different firmware lines and the category is reported as not
						// supported.
						FirmwareItem firmwareItemFromDevice = ModelHandler.Instance.GetFirmwareByKey(firmwareVersion.Substring(0, Math.Min(6, firmwareVersion.Length)), false);
						FirmwareItem firmwareItemFromMaster = ModelHandler.Instance.GetFirmwareByKey(data.Substring(0, Math.Min(6, data.Length)), false);
						if (firmwareItemFromDevice == null || firmwareItemFromMaster == null || !firmwareItemFromDevice.Key.Equals(firmwareItemFromMaster.Key))
						{
							this.Log(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {data}", false);
							return new UpgradeResult
							{
								Result = OperationStatusInfo.E_NO_VERSION_DATA,
								Message = "Device doesn't support this firmware",
								DeviceVersion = data
							};
						}
					}

					// Languages pass when MatchesCategory accepts the pair; every other category
					// needs an exact string match with the device version.
					if ((this.NeedsUpdate(firmwareType, data) || firmwareVersion != null) &&
						(firmwareType.Equals("Optional Language") ? this.MatchesCategory(firmwareVersion, data) : firmwareVersion.Equals(data)))
					{
						upgradeResult.Result = OperationStatusInfo.Success;
						upgradeResult.Message = " ";
						upgradeResult.DeviceVersion = data;

						return upgradeResult;
					}
					// A non-null answer that does not match ends the retries at once; only null
					// answers are retried.
					break;
				}
				num++;
			}
			while (num <= 120);
			// num passes 120 only when all retries got null; a mismatch leaves the default Fail
			// with "Cannot verify installed version."
			if (num > 120)
			{
				message = "No Response";
				result = OperationStatusInfo.E_INCORRECT_STATUS;
			}

			Log(target, $"{(showError ? "" : "SnmpThread")} checkResult failed. Reason: " + message, false);
			upgradeResult.Result = result;
			upgradeResult.Message = message;
			upgradeResult.DeviceVersion = data;

			return upgradeResult;
		}

		/// <summary>
		/// Each model test is false for a null target or model name, otherwise it asks ModelHandler
		/// whether the model belongs to the named codename.
		/// </summary>
		protected static bool IsCassiopeaModel(UpgradeTarget target)
		{
			return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_CASSIOPEA);
		}

		protected static bool IsDolphinNetModel(UpgradeTarget target)
		{
			return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DOLPHIN_NET);
		}

		protected static bool Is5thPlusModel(UpgradeTarget target)
		{
			return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_5TH_PLUS);
		}

		protected static bool IsSaturnModel(UpgradeTarget target)
		{
			return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_SATURN);
		}

		protected static bool IsDiscovery2Model(UpgradeTarget target)
		{
			return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DISCOVERY2);
		}

		/// <summary>
		/// Polls status and sysUpTime until both are non-empty; at most 11 tries, each after a 1 s
		/// or 5 s sleep, so up to about 55 s for the slow families. Returns whether the device
		/// answered.
		/// </summary>
		protected bool WaitForSnmpResponse(UpgradeTarget target, IDeviceCommunicator deviceComm)
		{
			bool result;
			int sleepValue = 1000;
			if (IsCassiopeaModel(target) || IsDolphinNetModel(target) || Is5thPlusModel(target) || IsSaturnModel(target))
			{
				sleepValue = 5000;
			}

			int count = 0;
			do
			{
				count++;
				try
				{
					Thread.Sleep(sleepValue);
				}
				catch (Exception exc)
				{
					Log(target, "Caught exception: Reason: " + exc.Message);
				}
				string snmpData = deviceComm.SnmpGetStatus(target.SnmpParams);
				string snmpSysUpTime = deviceComm.SnmpGetSysUpTime(target.SnmpParams);
				result = !System.String.IsNullOrEmpty(snmpData) && !System.String.IsNullOrEmpty(snmpSysUpTime);
			}
			while (!result && count <= 10);
			return result;
		}
	}
}
