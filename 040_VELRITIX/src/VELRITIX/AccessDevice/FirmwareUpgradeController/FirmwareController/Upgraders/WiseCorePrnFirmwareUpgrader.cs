/*
 * Upgrades a device's controller firmware with the same UPDT-over-TCP command as the fax upgrader,
 * then runs three checks in order. First it scans the immediate reply for known error codes. Next
 * it polls the TCP connection once a second, for up to 61 reads, looking for code 2000 or a known
 * error. Last it polls the system firmware version over SNMP every 5 s. The local accepted flag
 * gates each stage, and errorMessage is shared across them. GetErrorMessage here returns an empty
 * string for unmapped codes, which the scans read as "keep going".
 */
#region

using System;
using System.Collections.Generic;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;

#endregion

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
	internal class WiseCorePrnFirmwareUpgrader : FirmwareUpgrader
	{
		public WiseCorePrnFirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4)
		{
		}

		public WiseCorePrnFirmwareUpgrader(Firmware firmware) : this(firmware, false)
		{
		}

		/// <summary>
		/// As in the fax upgrader, only a reported status error stops the start; a false
		/// IsStatusUpgradable with a null error continues.
		/// </summary>
		public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
		{
			WriteLog(target, "Firmware upgrade started.");
			bool accepted;
			var errorMessage = string.Empty;
			int pollCount;
			bool writeCompleted;
			try
			{
				WriteLog(target, "Authenticated", 10);
				System.Threading.Thread.Sleep(800);
				if (!IsStatusUpgradable(target.SnmpParams, out var error) && error != null)
				{
					return Finish(target, new UpgradeResult(OperationStatusInfo.CommunicationError, "Device status error (" + error + ")"));
				}
				WriteLog(target, "Device is ready", 20);
				string sendData;
				try
				{
					var name = Firmware.FirmwareFileInfoName;
					// Same command as the fax upgrader, except for the "ctrl" target.
					sendData = "!R! UPDT \"network\",\"ctrl\",\"" + serverAgentInfo.ServerUrl + "\",\"" +
					            serverAgentInfo.FilePath + "\",\"" + name + "\";EXIT;";
				}
				catch (HttpServerException ex)
				{
					WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown error"));
				}
				var tcpParams = target.TcpParams;
				tcpParams.Timeout = 300000;
				var deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
				WriteLog(target, "Sending command to device. Command: " + sendData, false);
				accepted = deviceAccessor.TcpWriteData(tcpParams, sendData).ErrorStatus == 0;
				if (accepted)
				{
					WriteLog(target, "Waiting while firmware is written", 40);
					var tcpData = deviceAccessor.TcpReadData(target.TcpParams);
					var reply = tcpData.Data;
					if (tcpData.ErrorStatus == 0 && reply != null)
					{
						var closeIndex = 0;
						var replyLength = reply.Length;
						// Same tag scan as the fax upgrader: take the first <CODE>…</CODE>, then
						// drop text up to just past that '<'. The scan ends when no <CODE> is left; a
						// reply without tags throws into the outer catch.
						while (closeIndex < replyLength)
						{
							var openIndex = reply.IndexOf("<CODE>");
							closeIndex = reply.IndexOf("</CODE>");
							// Code 2000 and any unmapped code give an empty message, so only a
							// known error code stops this first scan.
							errorMessage = GetErrorMessage(reply.Substring(openIndex + 6, closeIndex - (openIndex + 6)));
							if (errorMessage.Length > 0)
							{
								break;
							}
							reply = reply.Substring(closeIndex + 1, replyLength - (closeIndex + 1));
							replyLength = reply.Length;
							if (reply.IndexOf("<CODE>") < 0)
							{
								break;
							}
						}
						// accepted is already true from the write, so it stays true whatever the
						// scan found. A known error code from this scan is kept in errorMessage
						// and carried into the status loop.
						if (errorMessage.Length == 0)
						{
							accepted = true;
						}
					}
				}
			}
			catch (Exception ex2)
			{
				WriteLog(target, "Upgrade failed. Reason: " + ex2.Message);
				return Finish(target, CreateErrorResult(ex2));
			}
			// Reached only when the TCP write failed, so errorMessage is still empty and the
			// result is Unknown Error.
			if (!accepted)
			{
				if (errorMessage.Length == 0)
				{
					errorMessage = "Unknown Error";
				}
				return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, errorMessage));
			}
			WriteLog(target, "Verifying results", 80);
			try
			{
				// A 2 s pause before status polling; an interrupted sleep fails the upgrade with
				// the exception text.
				System.Threading.Thread.Sleep(2000);
			}
			catch (Exception ex3)
			{
				WriteLog(target, "Caught exception: Reason: " + ex3.Message);
				return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, ex3.Message));
			}
			pollCount = 0;
			writeCompleted = false;
			// Each pass sleeps 1 s and reads more reply text. The loop leaves on code 2000,
			// returns on a known error code, and breaks after the 61st pass.
			while (accepted)
			{
				try
				{
					System.Threading.Thread.Sleep(1000);
				}
				catch (Exception ex4)
				{
					WriteLog(target, "Caught exception: Reason: " + ex4.Message);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, ex4.Message));
				}
				try
				{
					var deviceAccessor2 = DeviceCommunicatorFactory.GetDeviceAccessor();
					var tcpParams2 = target.TcpParams;
					// Each poll fetches an accessor and sets the same long timeout before reading.
					tcpParams2.Timeout = 300000;
					var tcpData2 = deviceAccessor2.TcpReadData(tcpParams2);
					var statusReply = tcpData2.Data;
					if (tcpData2.ErrorStatus == 0 && statusReply != null)
					{
						var statusCloseIndex = 0;
						var statusReplyLength = statusReply.Length;
						while (statusCloseIndex < statusReplyLength)
						{
							var statusOpenIndex = statusReply.IndexOf("<CODE>");
							statusCloseIndex = statusReply.IndexOf("</CODE>");
							// Unlike the first scan, a reply without tags throws here into the
							// catch below, which only logs, so polling goes on.
							var errCode = statusReply.Substring(statusOpenIndex + 6, statusCloseIndex - (statusOpenIndex + 6));
							if (errCode.Equals("2000"))
							{
								writeCompleted = true;
								accepted = true;
								break;
							}
							// An unmapped code leaves errorMessage empty and the scan moves past
							// the tag. A known code sets accepted false, and the check after the
							// loop turns that into a return.
							errorMessage = GetErrorMessage(errCode);
							if (errorMessage.Length > 0)
							{
								accepted = false;
								break;
							}
							statusReply = statusReply.Substring(statusCloseIndex + 1, statusReplyLength - (statusCloseIndex + 1));
							statusReplyLength = statusReply.Length;
						}
					}
				}
				catch (Exception ex5)
				{
					// Read and parse failures are logged and count as a pass without ending the
					// loop.
					WriteLog(target, "WiseCorePrnFirmwareUpgrader caught exception. Reason: " + ex5.Message, false);
				}
				pollCount++;
				if (writeCompleted)
				{
					break;
				}
				// errorMessage is empty at this point unless a known error code was found, since stage one
				// could only continue with it empty.
				if (errorMessage.Length > 0)
				{
					WriteLog(target, "Upgrade failed. Reason: " + errorMessage);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown Error"));
				}
				// When the count runs out without code 2000, accepted stays true and version polling
				// still runs.
				if (pollCount > 60)
				{
					break;
				}
			}
			pollCount = 0;
			// Version polling runs whether or not code 2000 was seen; writeCompleted is not
			// checked here.
			while (accepted)
			{
				try
				{
					System.Threading.Thread.Sleep(5000);
				}
				catch (Exception ex6)
				{
					WriteLog(target, "Caught exception: Reason: " + ex6.Message);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, ex6.Message));
				}
				try
				{
					var firmwareVersion = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetSystemFirmware(target.SnmpParams);
					if (firmwareVersion != null)
					{
						if (firmwareVersion.IndexOf(Firmware.Version) == 0)
						{
							return Finish(target, new UpgradeResult(OperationStatusInfo.OperationSuccessful, string.Empty));
						}
						return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown Error"));
					}
					// Only null versions are retried; after 61 of them, about five minutes of
					// sleeps, the result is TimeOut.
					pollCount++;
					if (pollCount > 60)
					{
						return Finish(target, new UpgradeResult(OperationStatusInfo.TimeOut, "No Response"));
					}
				}
				catch (Exception ex7)
				{
					WriteLog(target, "Upgrade failed. Reason: " + ex7.Message);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown Error"));
				}
			}
			// Reached only if a status loop left accepted false without returning.
			return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown error"));
		}

		/// <summary>
		/// Folds the same code families as the fax version (1211 to 1291, 301 to 391 and 501 to
		/// 591, in steps of 10) onto their base code and looks it up. The table is filled in the
		/// catch of an exception thrown just above it, so it is built on every call. Unlike the fax
		/// version, a code not in the table, such as 2000 or 999, returns an empty string.
		/// </summary>
		private static string GetErrorMessage(string errCode)
		{
			var dictionary = new Dictionary<string, string>();
			if (errCode.Equals("1211") || errCode.Equals("1221") || errCode.Equals("1231") || errCode.Equals("1241") ||
			    errCode.Equals("1251") || errCode.Equals("1261") || errCode.Equals("1271") || errCode.Equals("1281") ||
			    errCode.Equals("1291"))
			{
				errCode = "1211";
			}
			else if (errCode.Equals("301") || errCode.Equals("311") || errCode.Equals("321") || errCode.Equals("331") ||
			         errCode.Equals("341") || errCode.Equals("351") || errCode.Equals("361") || errCode.Equals("371") ||
			         errCode.Equals("381") || errCode.Equals("391"))
			{
				errCode = "301";
			}
			else if (errCode.Equals("501") || errCode.Equals("511") || errCode.Equals("521") || errCode.Equals("531") ||
			         errCode.Equals("541") || errCode.Equals("551") || errCode.Equals("561") || errCode.Equals("571") ||
			         errCode.Equals("581") || errCode.Equals("591"))
			{
				errCode = "501";
			}
			try
			{
				throw new Exception();
			}
			catch (Exception)
			{
				dictionary["111"] = "Device cannot read host firmware file.";
				dictionary["112"] = "Master file format error";
				dictionary["113"] = "Master file version error";
				dictionary["1101"] = "Device cannot read host firmware file.";
				dictionary["1102"] = "Master file format error";
				dictionary["1103"] = "Master file version error";
				dictionary["1201"] = "Firmware file corrupt";
				dictionary["1211"] = "Cannot write firmware file to device.";
				dictionary["301"] = "Cannot write firmware file to device.";
				dictionary["501"] = "Unknown error";
			}
			if (dictionary.ContainsKey(errCode))
			{
				return dictionary[errCode];
			}
			return string.Empty;
		}
	}
}
