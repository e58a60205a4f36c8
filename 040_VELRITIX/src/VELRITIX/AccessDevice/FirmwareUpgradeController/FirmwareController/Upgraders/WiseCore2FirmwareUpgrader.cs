/*
 * Upgrades a WiseCore2 device whose master file can hold several firmware parts, listed as
 * colon-separated pairs in Firmware.Category and Firmware.Version. Upgrade checks device status
 * over SNMP and sends a TCP UPDT command that names serverAgentInfo's URL and path. It reads
 * result codes from the reply, then opens its own socket to the device and waits for more codes.
 * The wait ends on code 2000, an error code, the isFinished flag, an SNMP answer or a retry limit.
 * CheckResult then polls each part's version over SNMP and stores a per-part result in
 * Firmware.Results, and the combined result goes to Finish. GetErrorMessage turns device codes
 * into messages, with an empty string meaning no error.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// Firmware upgrader for WiseCore2 devices
    /// </summary>
    class WiseCore2FirmwareUpgrader : FirmwareUpgrader
    {

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="firmware">firmware to be upgraded</param>
        /// <param name="forceIPv4">true to force use IPv4 for all communications with devices</param>
        public WiseCore2FirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {

        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="firmware">firmware to be upgraded</param>
        public WiseCore2FirmwareUpgrader(Firmware firmware) : base(firmware, false)
        {

        }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");
            int i;
            bool isCommandSuccessfullySent;

            // Category and Version are paired by position after splitting on ':' with empty
            // entries dropped, and numFirmwares is the shorter length; with Category
            // "System:Engine" and Version "V1:V2:V3" only two parts are logged and checked.
            string[] fwTypes = this.Firmware.Category.Split(new[] {':'},
                StringSplitOptions.RemoveEmptyEntries);
            string[] fwVers = this.Firmware.Version.Split(new[] {':'},
                StringSplitOptions.RemoveEmptyEntries);
            int numFirmwares = Math.Min(fwTypes.Length, fwVers.Length);

            for (i = 0; i < numFirmwares; i++)
            {
                WriteLog(target, fwTypes[i] + " : " + fwVers[i], false);
            }

            // Called before any command is sent to the device.
            ObtainPreUpgradeVersions(fwTypes, target);

            // transfer FW to device
            string errMsg = "";

            // This one communicator serves the TCP command, the reply read and the later SNMP
            // reachability check.
            IDeviceCommunicator deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
             
            try
            {
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);
                string objStatus;
                // Only a non-null status that is not upgradable aborts; the status text appears in
                // the result message.
                if (!IsStatusUpgradable(target.SnmpParams, out objStatus) && objStatus != null)
                {
                    return Finish(target,
                        new UpgradeResult(OperationStatusInfo.PreScanButtonNotPressed,
                            "Device status error (" + objStatus + ")"));
                }
                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);
                string cmd;
                try
                {
                    string fname = this.Firmware.FirmwareFileInfoName;
                    // After the fixed "network" and "mix" arguments, the command names the server
                    // URL, the file path and the firmware file name, each quoted and
                    // comma-separated, and ends with EXIT;.
                    cmd = "!R! UPDT \"network\",\"mix\",\"" + serverAgentInfo.ServerUrl + "\",\"" + serverAgentInfo.FilePath + "\",\"" + fname + "\";EXIT;";

                }
                catch (HttpServerException ex)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown Error"));
                }

                // The command write gets a 720000 ms (12 minute) timeout.
                TcpParams timeVar = target.TcpParams;
                timeVar.Timeout = 720000;

                WriteLog(target, "Sending command to device. Command: " + cmd, false);
                isCommandSuccessfullySent = deviceAccessor.TcpWriteData(timeVar, cmd).ErrorStatus == 0;
                if (isCommandSuccessfullySent)
                {
                    WriteLog(target, "Initiating upgrade", 30);
                }

                if (isCommandSuccessfullySent)
                {
                    WriteLog(target, "Waiting for TCP response from device...", false);
                    TcpData tcpData = deviceAccessor.TcpReadData(target.TcpParams);
                    string tcpDataData = tcpData.Data;

                    // ErrorStatus 0 means a reply arrived, 2 is logged as a timeout and any other
                    // value as an unknown error; only status 0 with non-empty data is parsed
                    // below.
                    if(tcpData.ErrorStatus == 0)
                    {
                        WriteLog(target, "Response recieved: " + tcpDataData, false);
                    }
                    else if (tcpData.ErrorStatus == 2)
                    {
                        WriteLog(target, "No response: Timeout" + tcpDataData, false);
                    }
                    else
                    {
                        WriteLog(target, "No response: Unknown error" + tcpDataData, false);
                    }

                    if (tcpData.ErrorStatus == 0 && !string.IsNullOrEmpty(tcpDataData))
                    {
                        //check result code firstly
                        WriteLog(target, tcpDataData, false);
                        // Reads each <CODE>…</CODE> value in turn: the text between the tags goes
                        // to GetErrorMessage, and the first code with a message stops the scan.
                        // After each step the string is cut just after the first character of
                        // "</CODE>", so the next IndexOf finds the following pair. For
                        // "<CODE>0</CODE><CODE>1241</CODE>", code 0 gives an empty message, then
                        // 1241 gives "Cannot write firmware file to device.". With no "</CODE>"
                        // left, startInd is -1 and the loop ends.
                        int startInd = 0;
                        int endInd = tcpDataData.Length;
                        while (startInd < endInd && startInd != -1)
                        {
                            int codeSInd = tcpDataData.IndexOf("<CODE>");
                            startInd = tcpDataData.IndexOf("</CODE>");
                            if (codeSInd >= 0 && startInd >= 0)
                            {
                                errMsg = GetErrorMessage(tcpDataData.Substring(codeSInd + 6, startInd - (codeSInd + 6)));
                                if (errMsg.Length > 0)
                                {
                                    break;
                                }
                            }
                            //Get the rest string
                            tcpDataData = tcpDataData.Substring(startInd + 1, endInd - (startInd + 1));
                            endInd = tcpDataData.Length;
                        }
                        // Whether the command succeeded now depends only on whether any code
                        // mapped to a message.
                        if (errMsg.Length == 0)
                        {
                            isCommandSuccessfullySent = true;
                        }
                        else
                        {
                            isCommandSuccessfullySent = false;
                        }

                        Thread.Sleep(800);
                        WriteLog(target, "Waiting while firmware is written", 40);
                    }
                    else//no response
                    {
                        // A missing or empty reply counts as failure.
                        isCommandSuccessfullySent = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, CreateErrorResult(ex));
            }


            // A failure with no mapped message is reported as "Unknown Error"; otherwise the
            // device's message becomes the result message.
            if (!isCommandSuccessfullySent)
            {
                if (errMsg.Length == 0)
                {
                    errMsg = "Unknown Error";
                }
                return Finish(target, new UpgradeResult(OperationStatusInfo.Error, errMsg));
            }

            try
            {
                // Fixed 2 s pause after the reply, before the socket wait.
                System.Threading.Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                WriteLog(target, "Caught exception: Reason: " + ex.Message);
                return Finish(target, new UpgradeResult(OperationStatusInfo.Error, ex.Message));
            }


            int xmlCheckCount = 0;
            bool isXmlCheck = false;
            errMsg = "";
            // The follow-up wait uses a 30 s timeout for the socket and for each receive.
            TcpParams checkParams = target.TcpParams;
            checkParams.Timeout = 30000;

            IPAddress ipAddress;
            // Address must be a literal IP address; a host name fails TryParse, skips both wait
            // loops and ends in DeviceOffline "No Response".
            if (!IPAddress.TryParse(checkParams.Address, out ipAddress))
            {
                isCommandSuccessfullySent = false;
            }



            Socket s = null;
            if (ipAddress != null)
            {
                // The socket takes the parsed address's family, so it matches an IPv4 or IPv6
                // literal.
                s = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                s.SendTimeout = checkParams.Timeout;
                s.ReceiveTimeout = checkParams.Timeout;
            }

            int connAttemptCounter = 0;
            // Each connection attempt comes after a 10 s sleep; after the seventh failed attempt
            // (counter above 6) the wait gives up, so that failure takes at least about 70 s.
            while (isCommandSuccessfullySent)
            {
                try
                {
                    WriteLog(target, "Establishing connection [Sleeping](" + (connAttemptCounter + 1).ToString() + ")...", false);
                    System.Threading.Thread.Sleep(10000);
                    WriteLog(target, "Establishing connection [Connecting](" + (connAttemptCounter + 1).ToString() + ")...", false);
                    s.Connect(ipAddress, checkParams.Port);
                    WriteLog(target, "Connected...", false);
                }
                catch (Exception)
                {
                    WriteLog(target, "Establishing connection [Exception](" + (connAttemptCounter + 1).ToString() + ")...", false);
                    if (++connAttemptCounter > 6)
                    {
                        isCommandSuccessfullySent = false;
                    }
                    continue;
                }
                break;
            }
            // Each Receive fills this 65535-byte buffer from offset 0; a ReceiveTimeoutException
            // still supplies the count of bytes received before the timeout.
            byte[] buffer = new byte[65535];
            bool isXmlCheckComplete = false;
            while (isCommandSuccessfullySent)
            {
                try
                {
                    DateTime BEGIN = DateTime.Now;
                    WriteLog(target, "XML Check Result (Attempt No " + (xmlCheckCount + 1).ToString() + "): Waiting for TCP response from device...", false);
                    int nBytes;
                    try
                    {
                        WriteLog(target, "Waiting for data (" + (xmlCheckCount + 1).ToString() + ")...", false);
                        Receive(s, buffer, 0, buffer.Length, checkParams.Timeout, out nBytes);
                        WriteLog(target, "Buffer filled (" + (xmlCheckCount + 1).ToString() + ")...", false);

                    }
                    catch (ReceiveTimeoutException ex)
                    {
                        nBytes = ex.Received;
                        WriteLog(target, "Waiting for data [timeout](" + (xmlCheckCount + 1).ToString() + ")... received = " + nBytes.ToString(), false);
                    }
                    // Only the bytes received are decoded, as ASCII.
                    string response = Encoding.ASCII.GetString(buffer, 0, nBytes);
                    WriteLog(target, "Response recieved: " + response, false);

                    // Same <CODE> scan as for the first reply, except that code 2000 marks
                    // completion and ends the scan before any later code is read; another code
                    // that maps to a message fails the upgrade.
                    if (!string.IsNullOrEmpty(response))
                    {
                        //check result code firstly
                        WriteLog(target, response, false);
                        int startInd = 0;
                        int endInd = response.Length;
                        while (startInd < endInd && startInd != -1)
                        {
                            int codeSInd = response.IndexOf("<CODE>");
                            startInd = response.IndexOf("</CODE>");
                            if (codeSInd >= 0 && startInd >= 0)
                            {
                                string resp = response.Substring(codeSInd + 6, startInd - (codeSInd + 6));
                                if (resp.Equals("2000"))
                                {
                                    isXmlCheckComplete = true;
                                    break;
                                }
                                else
                                {
                                    errMsg = GetErrorMessage(resp);
                                    if (errMsg.Length > 0)
                                    {
                                        isCommandSuccessfullySent = false;
                                        break;
                                    }
                                }
                            }
                            //Get the rest string
                            response = response.Substring(startInd + 1, endInd - (startInd + 1));
                            endInd = response.Length;
                        }
                    }
                    else
                    {
                        // When no data arrived, the iteration sleeps out the rest of the 30 s
                        // timeout, so each empty poll lasts at least that long; an empty read
                        // after 4 s is followed by a 26 s sleep.
                        DateTime END = DateTime.Now;
                        if ((END - BEGIN).TotalMilliseconds < checkParams.Timeout)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(Convert.ToInt32(checkParams.Timeout - (END - BEGIN).TotalMilliseconds));
                            }
                            catch (Exception ex)
                            {
                                WriteLog(target, "Caught exception: Reason: " + ex.Message);
                                return Finish(target, new UpgradeResult(OperationStatusInfo.Error, ex.Message));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(target, "WiseCore2FirmwareUpgrader caught exception. Reason: " + ex.Message, false);
                }
                // Exit order: completion code, then error code (the result says "Unknown Error"
                // and the device's message goes only to the log), then isFinished, then an SNMP
                // sysLocation answer, which is taken as the device being reachable again.
                if (isXmlCheckComplete)
                {
                    break;
                }
                if (errMsg.Length > 0)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + errMsg);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown Error"));
                }
                if (isFinished)
                {
                    break;
                }
                SnmpParams snmpCheckParams = new SnmpParams(target.SnmpParams.ToHashtable()); // Make copy SnmpParams. because SnmpParams is referenced type.
                if (deviceAccessor.SnmpGetSysLocation(snmpCheckParams) != null)
                {
                    WriteLog(target, "Checking device reboot...Device responded. Stop waiting XML status", false);
                    break;
                }
                
                WriteLog(target, "Checking device reboot...Device did not respond. Continuing waiting XML status...", false);
                
                // Color Table firmware gives up after 21 polls with no exit and ends as
                // DeviceOffline; other firmware leaves after 101 polls and still goes on to
                // CheckResult.
                xmlCheckCount++;

                if (isColorTableFirmware(this.Firmware))
                {
                    if (xmlCheckCount > 20)
                    {
                        WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        isCommandSuccessfullySent = false;
                        break;
                    }
                }
                else
                {
                    if (xmlCheckCount > 100)
                    {
                        // CheckResult will control network abort if device does not response to snmp.
                        break;
                    }
                }
            }


            // When isFinished is set, verification is skipped and the DeviceOffline result below
            // is returned.
            if (isCommandSuccessfullySent && !isFinished)
            {
                WriteLog(target, "Verifying results", 80);
                Thread.Sleep(800);
                UpgradeResult finalResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);
                for (i = 0; i < numFirmwares; i++)
                {
                    // Each part is verified on its own, and its result is stored under a key of
                    // address, part type and index, replacing any earlier entry with the same key.
                    var upgradeResult = CheckResult(target.SnmpParams, fwTypes[i], fwVers[i], target);

                    WriteLog(target, "Adding to results: target.Address = " + target.Address + "; firmwareTypes[i] = " + fwTypes[i] + "; upgradeResult.Message = " + upgradeResult.Message, false);
                    FirmwareResultKey resultKey = new FirmwareResultKey(target.Address, fwTypes[i], i);

                    if (this.Firmware.Results.ContainsKey(resultKey))
                        this.Firmware.Results[resultKey] = upgradeResult;
                    else
                        this.Firmware.Results.Add(resultKey, upgradeResult);

                    // A failure other than DeviceDoesNotSupportThisFirmware always replaces the
                    // combined result, so the last such failure wins;
                    // DeviceDoesNotSupportThisFirmware is kept only while nothing has failed yet.
                    // [Unsupported, Error] ends as Error, and [Error, Unsupported] stays Error.
                    if (upgradeResult.Result != OperationStatusInfo.Success)
                    {
                        // If there are many failures, don't show "Device doesn't support this firmware" to avoid confusion. 
                        // There should be only one result.
                        if (upgradeResult.Result != OperationStatusInfo.DeviceDoesNotSupportThisFirmware || 
                            (upgradeResult.Result == OperationStatusInfo.DeviceDoesNotSupportThisFirmware && finalResult.Result == OperationStatusInfo.Success))
                        {
                            finalResult.Result = upgradeResult.Result;
                            finalResult.Message = upgradeResult.Message;
                        }

                        // "No Response" is the message CheckResult sets when the device never
                        // answered; parts after this one get no entry in Firmware.Results.
                        if ("No Response".Equals(upgradeResult.Message))
                            // once the device goes off-line, it makes no sense to check result persistently
                            break;
                        else
                            WriteLog(target, "Upgrade failed. Reason: " + fwTypes[i] + "Cannot verify installed version.", false);
                    }
                }
                return Finish(target, finalResult);
            }
            // Reached when the address did not parse, every connection attempt failed, the Color
            // Table wait ran out, or isFinished was set.
            return Finish(target, new UpgradeResult(OperationStatusInfo.DeviceOffline, "No Response"));
        }

        /// <summary>
        /// Matches any category string that contains "Color Table", so a multi-part category with
        /// one Color Table part counts.
        /// </summary>
        private static bool isColorTableFirmware(Firmware fw)
        {
            return fw.Category.Contains("Color Table");
        }

        /// <summary>
        /// Codes in each family (12x1 plus 1521, 3x1, 5x1) are folded to one representative before
        /// lookup, so "1241" becomes "1211". Codes not in the table, "2000" among them, return an
        /// empty string, which callers read as no error. "501" maps to a non-empty message and so
        /// counts as an error.
        /// </summary>
        private static string GetErrorMessage(string errCode)
        {
            Dictionary<string, string> errDic = new Dictionary<string, string>();
            if (errCode.Equals("1211") || errCode.Equals("1221") 
                || errCode.Equals("1231") || errCode.Equals("1241") 
                || errCode.Equals("1251") || errCode.Equals("1261") 
                || errCode.Equals("1271") || errCode.Equals("1281") 
                || errCode.Equals("1291") || errCode.Equals("1521"))
            {
                errCode = "1211";
            }
            else if (errCode.Equals("301") || errCode.Equals("311") 
                || errCode.Equals("321") || errCode.Equals("331") 
                || errCode.Equals("341") || errCode.Equals("351") 
                || errCode.Equals("361") || errCode.Equals("371") 
                || errCode.Equals("381") || errCode.Equals("391"))
            {
                errCode = "301";
            }
            else if (errCode.Equals("501") || errCode.Equals("511") 
                || errCode.Equals("521") || errCode.Equals("531") 
                || errCode.Equals("541") || errCode.Equals("551") 
                || errCode.Equals("561") || errCode.Equals("571") 
                || errCode.Equals("581") || errCode.Equals("591"))
            {
                errCode = "501";
            }

            errDic["111"] = "Device cannot read host firmware file.";
            errDic["112"] = "Master file format error";
            errDic["113"] = "Master file version error";
            errDic["1101"] = "Device cannot read host firmware file.";
            errDic["1102"] = "Master file format error";
            errDic["1103"] = "Master file version error";
            errDic["1201"] = "Firmware file corrupt";
            errDic["1301"] = "Firmware file corrupt";
            errDic["1211"] = "Cannot write firmware file to device.";
            errDic["301"] = "Cannot write firmware file to device.";
            errDic["501"] = "Unknown error";
            if (errDic.ContainsKey(errCode))
            {
                return errDic[errCode];
            }
            return string.Empty;
        }

        /// <summary>
        /// Main-thread form, which keeps retrying up to the limit in the overload below.
        /// </summary>
        private UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target)
        {
            return CheckResult(snmpParams, firmwareType, firmwareVersion, target, true);
        }

        /// <summary>
        /// Uses SNMP protocol for firmware version checking.
        /// </summary>
        /// <param name="snmpParams"></param>
        /// <param name="firmwareType"></param>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        private UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target, bool isMainThread)
        {
            if (firmwareType == null)
            {
                throw new ArgumentNullException("firmwareType");
            }

            // With the loop test ++checkCount <= 120, the main thread makes up to 121 attempts,
            // each after a 1 s sleep; with isMainThread false only one attempt is made.
            int checkCount = 0;
            const int MAX_CHECK_COUNT = 120;

            UpgradeResult result = new UpgradeResult();
            string msgReason = "Unknown Error";
            OperationStatusInfo ret = OperationStatusInfo.DeviceError;
            bool isVersionMismatch = false;


            do
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message);
                    result.Result = OperationStatusInfo.Error;
                    result.Message = ex.Message;
                    return result;
                }

                WriteLog(target, string.Format((!isMainThread ? "SnmpThread" : "") + "checkResult: Attempt N{0}", checkCount + 1), false);

                // check version
                string version = GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target);

                // For Optional Language and Color Table parts whose master version ends with
                // Firmware.ResetVersion, an empty version from the device means success; other
                // cases fall through to the normal comparison. Parts listed in
                // Firmware.OTHER_FIRMWARES are accepted with no version check.
                if (firmwareType.Equals("Optional Language"))
                {
                    if (Firmware != null && !string.IsNullOrEmpty(Firmware.ResetVersion) &&
                        firmwareVersion != null && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    {
                        WriteLog(target, (!isMainThread ? "SnmpThread" : "") + "checkResult: This is Reset case!", false);
                        
                        if (version != null)
                        {
                            if (version.Length == 0)
                            {
                                result.Result = OperationStatusInfo.Success;
                                result.Message = " ";
                                return result;
                            }
                        }
                       
                    }
                    else//not a reset case, so device must reboot to finish upgrade
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (firmwareType.Contains("Color Table"))
                {
                    if (Firmware != null && !string.IsNullOrEmpty(Firmware.ResetVersion) &&
                        firmwareVersion != null && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    {
                        WriteLog(target, "checkResult: This is Reset case!", false);

                        if (version != null)
                        {
                            if (version.Length == 0)
                            {
                                result.Result = OperationStatusInfo.Success;
                                result.Message = " ";
                                return result;
                            }
                        }

                    }
                    else//not a reset case, so device must reboot to finish upgrade
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
                {
                    result.Result = OperationStatusInfo.Success;
                    result.Message = " ";
                    return result;
                }

                // A null version means no answer this time, so the loop retries; a non-null
                // version always ends the loop in one of the returns or the mismatch break.
                if (version != null)
                {
                    WriteLog(target, string.Format((!isMainThread ? "SnmpThread" : "") + "checkResult: Comparing versions for {0} firmware: Firmware version is [{1}], device version is [{2}], preUpgrade version is [{3}]", firmwareType, firmwareVersion, version, preUpgradeVersions[firmwareType]), false);
                    // An empty version means the device does not report this part.
                    if (string.IsNullOrEmpty(version))
                    {
                        WriteLog(target, "checkResult failed. Reason: Device doesn't support this firmware '" + firmwareType + "'", false);
                        return new UpgradeResult() {  Result = OperationStatusInfo.DeviceDoesNotSupportThisFirmware, Message = "Device doesn't support this firmware", DeviceVersion = version };
                    }

                    // compare models. the master file may contain firmware versions for the devices of different model.
                    if (firmwareVersion != null)
                    {
                        // Master versions starting with IB_FIRMWARE_PREFIX are rejected as
                        // unsupported before the model comparison.
                        if (firmwareVersion.StartsWith(IB_FIRMWARE_PREFIX))
                        {
                            WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {version}", false);
                            return new UpgradeResult() { Result = OperationStatusInfo.DeviceDoesNotSupportThisFirmware, Message = "Device doesn't support this firmware", DeviceVersion = version };
                        }

                        // The first six characters of the master and device versions are looked up
                        // as model keys; a missing entry or differing keys means the part belongs
                        // to another model.
                        ModelHandling.FirmwareItem masterFirmwareItem = ModelHandling.ModelHandler.Instance.GetFirmwareByKey(firmwareVersion.Substring(0, 6), false);
                        ModelHandling.FirmwareItem deviceFirmwareItem = ModelHandling.ModelHandler.Instance.GetFirmwareByKey(version.Substring(0, 6), false);
                        if (masterFirmwareItem == null || deviceFirmwareItem == null || !masterFirmwareItem.Key.Equals(deviceFirmwareItem.Key))
                        {
                            WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {version}", false);
                            return new UpgradeResult() { Result = OperationStatusInfo.DeviceDoesNotSupportThisFirmware, Message = "Device doesn't support this firmware", DeviceVersion = version };
                        }
                    }

                    // Success when VersionChanged reports a change for this part or the device
                    // version exactly equals the master version; otherwise it is a mismatch and
                    // the loop stops without retrying.
                    if (VersionChanged(firmwareType, version) || (firmwareVersion != null && firmwareVersion.Equals(version)))
                    {
                        result.Result = OperationStatusInfo.Success;
                        result.Message = " ";
                        return result;
                    }

                    isVersionMismatch = true;
                    break;
                }
            } while (++checkCount <= MAX_CHECK_COUNT && isMainThread);

            // Only a run in which every attempt returned null becomes DeviceOffline "No Response",
            // the message Upgrade uses to stop checking further parts; a mismatch keeps
            // DeviceError with "Unknown Error".
            if (!isVersionMismatch)
            {
                msgReason = "No Response";
                ret = OperationStatusInfo.DeviceOffline;
            }
            WriteLog(target, (!isMainThread ? "SnmpThread" : "") + "checkResult failed. Reason: " + msgReason, false);
            result.Result = ret;
            result.Message = msgReason;

            return result;
        }

        /// <summary>
        /// Compares equal-length versions case-insensitively, treating each 'X' in fileVersion as a
        /// wildcard, so "V1.2X" matches "v1.27"; null input or different lengths give false.
        /// </summary>
        private static bool versionsEquals(string fileVersion, string deviceVersion)
        {
            try
            {
                if (fileVersion == null || deviceVersion == null)
                {
                    return false;
                }
                if (fileVersion.Length != deviceVersion.Length)
                {
                    return false;
                }
                fileVersion = fileVersion.ToUpper();
                deviceVersion = deviceVersion.ToUpper();
                for (int i = 0; i < fileVersion.Length; i++)
                {
                    if (!fileVersion[i].Equals('X'))
                    {
                        if (!fileVersion[i].Equals(deviceVersion[i]))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
