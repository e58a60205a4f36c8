/*
 * Runs a network firmware upgrade on one device and then checks that it took effect. It checks
 * device status over SNMP and sends a KCFG command over TCP that names the firmware file on a
 * server. It then waits for the device to reboot by watching the SNMP sysUpTime value fall. For
 * most models it next reconnects over TCP and reads XML replies until one carries status code
 * 2000, while still polling sysUpTime; three model families skip this step. Finally CheckResult
 * verifies each type in the colon-separated Category and Version lists, and the results are stored
 * in Firmware.Results and merged into one result for Finish.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Result;
using VELRITIX.Utility.DomainModel;
using OBROVIK.Utility.Common;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using Convert = System.Convert;
using System.Text;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Log;
using OperationStatus = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// The model-family checks at the bottom (isCassiopea, isDolphinNet, is5thPlus, isSaturn,
    /// isDiscovery2) decide which waits apply and how long they last.
    /// </summary>
    internal class WiseCore3FirmwareUpgrader : FirmwareUpgrader
    {
        #region Constructor

        /// <summary>
        /// Hands the firmware and the forceIPv4 flag to the base upgrader unchanged; this class
        /// keeps no state of its own beyond what the base holds.
        /// </summary>
        public WiseCore3FirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        #endregion //Constructor

        #region Public Methods

        /// <summary>
        /// Uploads firmware to printer
        /// </summary>
        /// <param name="target">Upgrade target parameters</param>
        /// <param name="serverAgentInfo">Serve agent info parameters</param>
        /// <returns>Operation status on finish; on success "successMessage" in arguments is TaskResult.OperationStatus.SUCCESS + "__0" </returns>

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");

            // Category and Version are parallel colon-separated lists, and empty segments are
            // dropped, so "A::B" gives two entries. Only the first Math.Min of the two counts is
            // logged and later verified; three types with two versions verify just two.
            string[] types = Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string[] versions = Firmware.Version.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // A non-empty Optional marks optional firmware; the flag is passed to the pre-upgrade
            // version read.
            bool isOptFw = !String.IsNullOrEmpty(Firmware.Optional);

            int size = Math.Min(types.Length, versions.Length);
            for (int count = 0; count < size; count++)
            {
                WriteLog(target, types[count] + " : " + versions[count], false);
            }

            // Called before any command is sent, so it runs while the device still has its old
            // firmware.
            ObtainPreUpgradeVersions(types, target, isOptFw);

            /// <value>Firmware upgrade successful or failed</value>

            bool isUpgradeSuccessful = true;

            // Nothing in this method fills this string before the check below, so a failed TCP
            // send is reported as "Unknown Error".
            string updatingErrStr = String.Empty;

            // The same communicator serves the TCP command and every SNMP poll that follows,
            // including the verification phase.
            var communicator = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                // The numeric argument is the progress figure, which rises through 10, 20, 30, 40
                // and finally 80 as the stages pass.
                WriteLog(target, "Authenticated", 10);

                Thread.Sleep(800);

                string deviceMarkInfo;
                // The upgrade is refused only when the status check fails and also yields a status
                // text; a failure with a null text lets the upgrade go on.
                if (!IsStatusUpgradable(target.SnmpParams, out deviceMarkInfo) && deviceMarkInfo != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.InvalidData, $"Device status error ({deviceMarkInfo})"));
                }
                WriteLog(target, "Device is ready", 20);

                Thread.Sleep(800);

                string workCmd;
                string firmwareFileName;
                try
                {
                    firmwareFileName = Firmware.FirmwareFileInfoName;
                    // The command carries the server URL, the file path and the firmware file
                    // name, and ends with EXIT. Reading FirmwareFileInfoName can raise
                    // HttpServerException, which ends the upgrade with GeneralError "Unknown
                    // error".
                    workCmd = $"!R! KCFG \"UPDT\", \"network\",\"mix\",\"{serverAgentInfo.ServerUrl}\",\"{serverAgentInfo.FilePath}\",\"{firmwareFileName}\";EXIT;";
                }
                catch (HttpServerException ex)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.GeneralError, "Unknown error"));
                }

                var tp = target.TcpParams;
                // The command send gets a 12-second TCP timeout.
                tp.Timeout = 12000;
                WriteLog(target, "Sending command to device. Command: " + workCmd, false);
                // Success here means only that the write returned ErrorStatus 0; whether the new
                // firmware is actually installed is checked much later.
                isUpgradeSuccessful = communicator.TcpWriteData(tp, workCmd).ErrorStatus == 0;

                WriteLog(target, "Initiating upgrade", 30);

                Thread.Sleep(800);

                WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);

                // Any exception from the status check through the command send ends the upgrade
                // through CreateErrorResult, before the reboot wait starts.
                return Finish(target, CreateErrorResult(ex));
            }

            if (!isUpgradeSuccessful)
            {
                if (updatingErrStr.Length == 0) updatingErrStr = "Unknown Error";

                return Finish(target, new UpgradeResult(OperationStatusInfo.GeneralError, updatingErrStr));
            }

            //Waiting while device is reloading
            var snmpParams = new SnmpParams(target.SnmpParams.ToHashtable()) { Timeout = 2000, Retry = 1 };

            // sysUpTime starts at -1, so the first non-negative reading is stored rather than
            // taken as a drop. A later reading lower than the stored one means the uptime counter
            // restarted, which is read as a reboot. Example: readings 5000, 5100, then 30 give 30
            // < 5100, so rebooted becomes true.
            long sysUpTime = -1;
            bool rebooted = false;

            // Polls with a 2 s SNMP timeout, one retry and a 500 ms pause; the loop has no exit
            // condition and ends only through a break.
            for (int i = 0; ; i++)
            {
                WriteLog(target, $"Waiting device reboot...{i} iteration", false);
                string workStr = null;
                var snmpResult = communicator.SnmpGetSysUpTimeSnmpData(snmpParams);
                if (snmpResult.OpStatus == OperationStatus.Success)
                {
                    workStr = snmpResult.ToValue(0).ToString();
                }

                if (workStr == null)
                {
                    // A missing value ends the wait, except when it comes from a connection error
                    // on a Cassiopea, DolphinNet or 5thPlus model. For those models the loop keeps
                    // waiting through connection errors.
                    if ((snmpResult.OpStatus != OperationStatus.ConnectionError) || ((snmpResult.OpStatus == OperationStatus.ConnectionError) && ((!isCassiopea(target)) && (!isDolphinNet(target)) && (!is5thPlus(target)))))
                    {
                        WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                        break;
                    }
                }

                // TryParse fails on null, so an unanswered poll leaves the stored sysUpTime as it
                // was.
                if (Int64.TryParse(workStr, out long val))
                {
                    if (val < sysUpTime)
                    {
                        WriteLog(target, $"Waiting device reboot...Device's sysUpTime is {val} < {sysUpTime}. Device rebooted. Breaking...", false);
                        rebooted = true;
                        sysUpTime = val;
                        break;
                    }
                    sysUpTime = val;
                }

                // Iteration caps are 3600 polls for the three families and 360 for the others. At
                // 500 ms per pause that is about 30 and 3 minutes, plus any time spent in SNMP
                // timeouts.
                if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target))
                {
                    if (i > 3600)
                    {
                        WriteLog(target, $"Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
                        break;
                    }
                }
                else
                {
                    if (i > 360)
                    {
                        WriteLog(target, $"Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }
                }

                // On a connection error both this line and the "responded" line below are logged,
                // the latter with an empty value.
                if (snmpResult.OpStatus == OperationStatus.ConnectionError)
                {
                    WriteLog(target, "Waiting device reboot...Connection problem. Device do not respond via SNMP. Waiting...", false);
                }

                WriteLog(target, $"Waiting device reboot...Device responded {workStr}. Waiting...", false);

                Thread.Sleep(500);
            }

            var isUpgradeXmlCheckingSkipped = false;

            // XML status phase: reconnect over TCP and wait for the device to report the write
            // result. It runs only for models outside the three families.
            if (!isCassiopea(target) && !isDolphinNet(target) && !is5thPlus(target))
            {
                int repeat = 0;
                bool isXMLResultRetrieved = false;
                updatingErrStr = "";
                IPAddress remoteIpAddress;

                var tp = target.TcpParams;
                tp.Timeout = 10000;

                // If Address is not an IP literal, isUpgradeSuccessful becomes false. Both loops
                // below are then skipped and the result is GeneralError "No Response"; the socket
                // is still created, with the IPv4 family.
                if (!IPAddress.TryParse(tp.Address, out remoteIpAddress))
                {
                    isUpgradeSuccessful = false;
                }
                using Socket socket = new Socket(remoteIpAddress?.AddressFamily ?? AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.SendTimeout = tp.Timeout;
                socket.ReceiveTimeout = tp.Timeout;

                int tr = 0;
                // Tries to connect once a second. After 121 failed attempts (tr > 120) the upgrade
                // is marked failed and the loop ends on its own condition. A set isFinished leaves
                // the loop without connecting.
                while (isUpgradeSuccessful)
                {
                    try
                    {
                        if (isFinished)
                        {
                            break;
                        }
                        WriteLog(target, $"Establishing connection [Sleeping]({tr + 1})...", false);
                        Thread.Sleep(1000);

                        WriteLog(target, $"Establishing connection [Connecting]({tr + 1})...", false);

                        socket.Connect(remoteIpAddress, tp.Port);
                        WriteLog(target, "Connected...", false);
                    }
                    catch (Exception)
                    {
                        WriteLog(target, $"Establishing connection [Exception]({tr + 1})...", false);
                        tr++;
                        if (tr > 120)
                        {
                            isUpgradeSuccessful = false;
                        }
                        continue;
                    }
                    // Reached only after Connect succeeds without throwing.
                    break;
                }

                /// <value>Buffer for data obtained from printer</value>

                byte[] packetReceivedFromPrinter = new byte[65535];

                ///<summary>If device rebooted after firmware upgrade, then we update sysUpTime accordingly</summary>
                if (rebooted)
                {
                    // After a reboot seen above, the uptime is read again. The second reboot check
                    // below then compares against the restarted counter, not the value from before
                    // the reboot.
                    var result = communicator.SnmpGetSysUpTime(snmpParams);
                    if ((result != null) && Int64.TryParse(result, out long val))
                    {
                        sysUpTime = val;
                    }
                }

                // Each pass reads one reply, looks for code 2000 and then polls sysUpTime. The
                // loop ends on code 2000, on isFinished, on an SNMP answer when no reboot was
                // seen, on a second uptime drop, or at the repeat caps.
                while (isUpgradeSuccessful)
                {
                    try
                    {
                        if (isFinished)
                        {
                            break;
                        }
                        // The start time is used to pad a pass that received nothing, so it lasts
                        // the full timeout.
                        DateTime wtzXmlResultCheckStart = DateTime.Now;

                        WriteLog(target, $"XML Check Result (Attempt No {repeat + 1}): Waiting for TCP response from device...", false);
                        int received;
                        try
                        {
                            WriteLog(target, $"Waiting for data ({repeat + 1})...", false);
                            // Fills at most the 65535-byte buffer within tp.Timeout (10 s). On a
                            // timeout the exception still carries the number of bytes that
                            // arrived, so partial data is parsed too.
                            FirmwareUpgrader.Receive(socket, packetReceivedFromPrinter, 0, packetReceivedFromPrinter.Length, tp.Timeout, out received);
                            WriteLog(target, $"Buffer filled ({repeat + 1})...", false);
                        }
                        catch (ReceiveTimeoutException ex)
                        {
                            received = ex.Received;
                            WriteLog(target, $"Waiting for data [timeout]({repeat + 1})... received = {received}", false);
                        }

                        // Each pass overwrites the buffer from offset 0, so only this pass's bytes
                        // are decoded.
                        string xmlResult = Encoding.ASCII.GetString(packetReceivedFromPrinter, 0, received);

                        WriteLog(target, "Response recieved: " + xmlResult, false);

                        if (!String.IsNullOrEmpty(xmlResult))
                        {
                            WriteLog(target, xmlResult, false);

                            int indexEnd = 0;
                            int xmlResultLength = xmlResult.Length;
                            // Scans every <CODE>…</CODE> pair in the reply. Example:
                            // "<CODE>1000</CODE><CODE>2000</CODE>" yields 1000 first and is then
                            // cut to "/CODE><CODE>2000</CODE>", which yields 2000. The loop stops
                            // when no closing tag remains, because indexEnd becomes -1.
                            while ((indexEnd < xmlResultLength) && (indexEnd != -1))
                            {
                                int indexStart = xmlResult.IndexOf("<CODE>");
                                indexEnd = xmlResult.IndexOf("</CODE>");
                                // Offset 6 is the length of "<CODE>". The code is empty when
                                // either tag is missing.
                                string statusCode = indexStart >= 0 && indexEnd >= 0 ? xmlResult.Substring(indexStart + 6, indexEnd - (indexStart + 6)) : string.Empty;

                                if (statusCode.Equals("2000"))
                                {
                                    // If we get such a response, then this means firmware was successfully written
                                    isXMLResultRetrieved = true;
                                    break;
                                }
                                else
                                {
                                    xmlResult = xmlResult.Substring(indexEnd + 1, xmlResultLength - (indexEnd + 1));
                                    xmlResultLength = xmlResult.Length;
                                }
                            }
                        }
                        else
                        {
                            // An empty read sleeps out the rest of tp.Timeout, so each pass lasts
                            // at least that long. For example, a read that returns after 3000 ms
                            // of a 10000 ms timeout is followed by a 7000 ms sleep.
                            DateTime wtzXmlResultCheckEnd = DateTime.Now;

                            if ((wtzXmlResultCheckEnd - wtzXmlResultCheckStart).TotalMilliseconds < tp.Timeout)
                            {
                                try
                                {
                                    Thread.Sleep(Convert.ToInt32(tp.Timeout - (wtzXmlResultCheckEnd - wtzXmlResultCheckStart).TotalMilliseconds));
                                }
                                catch (Exception ex)
                                {
                                    WriteLog(target, "Caught exception: Reason: " + ex.Message);
                                    return Finish(target, new UpgradeResult(OperationStatusInfo.GeneralError, ex.Message));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions inside a pass are only logged, and the pass still goes on to
                        // the reboot check and the repeat count.
                        WriteLog(target, "WiseCore3FirmwareUpgrader caught exception.\n" + ex.Message, false);
                    }

                    if (isXMLResultRetrieved) break;

                    if (updatingErrStr.Length > 0)
                    {
                        WriteLog(target, "Upgrade failed. Reason: " + updatingErrStr);
                        return Finish(target, new UpgradeResult(OperationStatusInfo.GeneralError, "Unknown error"));
                    }

                    // Here we check if device rebooted (not respond via SNMP sysUpTime).

                    if (isFinished)
                    {
                        break;
                    }
                    // Any SNMP answer, when no earlier reboot was seen, ends the XML wait and
                    // marks it skipped, which shortens the later settle time to 5 s. After a seen
                    // reboot, only a further drop in uptime ends the wait; otherwise the stored
                    // value is updated.
                    string workStr = communicator.SnmpGetSysUpTime(snmpParams);
                    if (workStr != null)
                    {
                        WriteLog(target, $"Checking device reboot (2nd time)...Device responded {workStr}", false);
                        if (!rebooted)
                        {
                            WriteLog(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false);
                            isUpgradeXmlCheckingSkipped = true;
                            break;
                        }

                        if (Int64.TryParse(workStr, out long val))
                        {
                            if (val < sysUpTime)
                            {
                                WriteLog(target, $"Waiting device reboot (2nd time)...Device's sysUpTime is {val} < {sysUpTime}. Device rebooted. Breaking...", false);
                                break;
                            }
                            sysUpTime = val;
                        }
                    }

                    WriteLog(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);

                    repeat++;

                    //If upgraded ColorTable is not recieved -> retrying too long or no response -> upgrade is failed.
                    if (IsColorTableFirmware(Firmware) && repeat > 60)
                    {
                        // Color Table firmware gives up after 61 passes without code 2000 and
                        // fails the whole upgrade.
                        WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        isUpgradeSuccessful = false;
                        break;
                    }

                    // Other cases stop after 55 passes on Discovery2 and 109 otherwise, without
                    // marking a failure, so version verification still runs.
                    if (repeat > (isDiscovery2(target) ? 54 : 108))
                        break;
                }
            }
            else
            {
                // The three families never wait for an XML status; this only selects the shorter 5
                // s settle time below.
                isUpgradeXmlCheckingSkipped = true;
            }

            // Verification runs only when nothing has failed and isFinished is not set; any other
            // path returns GeneralError "No Response".
            if (isUpgradeSuccessful && (!isFinished))
            {
                WriteLog(target, "Verifying results", 80);
                // Then get results of the upgrade from printer via SNMP
                // Give it time to restart
                try
                {
                    // The device gets 5 s to settle if the XML check was skipped, 40 s if it ran.
                    Thread.Sleep(isUpgradeXmlCheckingSkipped ? 5000 : 40000);
                }
                catch (Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message);
                }
                UpgradeResult finalResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);

                for (int i = 0; i < size; i++)
                {
                    // Optional cassettes are checked and stored by the helper, which also updates
                    // finalResult, so the storing and merging below are skipped for them.
                    if (types[i].Equals("Optional Cassette"))
                    {
                        CheckOptionalCassettesVersion(target, versions[i], ref finalResult, i);
                        continue;
                    }

                    UpgradeResult upgradeResult = CheckResult(target.SnmpParams, types[i], versions[i], target);
                    WriteLog(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {types[i]}; upgradeResult.Message = {upgradeResult.Message}", false);
                    // The key combines address, type and list position, so a type listed twice
                    // keeps two entries; an existing entry under the same key is replaced.
                    var firmwareResultKey = new FirmwareResultKey(target.Address, types[i], i);
                    if (Firmware.Results.ContainsKey(firmwareResultKey))
                    {
                        Firmware.Results[firmwareResultKey] = upgradeResult;
                    }
                    else
                    {
                        Firmware.Results.Add(firmwareResultKey, upgradeResult);
                    }

                    if (upgradeResult.Result != OperationStatusInfo.Success)
                    {
                        // InvalidFirmwareFileVersion is taken only while finalResult is still
                        // Success; every other failure always overwrites it. Example: A returns
                        // InvalidFirmwareFileVersion and B returns DecryptError, so the final
                        // result is DecryptError.
                        if ((((int)upgradeResult.Result) != (int)OperationStatusInfo.InvalidFirmwareFileVersion) || ((((int)upgradeResult.Result) == (int)OperationStatusInfo.InvalidFirmwareFileVersion) && (finalResult.Result == OperationStatusInfo.Success)))
                        {
                            finalResult.Result = upgradeResult.Result;
                            finalResult.Message = upgradeResult.Message;
                        }
                        // "No Response" means CheckResult got no version in 121 attempts. The
                        // remaining types are then not checked, since each of them could also wait
                        // through the full attempt count.
                        if ("No Response".Equals(upgradeResult.Message))
                        {
                            break;
                        }
                        WriteLog(target, "Upgrade failed. Reason: " + types[i] + "; Cannot verify installed version.", false);
                    }
                }
                return Finish(target, finalResult);
            }
            else
            {
                return Finish(target, new UpgradeResult(OperationStatusInfo.GeneralError, "No Response"));
            }
        }

        /// <summary>
        /// Checks cassettes 2, 3 and 4 in order against one version and stops at the first whose
        /// device version comes back empty. Cassette 2 is stored under "Optional Cassette" at
        /// index, and cassettes 3 and 4 under their own names at index+1 and index+2. Each failure
        /// overwrites finalResult, so the last failing cassette decides the result.
        /// </summary>
        protected void CheckOptionalCassettesVersion(UpgradeTarget target, string firmwareVersion, ref UpgradeResult finalResult, int index)
        {
            var allResult = CheckResult(target.SnmpParams, "Optional Cassette 2", firmwareVersion, target);
            WriteLog(target, $"Checking Optional Cassette 2 firmware for {target.Address}...{allResult.Message}; Device version is [{allResult.DeviceVersion}]", false);
            // With an empty device version the cassette 2 result is still stored and can still
            // fail the upgrade, but cassettes 3 and 4 are never queried.
            if (string.IsNullOrEmpty(allResult.DeviceVersion))
            {
                var fwResultKey = new FirmwareResultKey(target.Address, "Optional Cassette", index);
                if (Firmware.Results.ContainsKey(fwResultKey))
                {
                    Firmware.Results[fwResultKey] = allResult;
                }
                else
                {
                    Firmware.Results.Add(fwResultKey, allResult);
                }

                if (allResult.Result != OperationStatusInfo.Success)
                {
                    WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
                    finalResult.Result = allResult.Result;
                    finalResult.Message = allResult.Message;
                }
                return;
            }

            var workResult = allResult;

            var fwKey = new FirmwareResultKey(target.Address, "Optional Cassette", index);
            if (Firmware.Results.ContainsKey(fwKey))
            {
                Firmware.Results[fwKey] = workResult;
            }
            else
            {
                Firmware.Results.Add(fwKey, workResult);
            }

            if (workResult.Result != OperationStatusInfo.Success)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");

                finalResult.Result = workResult.Result;
                finalResult.Message = workResult.Message;
            }

            allResult = CheckResult(target.SnmpParams, "Optional Cassette 3", firmwareVersion, target);
            WriteLog(target, $"Checking Optional Cassette 3 firmware for {target.Address}...{allResult.Message}; Device version is [{allResult.DeviceVersion}]", false);
            // A missing cassette 3 ends the checks, so cassette 4 is never queried without it.
            if (string.IsNullOrEmpty(allResult.DeviceVersion)) return;

            workResult = allResult;

            fwKey = new FirmwareResultKey(target.Address, "Optional Cassette 3", index+1);
            if (Firmware.Results.ContainsKey(fwKey))
            {
                Firmware.Results[fwKey] = workResult;
            }
            else
            {
                Firmware.Results.Add(fwKey, workResult);
            }

            if (workResult.Result != OperationStatusInfo.Success)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");

                finalResult.Result = workResult.Result;
                finalResult.Message = workResult.Message;
            }

            allResult = CheckResult(target.SnmpParams, "Optional Cassette 4", firmwareVersion, target);
            WriteLog(target, $"Checking Optional Cassette 4 firmware for {target.Address}...{allResult.Message}; Device version is [{allResult.DeviceVersion}]", false);
            if (string.IsNullOrEmpty(allResult.DeviceVersion)) return;

            workResult = allResult;

            fwKey = new FirmwareResultKey(target.Address, "Optional Cassette 4", index+2);
            if (Firmware.Results.ContainsKey(fwKey))
            {
                Firmware.Results[fwKey] = workResult;
            }
            else
            {
                Firmware.Results.Add(fwKey, workResult);
            }

            if (workResult.Result != OperationStatusInfo.Success)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");

                finalResult.Result = workResult.Result;
                finalResult.Message = workResult.Message;
            }
        }

        /// <summary>
        /// Category can hold several colon-separated types, so this is true when any of them
        /// contains "Color Table", for example "Main:Color Table A".
        /// </summary>
        protected static bool IsColorTableFirmware(Firmware fw)
        {
            return fw.Category.Contains("Color Table");
        }
        #endregion //Public Methods

        #region Protected Methods

        protected UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion,
                                            UpgradeTarget target)
        {
            // isMainThread affects only the "SnmpThread" prefix on some log lines.
            return CheckResult(snmpParams, firmwareType, firmwareVersion, target, true);
        }

        protected UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion,
                                            UpgradeTarget target, bool isMainThread)
        {
            if (firmwareType == null)
            {
                throw new ArgumentNullException("firmwareType");
            }

            int attempt = 0;
            // Passed to GetFirmwareVersion so optional firmware is read the same way as before the
            // upgrade.
            bool isOptFw = !String.IsNullOrEmpty(Firmware.Optional);

            UpgradeResult result = new UpgradeResult();
            string reason = " Reason: Cannot verify installed version.";
            OperationStatusInfo operationStatus = OperationStatusInfo.Aborted;

            /// <value>Time to sleep between attempts in ms.</value>
            int sleepMsec = 1000;
            // Each attempt sleeps 1 s, or 5 s on the four named families. Over up to 121 attempts
            // that is about 2 or 10 minutes, plus SNMP time.
            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target))
            {
                sleepMsec = 5000;
            }

            string deviceVersion;

            do
            {
                try
                {
                    Thread.Sleep(sleepMsec);
                }
                catch (Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message);
                    result.Result = OperationStatusInfo.GeneralError;
                    result.Message = ex.Message;
                    return result;
                }
                WriteLog(target, $" checkResult: Attempt N{attempt + 1}", false);

                // A null version counts as no answer and is the only case that leads to another
                // attempt; any non-null value ends the loop with either a return or the break
                // below.
                deviceVersion = GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target, isOptFw);

                if (firmwareType.Equals("Optional Language"))
                {
                    // For a reset version (the firmware version ends with Firmware.ResetVersion),
                    // an empty device version counts as success. Otherwise an empty version
                    // reaches the check below and is rejected as unsupported.
                    if ((!String.IsNullOrEmpty(Firmware?.ResetVersion)) && (firmwareVersion != null) && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    {
                        WriteLog(target, (isMainThread ? "" : "SnmpThread") + " checkResult: This is Reset case!", false);
                        if ((deviceVersion != null) && (deviceVersion.Length == 0))
                        {
                            result.Result = OperationStatusInfo.Success;
                            result.Message = " ";
                            return result;
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (firmwareType.Contains("Color Table"))
                {
                    if ((!String.IsNullOrEmpty(Firmware?.ResetVersion)) && (firmwareVersion != null) && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    {
                        WriteLog(target, "checkResult: This is Reset case!", false);
                        if ((deviceVersion != null) && (deviceVersion.Length == 0))
                        {
                            result.Result = OperationStatusInfo.Success;
                            result.Message = " ";
                            return result;
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
                {
                    // Types in OTHER_FIRMWARES succeed after the first sleep and read, whatever
                    // version the device reports.
                    result.Result = OperationStatusInfo.Success;
                    result.Message = " ";
                    return result;
                }

                if (deviceVersion != null)
                {
                    WriteLog(target, $"{(isMainThread ? "" : "SnmpThread")} checkResult: Comparing versions for {firmwareType} firmware: Firmware version is [{firmwareVersion}], device version is [{deviceVersion}]", false);
                    // An empty device version means the device reports nothing for this type, so
                    // it is rejected without comparing.
                    if (string.IsNullOrEmpty(deviceVersion))
                    {
                        WriteLog(target, $"checkResult failed. Reason: Device doesn't support this firmware '" + firmwareType + "'", false);
                        return new UpgradeResult
                        {
                            Result = OperationStatusInfo.InvalidFirmwareFileVersion,
                            Message = "Device doesn't support this firmware",
                            DeviceVersion = deviceVersion
                        };
                    }

                    if (firmwareVersion != null)
                    {
                        // Versions starting with IB_FIRMWARE_PREFIX are always rejected as
                        // unsupported.
                        if (firmwareVersion.StartsWith(IB_FIRMWARE_PREFIX))
                        {
                            WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {deviceVersion}", false);
                            return new UpgradeResult
                            {
                                Result = OperationStatusInfo.InvalidFirmwareFileVersion,
                                Message = "Device doesn't support this firmware",
                                DeviceVersion = deviceVersion
                            };
                        }

                        // A version shorter than 6 characters is treated as unsupported.
                        // Their 6-character prefixes must map to the same known firmware family
                        // for the check to continue.
                        var firmwareItem = firmwareVersion.Length >= 6 ? ModelHandler.Instance.GetFirmwareByKey(firmwareVersion.Substring(0, 6)) : null;
                        // Example: "ABCDEF12" against "ABCDEF34" looks up "ABCDEF" twice. Both
                        // lookups must find an item, and the keys of the two found items must be
                        // equal.
                        var firmwareDevice = deviceVersion.Length >= 6 ? ModelHandler.Instance.GetFirmwareByKey(deviceVersion.Substring(0, 6)) : null;
                        if ((firmwareItem == null) || (firmwareDevice == null))
                        {
                            WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {deviceVersion}", false);
                            return new UpgradeResult
                            {
                                Result = OperationStatusInfo.InvalidFirmwareFileVersion,
                                Message = "Device doesn't support this firmware",
                                DeviceVersion = deviceVersion
                            };
                        }
                        else
                        {
                            if (!firmwareItem.Key.Equals(firmwareDevice.Key))
                            {
                                WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {deviceVersion}", false);
                                return new UpgradeResult
                                {
                                    Result = OperationStatusInfo.InvalidFirmwareFileVersion,
                                    Message = "Device doesn't support this firmware",
                                    DeviceVersion = deviceVersion
                                };
                            }
                        }                                            
                    }
                    
                    // Most types need exact string equality; Optional Language uses
                    // CheckOptionalLanguages instead. A non-null device version that fails this
                    // test ends the loop with Aborted and "Cannot verify installed version", with
                    // no retry.
                    if (((VersionChanged(firmwareType, deviceVersion)) || (firmwareVersion != null)) && ((!firmwareType.Equals("Optional Language")) ? (firmwareVersion.Equals(deviceVersion)) : (CheckOptionalLanguages(firmwareVersion, deviceVersion))))
                    {
                        result.Result = OperationStatusInfo.Success;
                        result.Message = " ";
                        result.DeviceVersion = deviceVersion;
                        return result;
                    }

                    break;
                }

                attempt++;
            } while (attempt <= 120);

            // Reached only when all 121 reads returned null. It is reported as DecryptError with
            // "No Response", and Upgrade then stops checking further types.
            if (attempt > 120)
            {
                reason = "No Response";
                operationStatus = OperationStatusInfo.DecryptError;
            }

            WriteLog(target, (isMainThread ? "" : "SnmpThread") + " checkResult failed. Reason: " + reason, false);

            result.Result = operationStatus;
            result.Message = reason;
            result.DeviceVersion = deviceVersion;
            return result;
        }

        /// <summary>
        /// Check by model name
        /// </summary>
        /// <param name="target">Used to get Model Name</param>
        /// <returns>True if printer Model is equals to Cassiopea</returns>
        protected static bool isCassiopea(UpgradeTarget target)
        {
            // A null target or model name yields false, so the default (non-family) timing is
            // used.
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName,
                                                    Firmware.CODENAME_CASSIOPEA);
        }

        protected static bool isDolphinNet(UpgradeTarget target)
        {
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName,
                                                    Firmware.CODENAME_DOLPHIN_NET);
        }

        protected static bool is5thPlus(UpgradeTarget target)
        {
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName,
                                                    Firmware.CODENAME_5TH_PLUS);
        }

        protected static bool isSaturn(UpgradeTarget target)
        {
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName,
                                                    Firmware.CODENAME_SATURN);
        }

        protected static bool isDiscovery2(UpgradeTarget target)
        {
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename(target.ModelName,
                                                    Firmware.CODENAME_DISCOVERY2);
        }

        /// <summary>
        /// Polls status and sysUpTime up to 11 times, sleeping 1 s, or 5 s on the four families,
        /// before each poll. It returns true as soon as both answers are non-empty.
        /// </summary>
        protected bool EstablishConnection(UpgradeTarget target,IDeviceCommunicator communicator)
        {
            bool result;

            int sleepMsec = 1000;
            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target))
            {
                sleepMsec = 5000;
            }

            int attempt = 0;

            do
            {
                // attempt is incremented before the check, so the condition attempt <= 10 allows
                // 11 passes in all.
                attempt++;
                try
                {
                    Thread.Sleep(sleepMsec);
                }
                catch (Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message);
                }

                var statusStr = communicator.SnmpGetStatus(target.SnmpParams);

                var sysUpTime = communicator.SnmpGetSysUpTime(target.SnmpParams);

                // Both values must be non-empty; an answer to only one of the two queries still
                // counts as not connected.
                result = !String.IsNullOrEmpty(statusStr) && (!String.IsNullOrEmpty(sysUpTime));

            } while ((!result) && (attempt <= 10));

            return result;
        }
        #endregion //Protected Methods
    }
}
