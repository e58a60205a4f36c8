/*
 * Upgrades a device's firmware by sending one command over TCP that points the device at a server
 * URL, path and file name, then tracking the device until it can verify the installed versions.
 * Firmware.Category and Firmware.Version hold colon-separated lists that are read as pairs by
 * index. After the command is sent, the device's SNMP sysUpTime is polled until it drops, which
 * counts as a reboot. For most models a TCP socket is then held open to wait for an XML reply
 * whose CODE is 2000; three model families skip that wait. CheckResult then reads each firmware
 * version over SNMP, stores it in Firmware.Results and folds it into one overall UpgradeResult.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

 /// <summary>
 /// Upgrader for one device family. The codename helpers at the end of the class choose the
 /// timeouts and the path taken through Upgrade.
 /// </summary>
 internal class KizunaFirmwareUpgrader : FirmwareUpgrader
 {
    /// <summary>
    /// Same as the two-argument constructor with forceIPv4 passed as false.
    /// </summary>
    public KizunaFirmwareUpgrader(Firmware firmware) : base(firmware, false)
    {
    }

    public KizunaFirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4)
    {
    }
    
    /// <summary>
    /// Runs the whole upgrade on the calling thread and blocks for long stretches in Thread.Sleep
    /// and polling loops. Each return in this method goes through Finish, so every outcome, success
    /// or failure, is handed to the base class the same way.
    /// </summary>
    public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
    {
	WriteLog(target, "Firmware upgrade started.");
        // Empty entries are dropped and only pairs up to the shorter list are used. For example,
        // Category "Main:Panel" with Version "V1:V2:V3" gives firmwareCount 2, and V3 is ignored.
        string[] firmwareTypes = Firmware.Category.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
        string[] firmwareVersions = Firmware.Version.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
        int firmwareCount = Math.Min(firmwareTypes.Length, firmwareVersions.Length);
        for (int i = 0; i < firmwareCount; i++)
        {
	    WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
        }
        // Runs before any command is sent and receives the full type list, not the list trimmed to
        // firmwareCount.
        ObtainPreUpgradeVersions(firmwareTypes, target);
        UpgradeResult upgradeResult;
        // Fallback text for failure results; an empty message is replaced with "Unknown Error"
        // when the result is built.
        string message = "";
        // One communicator serves the TCP command write and every SNMP sysUpTime and version read
        // in this method.
        IDeviceCommunicator deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
	bool isLegacyWriteDataSuccess;
	string value;
        try
        {
            TcpParams tcpParams;
	    // The numeric argument rises through 10, 20, 30, 40 and later 80 as the stages pass.
	    WriteLog(target, "Authenticated", 10);
            Thread.Sleep(800);
	    // The upgrade stops only when the status check fails and a status value was read. When
	    // value comes back null, the upgrade goes on. The same variable is then reused to hold the
	    // command text.
	    if (!IsStatusUpgradable(target.SnmpParams, out value) && value != null)
	    {
		return this.Finish(target, new UpgradeResult(OperationStatusInfo.BadStatus, $"Device status error ({value})"));
	    }
	    WriteLog(target, "Device is ready", 20);
	    Thread.Sleep(800);
            // This inner try catches only HttpServerException. Any other exception reaches the
            // outer catch and becomes CreateErrorResult.
            try
            {
                string filename = Firmware.FirmwareFileInfoName;
                tcpParams = target.TcpParams;
                // Each field is inserted between double quotes as it is. For example, ServerUrl
                // "srv", FilePath "fw" and file "a.bin" produce !R! KCFG "UPDT",
                // "network","mix","srv","fw","a.bin";EXIT;
                value = "!R! KCFG \"UPDT\", \"network\",\"mix\",\"" + serverAgentInfo.ServerUrl + "\",\"" + serverAgentInfo.FilePath + "\",\"" + filename + "\";EXIT;";
	    }
            catch (HttpServerException ex)
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                return this.Finish(target, new UpgradeResult(OperationStatusInfo.Fail, "Unknown Error"));
            }
            // Timeout of 12000 ms (12 seconds) for the command write.
            tcpParams.Timeout = 12000;
            WriteLog(target, "Sending command to device. Command: " + value, false);
            // Only an ErrorStatus of 0 counts as success. Any other status leads to the failure
            // branch that follows the try block.
            isLegacyWriteDataSuccess = (deviceAccessor.TcpWriteData(tcpParams, value).ErrorStatus == 0);
            WriteLog(target, "Initiating upgrade", 30);
            Thread.Sleep(800);
            WriteLog(target, "Waiting while firmware is written", 40);
	}
        catch (Exception ex2)
        {
	   // Any exception from the status check, the command write or the sleeps ends the upgrade
	   // here, with the result built by CreateErrorResult.
	   WriteLog(target, "Upgrade failed. Reason: " + ex2.Message);
           return this.Finish(target, CreateErrorResult(ex2));
        }
        if (!isLegacyWriteDataSuccess)
        {
            if (message.Length == 0)
            {
                message = "Unknown Error";
            }
            return this.Finish(target, new UpgradeResult(OperationStatusInfo.Fail, message));
        }
        // A separate SnmpParams is built from the target's hashtable and given a 2000 ms timeout
        // and one retry. Each reboot poll then stays short.
        SnmpParams oldSnmpParams = new SnmpParams(target.SnmpParams.ToHashtable());
        oldSnmpParams.Timeout = 2000;
        oldSnmpParams.Retry = 1;
        // -1 acts as "no baseline yet". A normal first reading cannot be below -1, so the first
        // pass only records the baseline. A reboot is found when a later reading falls below the
        // previous one. For example, readings 500000, then 500050, then 120 give 120 < 500050, so
        // the device counts as rebooted.
        long sysUpTime = -1L;
        bool deviceRebooted = false;
        int retry = 0;
        // The loop ends in one of three ways: uptime drops, SNMP gives no answer, or the retry
        // limit passes. Text that is not null but does not parse still counts as a poll and leaves
        // the baseline as it was.
        while (true)
        {
	    WriteLog(target, "Waiting device reboot..." + retry + " iteration", false);
            string sysUpTimeText = deviceAccessor.SnmpGetSysUpTime(oldSnmpParams);
            if (sysUpTimeText != null)
            {
                long currentUpTime;
                if (long.TryParse(sysUpTimeText, out currentUpTime))
                {
                    if (currentUpTime < sysUpTime)
                    {
	                WriteLog(target, $"Waiting device reboot...Device's sysUpTime is {currentUpTime} < {sysUpTime}. Device rebooted. Breaking...", false);
                        deviceRebooted = true;
                        sysUpTime = currentUpTime;
                        break;
                    }
                    sysUpTime = currentUpTime;
                }
                // The three codename families get the longer limit. At 500 ms per poll, 360 polls
                // is about 3 minutes and 3600 is about 30 minutes, not counting SNMP response
                // time.
                if (!isCassiopea(target) && !isDolphinNet(target) && !is5thPlus(target))
                {
                    if (retry > 360)
                    {
	                WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }
                }
                else if (retry > 3600)
                {
	            WriteLog(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
                    break;
                }
	        WriteLog(target, $"Waiting device reboot...Device responded {sysUpTimeText}. Waiting...", false);
                Thread.Sleep(500);
            }
            else
            {
	        // No SNMP answer is taken as the device already being down. The loop ends with
	        // deviceRebooted still false, and that changes how the XML loop reacts to SNMP later.
	        WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                break;
            }
            retry++;
        }
        // When set, the wait before verification drops from 40 s to 5 s.
        bool isResultAlreadyProduced = false;
        // Only models outside the three codename families wait for the XML reply. Those families
        // go straight to verification with the short wait.
        if (!isCassiopea(target) && !isDolphinNet(target) && !is5thPlus(target))
        {
            int xmlCheckAttempt = 0;
            bool xmlRecieved = false;
            message = "";
            TcpParams tcpParams2 = target.TcpParams;
            tcpParams2.Timeout = 10000;
            IPAddress ipaddress;
            // An address that does not parse skips the connect and XML loops. The flow then
            // reaches the final "Unknown Error" failure, because isLegacyWriteDataSuccess is
            // false.
            if (!IPAddress.TryParse(tcpParams2.Address, out ipaddress))
            {
                isLegacyWriteDataSuccess = false;
            }
            // The socket uses IPv4 when ipaddress is null. The 10 s send and receive timeouts come
            // from tcpParams2.
            Socket socket = new Socket(ipaddress != null ? ipaddress.AddressFamily : AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
            {
                SendTimeout = tcpParams2.Timeout,
                ReceiveTimeout = tcpParams2.Timeout
            };
            int connectAttempt = 0;
            // Each attempt sleeps 1 s and then connects. A failed connect adds one to
            // connectAttempt, and the 121st failure marks the upgrade as failed. A successful
            // connect, or isFinished, leaves the loop.
            while (isLegacyWriteDataSuccess)
            {
                try
                {
                    if (this.isFinished)
                    {
                        break;
                    }
                    WriteLog(target, string.Format("Establishing connection [Sleeping]({0})...", connectAttempt + 1), false);
                    Thread.Sleep(1000);
                    WriteLog(target, string.Format("Establishing connection [Connecting]({0})...", connectAttempt + 1), false);
                    socket.Connect(ipaddress, tcpParams2.Port);
                    WriteLog(target, "Connected...", false);
                }
                catch (Exception)
                {
                    WriteLog(target, string.Format("Establishing connection [Exception]({0})...", connectAttempt + 1), false);
                    connectAttempt++;
                    if (connectAttempt > 120)
                    {
                        isLegacyWriteDataSuccess = false;
                    }
                    continue;
                }
                break;
            }
            // One 65535-byte buffer is reused, and each read overwrites it from offset 0.
            byte[] buffer = new byte[65535];
            // Once a reboot has been seen, the baseline is read again after connecting. A later
            // drop in uptime then means another restart, not the one already counted.
            if (deviceRebooted)
            {
                string upTimeAfterConnect = deviceAccessor.SnmpGetSysUpTime(oldSnmpParams);
                long parsedUpTime;
                if (upTimeAfterConnect != null && long.TryParse(upTimeAfterConnect, out parsedUpTime))
                {
                    sysUpTime = parsedUpTime;
                }
            }
            // Each pass reads the socket for up to the timeout and scans the reply for a success
            // code. It then checks SNMP uptime and applies the attempt limits. Only a 2000 code,
            // the end signs from SNMP, isFinished or the limits end the loop.
            while (isLegacyWriteDataSuccess)
            {
                try
                {
                    if (this.isFinished)
                    {
                        break;
                    }
                    // Start time of this pass, used to fill an early empty read up to the full
                    // timeout.
                    DateTime now = DateTime.Now;
                    WriteLog(target, string.Format("XML Check Result (Attempt No {0}): Waiting for TCP response from device...", xmlCheckAttempt + 1), false);
                    int received;
                    try
                    {
                        WriteLog(target, string.Format("Waiting for data ({0})...", xmlCheckAttempt + 1), false);
                        // A receive timeout is not an error here. The exception carries the count
                        // of bytes already read, and that partial data is decoded.
                        FirmwareUpgrader.Receive(socket, buffer, 0, buffer.Length, tcpParams2.Timeout, out received);
                        WriteLog(target, string.Format("Buffer filled ({0})...", xmlCheckAttempt + 1), false);
                    }
                    catch (FirmwareUpgrader.ReceiveTimeoutException ex4)
                    {
                        received = ex4.Received;
                        WriteLog(target, string.Format("Waiting for data [timeout]({0})... received = {1}", xmlCheckAttempt + 1, received), false);
                    }
                    // Only the received bytes are decoded, so leftover data in the buffer from
                    // earlier passes is ignored.
                    string response = Encoding.ASCII.GetString(buffer, 0, received);
                    WriteLog(target, "Response recieved: " + response, false);
                    if (!string.IsNullOrEmpty(response))
                    {
                        WriteLog(target, response, false);
                        int codeEnd = 0;
                        int responseLength = response.Length;
                        // The scan cuts the reply just past the first "</CODE>" position and
                        // searches again. For example, "<CODE>1000</CODE><CODE>2000</CODE>" first
                        // reads 1000, then finds 2000 in the remainder and sets xmlRecieved. With
                        // no closing tag, codeEnd is -1 and the loop ends. A closing tag found
                        // before the opening tag makes Substring throw, and the catch below logs
                        // that exception.
                        while (codeEnd < responseLength && codeEnd != -1)
                        {
                            int codeStart = response.IndexOf("<CODE>");
                            codeEnd = response.IndexOf("</CODE>");
                            if (codeStart >= 0 && codeEnd >= 0)
                            {
                                string code = response.Substring(codeStart + 6, codeEnd - (codeStart + 6));
                                if (code.Equals("2000"))
                                {
                                    xmlRecieved = true;
                                    break;
                                }
                            }
                            response = response.Substring(codeEnd + 1);
                            responseLength = response.Length;
                        }
                    }
                    else
                    {
                        // An empty read that comes back early is padded to the full timeout, so
                        // each pass takes about that long. For example, with a 10000 ms timeout
                        // and an empty read after 3000 ms, the thread sleeps 7000 ms.
                        DateTime now2 = DateTime.Now;
                        if ((now2 - now).TotalMilliseconds < tcpParams2.Timeout)
                        {
                            try
                            {
                                Thread.Sleep(Convert.ToInt32(tcpParams2.Timeout - (now2 - now).TotalMilliseconds));
                            }
                            catch (Exception ex5)
                            {
                                WriteLog(target, "Caught exception: Reason: " + ex5.Message);
                                return this.Finish(target, new UpgradeResult(OperationStatusInfo.Fail, ex5.Message));
                            }
                        }
                    }
                }
                catch (Exception ex6)
                {
                    WriteLog(target, "WiseCore3FirmwareUpgrader caught exception.\n" + ex6.Message, false);
                }
                if (xmlRecieved)
                {
                    break;
                }
                if (message.Length > 0)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + message);
                    return this.Finish(target, new UpgradeResult(OperationStatusInfo.Fail, "Unknown Error"));
                }
                if (this.isFinished)
                {
                    break;
                }
                // If SNMP answers while no reboot has been seen, the device is taken as still up
                // or already done. Waiting stops and the short verification wait is used. After a
                // reboot, only a further drop below the baseline ends the wait.
                string upTimeText = deviceAccessor.SnmpGetSysUpTime(oldSnmpParams);
                if (upTimeText != null)
                {
                    WriteLog(target, string.Format("Checking device reboot (2nd time)...Device responded {0}", upTimeText), false);
                    if (!deviceRebooted)
                    {
                        WriteLog(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false);
                        isResultAlreadyProduced = true;
                        break;
                    }
                    long newUpTime;
                    if (long.TryParse(upTimeText, out newUpTime))
                    {
                        if (newUpTime < sysUpTime)
                        {
                            WriteLog(target, string.Format("Waiting device reboot (2nd time)...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", newUpTime, sysUpTime), false);
                            break;
                        }
                        sysUpTime = newUpTime;
                    }
                }
                WriteLog(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);
                xmlCheckAttempt++;
                // Color Table firmware fails after 61 passes. The failure flag then skips
                // verification and leads to "Unknown Error".
                if (isColorTableFirmware(this.Firmware) && xmlCheckAttempt > 60)
                {
                    WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                    isLegacyWriteDataSuccess = false;
                    break;
                }
                // && binds tighter than ||, so Discovery2 models stop after 55 passes and all
                // others after 109. These limits end the wait but still go on to verification.
                if (isDiscovery2(target) && xmlCheckAttempt > 54 || xmlCheckAttempt > 108)
                {
                    break;
                }
            }
        }
        else
        {
            isResultAlreadyProduced = true;
        }
        // Verification runs only if nothing failed and isFinished was not set. Otherwise the
        // result is the generic failure at the end.
        if (isLegacyWriteDataSuccess && !isFinished)
        {
	    WriteLog(target, "Verifying results", 80);
            try
            {
                // The sleep gives the device time to come back before SNMP version reads start. It
                // is 5 s when a result was already seen and 40 s otherwise.
                Thread.Sleep((isResultAlreadyProduced) ? 5000 : 40000);
            }
            catch (Exception ex7)
            {
	        WriteLog(target, "Caught exception: Reason: " + ex7.Message);
            }
	    // The overall result starts as Ok and is lowered by each failed check.
	    upgradeResult = new UpgradeResult(OperationStatusInfo.Ok, string.Empty);
            for (int j = 0; j < firmwareCount; j++)
            {
                // "Optional Cassette" entries are checked in checkOptionalCassettesVersion, which
                // reads cassettes 2 to 4 itself.
                if (firmwareTypes[j].Equals("Optional Cassette"))
                {
                    checkOptionalCassettesVersion(target, firmwareVersions[j], ref upgradeResult, j);
                }
                else
                {
                    UpgradeResult upgradeResult3 = this.CheckResult(target.SnmpParams, firmwareTypes[j], firmwareVersions[j], target);
		    this.WriteLog(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {firmwareTypes[j]}; upgradeResult.Message = {upgradeResult3.Message}", false);				
                    // Results are keyed by address, type and list index. A repeated run replaces
                    // the entry instead of adding a duplicate.
                    FirmwareResultKey key = new FirmwareResultKey(target.Address, firmwareTypes[j], j);
                    if (base.Firmware.Results.ContainsKey(key))
                    {
                        base.Firmware.Results[key] = upgradeResult3;
                    }
                    else
                    {
                        base.Firmware.Results.Add(key, upgradeResult3);
                    }
                    if (upgradeResult3.Result != OperationStatusInfo.Ok)
                    {
                        // A result other than Ok or Warning always overwrites the overall result.
                        // A Warning overwrites it only while the overall result is still Ok, so a
                        // Warning never hides an earlier failure. For example, Fail then Warning
                        // keeps Fail, but Warning then Fail ends as Fail.
                        if (((upgradeResult3.Result != OperationStatusInfo.WarningStatus) || ((upgradeResult3.Result == OperationStatusInfo.WarningStatus) && (upgradeResult.Result == OperationStatusInfo.Ok))))
                        {
                            upgradeResult.Result = upgradeResult3.Result;
                            upgradeResult.Message = upgradeResult3.Message;
                        }
                        // "No Response" means CheckResult ran out of retries with no reading. The
                        // remaining types are not checked, because they would wait just as long.
                        if ("No Response".Equals(upgradeResult3.Message))
                        {
                            break;
                        }
                        this.WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[j] + "Cannot verify installed version.", false);
                    }
                }
            }
            return this.Finish(target, upgradeResult);
        }
        return this.Finish(target, new UpgradeResult(OperationStatusInfo.Fail, "Unknown Error"));
    }

    /// <summary>
    /// Checks cassette 2 first. Only if it returns a device version does the method record it under
    /// "Optional Cassette" and go on to cassette 3, then 4. Each later check needs the previous one
    /// to have returned a version. For example, index 2 gives the keys (address, "Optional
    /// Cassette", 2), (address, "Optional Cassette 3", 3) and (address, "Optional Cassette 4", 4).
    /// Unlike the main loop, any result that is not Ok, including a Warning, overwrites
    /// finalResult.
    /// </summary>
    protected void checkOptionalCassettesVersion(UpgradeTarget target, string firmwareVersion, ref UpgradeResult finalResult, int index)
    {
        UpgradeResult upgradeResult = CheckResult(target.SnmpParams, "Optional Cassette 2", firmwareVersion, target);
	WriteLog(target, "Checking Optional Cassette 2 firmware for " + target.Address + "..." + upgradeResult.Message + "; Device version is [" + upgradeResult.DeviceVersion + "]", false);
        if (!string.IsNullOrEmpty(upgradeResult.DeviceVersion))
        {
            FirmwareResultKey key = new FirmwareResultKey(target.Address, "Optional Cassette", index);
            if (this.Firmware.Results.ContainsKey(key))
            {
                this.Firmware.Results[key] = upgradeResult;
            }
            else
            {
                this.Firmware.Results.Add(key, upgradeResult);
            }
            if (upgradeResult.Result != OperationStatusInfo.Ok)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                finalResult.Result = upgradeResult.Result;
                finalResult.Message = upgradeResult.Message;
            }
            UpgradeResult upgradeResult2 = CheckResult(target.SnmpParams, "Optional Cassette 3", firmwareVersion, target);
	    WriteLog(target, "Checking Optional Cassette 3 firmware for " + target.Address + "..." + upgradeResult2.Message + "; Device version is [" + upgradeResult2.DeviceVersion + "]", false);
            if (!string.IsNullOrEmpty(upgradeResult2.DeviceVersion))
            {
                FirmwareResultKey key2 = new FirmwareResultKey(target.Address, "Optional Cassette 3", index + 1);
                if (this.Firmware.Results.ContainsKey(key2))
                {
                    this.Firmware.Results[key2] = upgradeResult2;
                }
                else
                {
                    this.Firmware.Results.Add(key2, upgradeResult2);
                }
                if (upgradeResult2.Result != OperationStatusInfo.Ok)
                {
                    WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                    finalResult.Result = upgradeResult2.Result;
                    finalResult.Message = upgradeResult2.Message;
                }
                UpgradeResult upgradeResult3 = CheckResult(target.SnmpParams, "Optional Cassette 4", firmwareVersion, target);
	        WriteLog(target, "Checking Optional Cassette 4 firmware for " + target.Address + "..." + upgradeResult3.Message + "; Device version is [" + upgradeResult3.DeviceVersion + "]", false);
                if (!string.IsNullOrEmpty(upgradeResult3.DeviceVersion))
                {
                    FirmwareResultKey key3 = new FirmwareResultKey(target.Address, "Optional Cassette 4", index + 2);
                    if (this.Firmware.Results.ContainsKey(key3))
                    {
                        this.Firmware.Results[key3] = upgradeResult3;
                    }
                    else
                    {
                        this.Firmware.Results.Add(key3, upgradeResult3);
                    }
                    if (upgradeResult3.Result != OperationStatusInfo.Ok)
                    {
                        WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                        finalResult.Result = upgradeResult3.Result;
                        finalResult.Message = upgradeResult3.Message;
                    }
                }
            }
        }
        else
        {
            // Without a device version for cassette 2, only that result is recorded, under the
            // plain "Optional Cassette" key.
            FirmwareResultKey key4 = new FirmwareResultKey(target.Address, "Optional Cassette", index);
            if (this.Firmware.Results.ContainsKey(key4))
            {
                this.Firmware.Results[key4] = upgradeResult;
            }
            else
            {
                this.Firmware.Results.Add(key4, upgradeResult);
            }
            if (upgradeResult.Result != OperationStatusInfo.Ok)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                finalResult.Result = upgradeResult.Result;
                finalResult.Message = upgradeResult.Message;
            }
        }
    }
    
    /// <summary>
    /// Tests the whole colon-separated Category string, so it is true if any entry contains "Color
    /// Table".
    /// </summary>
    protected static bool isColorTableFirmware(Firmware fw)
    {
        return fw.Category.Contains("Color Table");
    }
    
    /// <summary>
    /// Groups each family of codes under one code, then looks that code up. For example, "1271"
    /// becomes "1211", which gives "Cannot write firmware file to device.". A code not in the
    /// table, such as "999", gives an empty string. The table is built again on every call.
    /// </summary>
    private static string GetErrorMessage(string errCode)
    {
	string result = string.Empty;
	Dictionary<string, string> dictionary = new Dictionary<string, string>();
	if (errCode.Equals("1211") || errCode.Equals("1221") || errCode.Equals("1231") || errCode.Equals("1241") || errCode.Equals("1251") || errCode.Equals("1261") || errCode.Equals("1271") || errCode.Equals("1281") || errCode.Equals("1291") || errCode.Equals("1521"))
	{
	    errCode = "1211";
	}
	else if (errCode.Equals("301") || errCode.Equals("311") || errCode.Equals("321") || errCode.Equals("331") || errCode.Equals("341") || errCode.Equals("351") || errCode.Equals("361") || errCode.Equals("371") || errCode.Equals("381") || errCode.Equals("391"))
	{
	    errCode = "301";
	}
	else if (errCode.Equals("501") || errCode.Equals("511") || errCode.Equals("521") || errCode.Equals("531") || errCode.Equals("541") || errCode.Equals("551") || errCode.Equals("561") || errCode.Equals("571") || errCode.Equals("581") || errCode.Equals("591"))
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
	dictionary["1301"] = "Firmware file corrupt";
	dictionary["1211"] = "Cannot write firmware file to device.";
	dictionary["301"] = "Cannot write firmware file to device.";
	dictionary["501"] = "Unknown error";
	if (dictionary.ContainsKey(errCode))
	{
	    return dictionary[errCode];
	}
	return result;
    }

    /// <summary>
    /// Main-thread form, which retries the read until it succeeds or the limit is reached.
    /// </summary>
    protected UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target)
    {
        return CheckResult(snmpParams, firmwareType, firmwareVersion, target, true);
    }

    /// <summary>
    /// Each attempt sleeps first, then reads the device version over SNMP. A null reading retries.
    /// With isMainThread, the do-while runs attempts 0 to 120, 121 reads in all, which is about 121
    /// s at 1 s or 605 s at 5 s. Without isMainThread it runs only once. A readable but different
    /// version stops at once with NotFoundVersion, while running out of null readings gives
    /// NotResponse with "No Response".
    /// </summary>
    protected UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target, bool isMainThread)
    {
        if (firmwareType == null)
        {
            throw new ArgumentNullException("firmwareType");
        }
        int attempt = 0;
        UpgradeResult upgradeResult = new UpgradeResult();
        // Default reason, used when a version was read but did not match. The text starts with a
        // space.
        string reason = " Reason: Cannot verify installed version.";
        OperationStatusInfo status = OperationStatusInfo.NotFoundVersion;
        int sleepInterval = 1000; // 1 second in millseconds
        // Four model families wait 5 s between attempts instead of 1 s.
        if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target))
        {
            sleepInterval = 5000; // 5 seconds in millseconds
        }
        bool versionMismatch = false;
        string deviceVersion;
        do
        {
            try
            {
                Thread.Sleep(sleepInterval);
            }
            catch (Exception ex)
            {
		WriteLog(target, "Caught exception: Reason: " + ex.Message);
		upgradeResult.Result = OperationStatusInfo.Fail;
		upgradeResult.Message = ex.Message;
		return upgradeResult;
            }
	    WriteLog(target, string.Format(((isMainThread) ? "" : "SnmpThread") + " checkResult: Attempt N{0}", attempt + 1), false);
            deviceVersion = GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target);
            // In the reset case, the device reporting an empty version means the reset worked and
            // the result is Ok. Otherwise the flow falls through to the normal comparison.
            if (firmwareType.Equals("Optional Language"))
            {
                if (this.Firmware != null && !string.IsNullOrEmpty(this.Firmware.ResetVersion) && firmwareVersion != null && firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                {
		    WriteLog(target, ((isMainThread) ? "" : "SnmpThread") + "checkResult: This is Reset case!", false);
                    if (deviceVersion != null && deviceVersion.Length == 0)
                    {
                        upgradeResult.Result = OperationStatusInfo.Ok;
                        upgradeResult.Message = " ";
                        return upgradeResult;
                    }
                }
                else
                {
		    WriteLog(target, "checkResult: This is NOT Reset case!", false);
                }
            }
            else if (firmwareType.Contains("Color Table"))
            {
                if (this.Firmware != null && !string.IsNullOrEmpty(this.Firmware.ResetVersion) && firmwareVersion != null && firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                {
		    WriteLog(target, "checkResult: This is Reset case!", false);
                    if (deviceVersion != null && deviceVersion.Length == 0)
                    {
                        upgradeResult.Result = OperationStatusInfo.Ok;
                        upgradeResult.Message = " ";
                        return upgradeResult;
                    }
                }
                else
                {
		    WriteLog(target, "checkResult: This is NOT Reset case!", false);
                }
            }
            else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
            {
                upgradeResult.Result = OperationStatusInfo.Ok;
                upgradeResult.Message = " ";
                return upgradeResult;
            }
            if (deviceVersion != null)
            {
		WriteLog(target, string.Format(((isMainThread) ? "" : "SnmpThread") + "checkResult: Comparing versions for {0} firmware: Firmware version is [{1}], device version is [{2}]", firmwareType, firmwareVersion, deviceVersion), false);
                // An empty version here means the device has no such component. This returns a
                // Warning instead of retrying.
                if (string.IsNullOrEmpty(deviceVersion))
                {
	            WriteLog(target, "checkResult failed. Reason: Device doesn't support this firmware '" + firmwareType + "'", false);
                    return new UpgradeResult
                    {
                        Result = OperationStatusInfo.WarningStatus,
                        Message = "Device doesn't support this firmware",
                        DeviceVersion = deviceVersion
                    };
                }
                if (firmwareVersion != null)
                {
                    if (firmwareVersion.StartsWith(IB_FIRMWARE_PREFIX))
                    {
                        WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {deviceVersion}", false);
                        return new UpgradeResult
                        {
                            Result = OperationStatusInfo.WarningStatus,
                            Message = "Device doesn't support this firmware",
                            DeviceVersion = deviceVersion
                        };
                    }
                    // Master and device must map to the same FirmwareItem through their first six
                    // characters. A version shorter than six characters makes Substring throw, and
                    // this loop does not catch that exception.
                    FirmwareItem masterFirmware = ModelHandler.Instance.GetFirmwareByKey(firmwareVersion.Substring(0, 6), false);
                    FirmwareItem deviceFirmware = ModelHandler.Instance.GetFirmwareByKey(deviceVersion.Substring(0, 6), false);
                    if (masterFirmware == null || deviceFirmware == null || !masterFirmware.Key.Equals(deviceFirmware.Key))
                    {
                        WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {deviceVersion}", false);
                        return new UpgradeResult
                        {
                            Result = OperationStatusInfo.WarningStatus,
                            Message = "Device doesn't support this firmware",
                            DeviceVersion = deviceVersion
                        };
                    }
                }
                // Success comes either from VersionChanged for this type or from the device
                // version being exactly the file version. Any other reading ends the retries as a
                // mismatch.
                if (VersionChanged(firmwareType, deviceVersion) || (firmwareVersion != null && firmwareVersion.Equals(deviceVersion)))
                {
                    upgradeResult.Result = OperationStatusInfo.Ok;
                    upgradeResult.Message = " ";
                    upgradeResult.DeviceVersion = deviceVersion;
                    return upgradeResult;
                }
                versionMismatch = true;
                break;
            }
        }
        while (++attempt <= 120 && isMainThread);
        // No mismatch after the loop means every attempt read null. That is reported as
        // NotResponse, and Upgrade then stops checking further types.
        if (!versionMismatch)
        {
            reason = "No Response";
            status = OperationStatusInfo.NotResponse;
        }
        WriteLog(target, ((isMainThread) ? "" : "SnmpThread") + "checkResult failed. Reason: " + reason, false);
        upgradeResult.Result = status;
        upgradeResult.Message = reason;
        upgradeResult.DeviceVersion = deviceVersion;
        return upgradeResult;
    }

    /// <summary>
    /// Compares two versions of equal length without regard to case, where an 'X' in the file
    /// version matches any character. For example, "1A2X" against "1a27" is true and "1A2X" against
    /// "1A3" is false. A null input or any exception gives false.
    /// </summary>
    private static bool versionsEquals(string fileVersion, string deviceVersion)
    {
        try
        {
            if ((fileVersion == null) || (deviceVersion == null) || (fileVersion.Length != deviceVersion.Length))
            {
                return false;
            }
            fileVersion = fileVersion.ToUpper();
            deviceVersion = deviceVersion.ToUpper();
            for (int i = 0; i < fileVersion.Length; i++)
            {
                if (!fileVersion[i].Equals('X') && !fileVersion[i].Equals(deviceVersion[i]))
                {
                    return false;
                }
            }
            return true;
        }
        catch (Exception)
        {
        }
        return false;
    }
    
    /// <summary>
    /// A null target or model name gives false. Otherwise ModelHandler matches the model name to
    /// the codename. Together with isDolphinNet and is5thPlus, this gives the longer reboot wait
    /// and skips the XML wait in Upgrade.
    /// </summary>
    protected static bool isCassiopea(UpgradeTarget target)
    {
        if ((target == null) || (target.ModelName == null))
            {
                return false;
            }
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_CASSIOPEA);
    }
    
    /// <summary>
    /// Same null rule as isCassiopea. It is one of the three families that skip the XML wait.
    /// </summary>
    protected static bool isDolphinNet(UpgradeTarget target)
    {
        if ((target == null) || (target.ModelName == null))
            {
                return false;
            }
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DOLPHIN_NET);
    }
    
    /// <summary>
    /// Same null rule as isCassiopea. It is one of the three families that skip the XML wait.
    /// </summary>
    protected static bool is5thPlus(UpgradeTarget target)
    {
        if ((target == null) || (target.ModelName == null))
            {
                return false;
            }
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_5TH_PLUS);
    }
    
    /// <summary>
    /// Used only in CheckResult, where it selects the 5 s interval between attempts.
    /// </summary>
    protected static bool isSaturn(UpgradeTarget target)
    {
        if ((target == null) || (target.ModelName == null))
            {
                return false;
            }
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_SATURN);
    }
    
    /// <summary>
    /// Selects the lower limit of 54 passes in the XML wait loop.
    /// </summary>
    protected static bool isDiscovery2(UpgradeTarget target)
    {
        if ((target == null) || (target.ModelName == null))
            {
                return false;
            }
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DISCOVERY2);
    }
}
