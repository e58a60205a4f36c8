/*
 * Upgrades a device's fax firmware. It checks the device's SNMP status, then sends one UPDT
 * command over TCP that points the device at the served firmware file, and reads <CODE> tags from
 * the device's reply. Upgrade tracks two flags: accepted, for whether the command went through
 * without an error code, and writeCompleted, which only code 2000 sets. After the TCP stage it
 * polls the fax firmware version over SNMP, and the first non-null version together with
 * writeCompleted decides the result. GetErrorMessage turns a reply code into failure text.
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
	internal class WiseCoreFaxFirmwareUpgrader : FirmwareUpgrader
	{
		public WiseCoreFaxFirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4)
		{
		}

		public WiseCoreFaxFirmwareUpgrader(Firmware firmware) : this(firmware, false)
		{
		}

		/// <summary>
		/// Every exit goes through Finish with its result. A false IsStatusUpgradable with a null
		/// error does not stop the upgrade; only a reported error returns CommunicationError.
		/// </summary>
		public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
		{
			WriteLog(target, "Firmware upgrade started.");
			bool accepted;
			var writeCompleted = false;
			var errorMessage = string.Empty;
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
					// The command names the server URL, file path and firmware file name for the
					// device to fetch; if building it throws HttpServerException, the upgrade ends
					// as ExecutionFailed.
					sendData = "!R! UPDT \"network\",\"fax\",\"" + serverAgentInfo.ServerUrl + "\",\"" +
					            serverAgentInfo.FilePath + "\",\"" + name + "\";EXIT;";
				}
				catch (HttpServerException ex)
				{
					WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown error"));
				}
				var tcpParams = target.TcpParams;
				// A long timeout (300000) lets the read below wait while the device writes the
				// firmware.
				tcpParams.Timeout = 300000;
				var deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
				WriteLog(target, "Sending command to device. Command: " + sendData, false);
				// Only the write status decides accepted here. If the reply read then fails or
				// returns null, accepted stays true with writeCompleted false, and the version
				// check later turns that into a failure.
				accepted = deviceAccessor.TcpWriteData(tcpParams, sendData).ErrorStatus == 0;
				if (accepted)
				{
					WriteLog(target, "Waiting while firmware is written", 40);
					var tcpData = deviceAccessor.TcpReadData(tcpParams);
					var reply = tcpData.Data;
					if (tcpData.ErrorStatus == 0 && reply != null)
					{
						var closeIndex = 0;
						var replyLength = reply.Length;
						while (closeIndex < replyLength)
						{
							// A reply without both tags gives IndexOf -1, so Substring gets a
							// negative length and throws into the outer catch.
							var openIndex = reply.IndexOf("<CODE>");
							closeIndex = reply.IndexOf("</CODE>");
							var errCode = reply.Substring(openIndex + 6, closeIndex - (openIndex + 6));
							// Code 2000 is the only status that marks the write as accepted; writeCompleted
							// is later required for success.
							if (errCode.Equals("2000"))
							{
								writeCompleted = true;
								accepted = true;
								break;
							}
							// GetErrorMessage here returns non-empty text for every code, so the
							// first code other than 2000 ends the scan with accepted false.
							errorMessage = GetErrorMessage(errCode);
							if (errorMessage.Length > 0)
							{
								accepted = false;
								break;
							}
							reply = reply.Substring(closeIndex + 1, replyLength - (closeIndex + 1));
							replyLength = reply.Length;
						}
					}
				}
			}
			catch (Exception ex2)
			{
				WriteLog(target, "Upgrade failed. Reason: " + ex2.Message);
				return Finish(target, CreateErrorResult(ex2));
			}
			WriteLog(target, "Verifying results", 80);
			// accepted is false here either because the write failed or because the reply held a
			// code other than 2000.
			if (!accepted)
			{
				if (errorMessage.Length == 0)
				{
					errorMessage = "Unknown Error";
				}
				return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, errorMessage));
			}
			var retryCount = 0;
			while (true)
			{
				try
				{
					// Waiting 7 s before each version read, with up to 101 reads when the device
					// keeps answering null; an interrupted sleep fails with the exception text.
					System.Threading.Thread.Sleep(7000);
				}
				catch (Exception ex3)
				{
					WriteLog(target, "Caught exception: Reason: " + ex3.Message);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, ex3.Message));
				}
				try
				{
					var firmwareVersion = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetFaxSystemFirmware(target.SnmpParams);
					if (firmwareVersion != null)
					{
						// The version match ignores case. A matching version still fails when no
						// 2000 code was seen, and any non-null mismatch fails at once rather than
						// retrying.
						if (firmwareVersion.ToUpper().Equals(Firmware.Version.ToUpper()) & writeCompleted)
						{
							return Finish(target, new UpgradeResult(OperationStatusInfo.OperationSuccessful, string.Empty));
						}
						return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown Error"));
					}
					retryCount++;
					if (retryCount > 100)
					{
						break;
					}
				}
				catch (Exception ex4)
				{
					WriteLog(target, "Upgrade failed. Reason: " + ex4.Message);
					return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "Unknown Error"));
				}
			}
			return Finish(target, new UpgradeResult(OperationStatusInfo.ExecutionFailed, "No Response"));
		}

		/// <summary>
		/// Maps a reply code to text. Codes 1211 to 1291, 301 to 391 and 501 to 591, in steps of
		/// 10, are first folded onto the base of their family and then looked up. For example, 1251
		/// becomes 1211 and gives the write failure text, while an unmapped code such as 999 gives
		/// "Unknown error", so the result is never empty.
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
			if (!dictionary.ContainsKey(errCode))
			{
				return "Unknown error";
			}
			return dictionary[errCode];
		}
	}
}
