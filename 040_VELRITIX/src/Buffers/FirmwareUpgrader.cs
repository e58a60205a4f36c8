/*
 * Runs a network firmware upgrade on one device and then checks what the device reports as
 * installed. Upgrade first checks readiness over SNMP and sends a PJL KUPGRADE command over TCP
 * that tells the device which binary to fetch and from which server. It then polls SNMP sysUpTime
 * to spot a reboot. For most models it next opens a TCP socket and waits for an XML
 * <CODE>2000</CODE> reply or a second reboot. Finally CheckResult compares each requested
 * component version with the device's version and writes one entry per component into
 * firmware.Results. The inherited firmware field and hasFinished flag are shared across all steps,
 * and hasFinished is checked inside every wait loop so the upgrade can stop early.
 */
using System;
using System.Text;
using System.Net.Sockets;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using System.Threading;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using System.Net;

namespace Buffers
{
    /// <summary>
    /// Firmware-specific upgrade flow layered on FirmwareUpgrader2, whose Log, Finish and query
    /// helpers it relies on.
    /// </summary>
    class FirmwareUpgrader : FirmwareUpgrader2
    {
        /// <summary>
        /// The firmware package passed here becomes the inherited firmware field, which Upgrade and
        /// CheckResult read and whose Results dictionary collects the outcome of each component.
        /// </summary>
        public FirmwareUpgrader(Firmware firmware, bool manual) : base(firmware, manual) { }

        /// <summary>
        /// Every exit goes through Finish. The early exits are a device status error, a rejected
        /// command and an exception before the reboot wait. Otherwise the result is NoResponse when
        /// the download could not proceed or hasFinished was set, or the merged outcome of
        /// verifying each component.
        /// </summary>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            Log(target, "Firmware upgrade started.");

            // Category and Version are colon-separated lists paired by position. For example,
            // Category "Main:Panel" with three versions gives cnt = 2, so the third version is
            // ignored here and again in the final verification loop.
            string[] firmwareTypes = firmware.Category.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string[] firmwareVersions = firmware.Version.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            int cnt = Math.Min(firmwareTypes.Length, firmwareVersions.Length);
            for (int i = 0; i < cnt; i++)
            {
                Log(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }

            // Called with every parsed type before any command is sent to the device.
            QueryAllFirmwares(firmwareTypes, target);

            // proceedWithFirmwareDownload becomes true only when the device accepts the TCP
            // command. It is then reused to gate the socket connect loop, the XML wait loop and
            // the final verification.
            bool proceedWithFirmwareDownload = false;
            string commandMessage = "";
            IDeviceCommunicator deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                Log(target, "Authenticated", 10);

                Thread.Sleep(800);

                // Check SNMP reply PrinterStatus with Master or PPM model.
                string result;
                // Only a non-null status string aborts with DeviceStatusError. When the check
                // fails but result is null, the flow carries on as if the device were ready.
                if (!IsPrinterReady(target.SnmpParams, out result))
                {
                    if (null != result)
                    {
                        return (Finish(target, new UpgradeResult(OperationStatusInfo.DeviceStatusError, "Device status error (" + result + ")")));
                    }
                }

                Log(target, "Device is ready", 20);

                Thread.Sleep(800);


                string cmd;
                string firmwareVersion;
                try
                {
                    // Only the first version in the list is sent to the device, and its characters
                    // at positions 4 and 5 become TYPE. A version shorter than six characters
                    // throws ArgumentOutOfRangeException, which the inner handler does not catch,
                    // so the outer catch turns it into a result through ToUpgradeResult.
                    firmwareVersion = firmwareVersions[0];
                    var fileType = firmwareVersion.Substring(4, 2);

                    // The command names the binary through FirmwareBinaryFileInfoName and gives
                    // the device the server URL and subnet from serverAgentInfo, so the device
                    // itself fetches the image. The trailing newline ends the PJL line.
                    cmd = string.Format("@PJL KUPGRADE MODE=\"02\" VERSION=\"{0}\" FILE=\"{1}\" TYPE=\"{2}\" SERVER=\"{3}\" SUBNET=\"{4}\" \n",
                        firmwareVersion,
                        firmware.FirmwareBinaryFileInfoName,
                        fileType,
                        serverAgentInfo.ServerUrl,
                        serverAgentInfo.ServerSubnet);
                }
                catch (HttpServerException e)
                {
                    Log(target, "Upgrade failed. Reason: " + e.Message);
                    return (Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown Error")));
                }


                TcpParams tcpParams2 = target.TcpParams;

                // Upgrade initiate
                tcpParams2.Timeout = 12000;
                Log(target, "Sending command to device. Command: " + cmd, false);
                // Success here means only that the write returned ErrorStatus 0; nothing is read
                // back from the device at this point.
                proceedWithFirmwareDownload = deviceAccessor.TcpWriteData(tcpParams2, cmd).ErrorStatus == 0;

                Log(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                // Wait result - SNMP
                Log(target, "Waiting while firmware is written", 40);
            }
            catch (Exception e)
            {
                Log(target, "Upgrade failed. Reason: " + e.Message);
                return (Finish(target, ToUpgradeResult(e)));
            }

            // A rejected command ends the upgrade with Error, and an empty commandMessage is
            // replaced by "Unknown Error".
            if (!proceedWithFirmwareDownload)
            {
                if (commandMessage.Length == 0)
                {
                    commandMessage = "Unknown Error";
                }
                return (Finish(target, new UpgradeResult(OperationStatusInfo.Error, commandMessage)));
            }

            // Polling uses its own SnmpParams instance with a 2 s timeout and a single retry,
            // while CheckResult later queries with target.SnmpParams.
            SnmpParams snmpParams2 = new SnmpParams(target.SnmpParams.ToHashtable());
            snmpParams2.Timeout = 2000;
            snmpParams2.Retry = 1;
            // Seeded with -1, so the first parsed reading cannot count as a reboot and only sets
            // the baseline.
            long prevUpTime = -1;

            // Wait device reboot
            bool hasRebooted = false;
            var iteration = 0;
            // Exits in three ways: sysUpTime drops below the previous reading (a reboot, which
            // sets hasRebooted), SNMP stops answering (the device is taken to be going down, and
            // hasRebooted stays false), or iteration exceeds 360. The limit is checked before the
            // increment, so it allows 361 sleeps of 500 ms, about 180 s plus query time. An
            // unparseable reply keeps the old baseline but still counts as an iteration.
            while (true)
            {
                Log(target, "Waiting device reboot..." + iteration + " iteration", false);
                string upTime = deviceAccessor.SnmpGetSysUpTime(snmpParams2);
                if (null != upTime)
                {
                    if (Int64.TryParse(upTime, out long currentUpTime))
                    {
                        if (currentUpTime < prevUpTime)
                        {
                            Log(target, $"Waiting device reboot...Device's sysUpTime is {currentUpTime} < {prevUpTime}. " +
                                            $"Device rebooted. Breaking...", false);
                            hasRebooted = true;
                            prevUpTime = currentUpTime;
                            break;
                        }
                        prevUpTime = currentUpTime;
                    }

                    if (iteration > 360)
                    {
                        Log(target, $"Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }
                    Log(target, $"Waiting device reboot...Device responded {upTime}. Waiting...", false);
                    Thread.Sleep(500);
                }
                else
                {
                    Log(target, $"Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }
                iteration++;
            }

            // For the three codename families the XML wait is skipped entirely. Marking the
            // download complete also shortens the pause before verification to 5 s.
            bool firmwareDownloadCompleted = false;
            if (IsAccessDeviceRolledUpgrade(target) || IsFiji5thUpgrade(target) ||
                IsFiji5thPlusUpgrade(target))
            {
                firmwareDownloadCompleted = true;
            }
            else
            {
                int count = 0;
                bool receivedXmlSignal = false;
                commandMessage = "";

                // The 10000 ms Timeout serves as the socket send and receive timeout, as the
                // receive deadline, and as the pacing interval for empty replies.
                TcpParams asynchTcpParams2 = target.TcpParams;
                asynchTcpParams2.Timeout = 10000;
                // When the address does not parse, proceed is cleared, so neither loop runs and
                // the method ends with NoResponse. IPAddress.Any only supplies an address family
                // so the socket can be created.
                if (!IPAddress.TryParse(asynchTcpParams2.Address, out IPAddress address))
                {
                    proceedWithFirmwareDownload = false;
                    address = IPAddress.Any;
                }
                using (Socket s = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                {
                s.SendTimeout = asynchTcpParams2.Timeout;
                s.ReceiveTimeout = asynchTcpParams2.Timeout;

                int icn = 0;
                // Each connect attempt waits 1 s first. Failures are counted in icn, which is
                // incremented before the comparison, so the 121st failure makes it 121 > 120 and
                // clears proceed. A successful connect leaves through the final break.
                while (proceedWithFirmwareDownload)
                {
                    try
                    {
                        if (hasFinished) { break; }
                        Log(target, $"Establishing connection [Sleeping]({icn + 1})...", false);
                        System.Threading.Thread.Sleep(1000);
                        Log(target, $"Establishing connection [Connecting]({icn + 1})...", false);
                        s.Connect(address, asynchTcpParams2.Port);
                        Log(target, "Connected...", false);

                    }
                    catch (Exception)
                    {
                        Log(target, $"Establishing connection [Exception]({icn + 1})...", false);
                        if (++icn > 120)
                        {
                            proceedWithFirmwareDownload = false;
                        }
                        continue;
                    }
                    break;
                }

                // ReceiveExactly is asked to fill all 65535 bytes, so a pass usually ends in
                // ReceiveTimeoutException, and the partial byte count is taken from the exception.
                var receiveBuffer = new byte[65535];
                // After a first reboot, the current uptime becomes the new baseline so that a
                // second reboot can be detected. If this read fails, the baseline stays at the
                // reading taken when the first reboot was seen.
                if (hasRebooted)
                {
                    //1st step done; Taking current upTime as a base uptime for detecting 2nd reboot
                    string tmp = deviceAccessor.SnmpGetSysUpTime(snmpParams2);
                    if (null != tmp && Int64.TryParse(tmp, out long currentUpTime))
                    {
                        prevUpTime = currentUpTime;
                    }
                }


                // Each pass waits for data, scans it for the success code, then checks over SNMP
                // for a reboot. Passes are counted against a model-dependent limit.
                while (proceedWithFirmwareDownload)
                {
                    try
                    {
                        if (hasFinished) { break; }
                        DateTime now1 = DateTime.Now;
                        Log(target, $"XML Check Result (Attempt No {count + 1}): Waiting for TCP response from device...", false);

                        var bytesReceived = 0;
                        try
                        {
                            Log(target, $"Waiting for data ({count + 1})...", false);
                            ReceiveExactly(s, receiveBuffer, 0, receiveBuffer.Length,
                                (int)asynchTcpParams2.Timeout, out bytesReceived);
                            Log(target, $"Buffer filled ({count + 1})...", false);
                        }
                        catch (ReceiveTimeoutException ex)
                        {
                            bytesReceived = ex.BytesReceived();
                            Log(target, $"Waiting for data [timeout]({count + 1})... received = " + bytesReceived, false);
                        }

                        // Only the bytes actually received are decoded, so a timeout with no data
                        // yields an empty string.
                        var r = Encoding.ASCII.GetString(receiveBuffer, 0, bytesReceived);
                        Log(target, "Response recieved: " + r, false);

                        if (!String.IsNullOrEmpty(r))
                        {
                            // got some data
                            Log(target, r, false);
                            // Scans from the first <CODE> to the first </CODE> and then drops the
                            // text up to and including the '<' of that closing tag before trying
                            // again. For "<CODE>1000</CODE><CODE>2000</CODE>", the second pass
                            // sees "/CODE><CODE>2000</CODE>", takes the text between positions 12
                            // and 16, gets "2000" and sets the signal. With no closing tag, start
                            // becomes -1 and the loop ends.
                            int start = 0, last = r.Length;
                            while (start < last && start != -1)
                            {
                                // find the data
                                int start1 = r.IndexOf("<CODE>");
                                start = r.IndexOf("</CODE>");
                                if (start1 >= 0 && start >= 0 &&
                                    r.Substring(start1 + 6, start - (start1 + 6)).Equals("2000"))
                                {
                                    receivedXmlSignal = true;
                                    break;
                                }
                                // try again
                                r = r.Substring(start + 1, last - (start + 1));
                                last = r.Length;
                            }
                        }
                        else
                        {
                            // we haven't got any answer - wait the timeout used to connect
                            DateTime now2 = DateTime.Now;
                            // Pads an empty pass up to the full timeout so that empty passes are
                            // spaced evenly. For example, if the receive returned after 3000 ms,
                            // the thread sleeps another 7000 ms.
                            if ((now2 - now1).TotalMilliseconds < asynchTcpParams2.Timeout)
                            {
                                //sleep
                                try
                                {
                                    System.Threading.Thread.Sleep(Convert.ToInt32((double)asynchTcpParams2.Timeout - (now2 - now1).TotalMilliseconds));
                                }
                                catch (Exception ex)
                                {
                                    Log(target, "Caught exception: Reason: " + ex.Message);
                                    return (Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown Error")));
                                }
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        // Errors in a pass are only logged, and the loop goes on to the reboot
                        // check and the counters below.
                        Log(target, "WiseCore3FirmwareUpgrader caught exception.\n" + e1.Message, false);
                    }

                    if (receivedXmlSignal)
                    {
                        break;
                    }
                    else if (commandMessage.Length > 0)
                    {
                        Log(target, "Upgrade failed. Reason: " + commandMessage);
                        return (Finish(target, new UpgradeResult(OperationStatusInfo.Error, commandMessage)));
                    }

                    // Check if device restarted. If it restarted - there's no TCP answer, so just stop waiting

                    if (hasFinished) { break; }

                    // If the device answers SNMP and no first reboot was seen, the wait stops and
                    // the download counts as completed. After a first reboot, an uptime below the
                    // baseline means a second reboot; the loop exits with
                    // firmwareDownloadCompleted still false, which leads to the longer 40 s pause.
                    string upTime = deviceAccessor.SnmpGetSysUpTime(snmpParams2);
                    if (null != upTime)
                    {
                        Log(target, $"Checking device reboot (2nd time)...Device responded {upTime}", false);

                        // We want to stop waiting Response via TCP here and start doing SNMP,
                        // because device can be upgraded after reboot immediately,
                        // so if we'll miss this state we can't do SNMP later
                        if (!hasRebooted)
                        {
                            Log(target, $"Checking device reboot (2nd time)...Device responded. " +
                                "Stop waiting XML status", false);
                            firmwareDownloadCompleted = true;
                            break;
                        }

                        if (Int64.TryParse(upTime, out long currentUpTime))
                        {
                            if (currentUpTime < prevUpTime)
                            {
                                Log(target, $"Waiting device reboot (2nd time)...Device's sysUpTime is {currentUpTime} < {prevUpTime}. " +
                                                $"Device rebooted. Breaking...", false);
                                break;
                            }
                            prevUpTime = currentUpTime;
                        }
                    }
                    Log(target, $"Checking device reboot (2nd time)...Device did not respond. " +
                        "Continuing waiting XML status...", false);
                    // Passes take roughly the 10 s timeout each. Color table packages fail after
                    // 61 passes by clearing proceed, which ends in NoResponse. Discovery2 models
                    // stop after 55 passes and others after 109, and both still go on to
                    // verification.
                    count++;

                    // This check comes before the general limit, so a color table package on a
                    // Discovery2 model ends at 55 passes through the Discovery2 limit, before
                    // reaching 61.
                    if (IsColorTableUpgrade(firmware) && count > 60)
                    {
                        Log(target, $"Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        proceedWithFirmwareDownload = false;
                        break;
                    }

                    if (((IsDiscovery2Upgrade(target) && count > 54) || count > 108))
                    {
                        break;
                    }
                }
                }
            }

            // Verification runs only when the download proceeded and hasFinished was not set;
            // every other path falls through to NoResponse.
            if (proceedWithFirmwareDownload && !hasFinished)
            {
                Log(target, "Verifying results", 80);


                // It takes some moment for device to sart up TCP/IP adapter,
                // otherwise none of further sockets inside CheckResult connect, timeout and false are returned
                try
                {
                    // The pause is 5 s when the download was marked complete (the three families,
                    // or an SNMP answer without a first reboot) and 40 s after a second reboot or
                    // the pass limit.
                    System.Threading.Thread.Sleep(firmwareDownloadCompleted ? 5000 : 40000);
                }
                catch (Exception ex)
                {
                    Log(target, "Caught exception: Reason: " + ex.Message);
                }

                // Starts as Success and is overwritten by failing components according to the
                // precedence below.
                UpgradeResult returnResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);
                for (int i = 0; i < cnt; i++)
                {
                    // Cassette firmware is checked slot by slot in the helper, which records its
                    // own results.
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        CheckOptionalCassetteUpgrade(target, firmwareVersions[i], ref returnResult, i);
                    }
                    else
                    {
                        UpgradeResult upgradeResult1 = CheckResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[i], target);
                        Log(target, "Adding to results: target.Address = " + target.Address + "; firmwareTypes[i] = " + firmwareTypes[i] + "; upgradeResult.Message = " + upgradeResult1.Message, false);
                        // A key is built from address, type and list position. Updating an
                        // existing key or adding a new one makes a repeated run replace the
                        // earlier entry.
                        FirmwareResultKey firmwareResultKey = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                        if (firmware.Results.ContainsKey(firmwareResultKey))
                        {
                            firmware.Results[firmwareResultKey] = upgradeResult1;
                        }
                        else
                        {
                            firmware.Results.Add(firmwareResultKey, upgradeResult1);
                        }

                        if (upgradeResult1.Result != 0)
                        {
                            // A 409 result is recorded only while returnResult.Result is still 0,
                            // and any other non-zero code always overwrites. For example, A
                            // failing with 409 and then B with another code keeps B's code; the
                            // reverse order keeps A's code.
                            if ((int)upgradeResult1.Result != 409 || ((int)upgradeResult1.Result == 409 && returnResult.Result == 0))
                            {
                                returnResult.Result = upgradeResult1.Result;
                                returnResult.Message = upgradeResult1.Message;
                            }

                            // "No Response" means CheckResult already spent all its attempts, so
                            // the remaining types are not checked.
                            if ("No Response".Equals(upgradeResult1.Message))
                            {
                                break;
                            }

                            Log(target, "Upgrade failed. Reason: " + firmwareTypes[i] + "Cannot verify installed version.", false);
                        }
                    }
                }

                return (Finish(target, new UpgradeResult(returnResult.Result, returnResult.Message)));
            }
            return (Finish(target, new UpgradeResult(OperationStatusInfo.NoResponse, "No Response")));
        }

        /// <summary>
        /// Verifies cassette slots 2, 3 and 4 against the same version. Slot 2's result is stored
        /// under "Optional Cassette" at index i, slot 3 under its own name at i+1, and slot 4 at
        /// i+2. Any failure overwrites returnResult, so the last failing slot's code and message
        /// win.
        /// </summary>
        private void CheckOptionalCassetteUpgrade(UpgradeTarget target, string firmwareVersion, ref UpgradeResult returnResult, int i)
        {
            UpgradeResult result = CheckResult(target.SnmpParams, "Optional Cassette 2", firmwareVersion, target);
            Log(target, "Checking Optional Cassette 2 firmware for " + target.Address + "..." + result.Message + "; Device version is [" + result.DeviceVersion + "]", false);

            // An empty device version on slot 2 still records the result, but slots 3 and 4 are
            // then not queried.
            if (string.IsNullOrEmpty(result.DeviceVersion))
            {
                FirmwareResultKey resultKey = new FirmwareResultKey(target.Address, "Optional Cassette", i);
                if (firmware.Results.ContainsKey(resultKey))
                {
                    firmware.Results[resultKey] = result;
                }
                else
                {
                    firmware.Results.Add(resultKey, result);
                }

                if (result.Result != 0)
                {
                    Log(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                    returnResult.Result = result.Result;
                    returnResult.Message = result.Message;
                }
                return;
            }

            FirmwareResultKey resultKey2 = new FirmwareResultKey(target.Address, "Optional Cassette", i);
            if (firmware.Results.ContainsKey(resultKey2))
            {
                firmware.Results[resultKey2] = result;
            }
            else
            {
                firmware.Results.Add(resultKey2, result);
            }

            if (result.Result != 0)
            {
                Log(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                returnResult.Result = result.Result;
                returnResult.Message = result.Message;
            }

            result = CheckResult(target.SnmpParams, "Optional Cassette 3", firmwareVersion, target);
            Log(target, "Checking Optional Cassette 3 firmware for " + target.Address + "..." + result.Message + "; Device version is [" + result.DeviceVersion + "]", false);

            // An empty device version here means slot 3 is taken as absent: nothing is recorded
            // and slot 4 is skipped.
            if (string.IsNullOrEmpty(result.DeviceVersion))
            {
                return;
            }
            FirmwareResultKey resultKey3 = new FirmwareResultKey(target.Address, "Optional Cassette 3", i + 1);
            if (firmware.Results.ContainsKey(resultKey3))
            {
                firmware.Results[resultKey3] = result;
            }
            else
            {
                firmware.Results.Add(resultKey3, result);
            }

            if (result.Result != 0)
            {
                Log(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                returnResult.Result = result.Result;
                returnResult.Message = result.Message;
            }

            result = CheckResult(target.SnmpParams, "Optional Cassette 4", firmwareVersion, target);
            Log(target, "Checking Optional Cassette 4 firmware for " + target.Address + "..." + result.Message + "; Device version is [" + result.DeviceVersion + "]", false);

            // Same rule for slot 4: an empty device version leaves no entry.
            if (string.IsNullOrEmpty(result.DeviceVersion))
            {
                return;
            }
            FirmwareResultKey resultKey4 = new FirmwareResultKey(target.Address, "Optional Cassette 4", i + 2);
            if (firmware.Results.ContainsKey(resultKey4))
            {
                firmware.Results[resultKey4] = result;
            }
            else
            {
                firmware.Results.Add(resultKey4, result);
            }

            if (result.Result != 0)
            {
                Log(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                returnResult.Result = result.Result;
                returnResult.Message = result.Message;
            }
        }

        /// <summary>
        /// A substring test on the whole colon-separated Category, so any component with "Color
        /// Table" in its name marks the whole package.
        /// </summary>
        private static bool IsColorTableUpgrade(Firmware firmware)
        {
            return firmware.Category.Contains("Color Table");
        }

        /// <summary>
        /// Returns false for a null target or model name; otherwise asks ModelHandler whether the
        /// model matches the codename. The four predicates below follow the same pattern, each with
        /// its own codename.
        /// </summary>
        private static bool IsAccessDeviceRolledUpgrade(UpgradeTarget target)
        {
            if (target?.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_CASSIOPEA);
        }

        private static bool IsFiji5thUpgrade(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DOLPHIN_NET);
        }

        private static bool IsFiji5thPlusUpgrade(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_5TH_PLUS);
        }

        /// <summary>
        /// Used only by CheckResult, to choose the longer delay between attempts.
        /// </summary>
        private static bool IsSaturnUpgrade(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_SATURN);
        }

        /// <summary>
        /// Selects the shorter 55-pass limit in the XML wait loop.
        /// </summary>
        private static bool IsDiscovery2Upgrade(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DISCOVERY2);
        }

        /// <summary>
        /// Check printer firmware by comparing result of SNMP command with requested firmware version
        /// </summary>
        /// <param name="snmpParams">SNMP parameters used to query the device</param>
        /// <param name="firmwareType">Firmware type</param>
        /// <param name="firmware">Firmware version we want to check against</param>
        /// <returns>A failed result if printer firmware version didn't match or if device reported any error. A successful result otherwise</returns>
        private UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmware, UpgradeTarget target)
        {
            // Upgrade always verifies through this overload, which passes asynchConnection = true
            // and so allows up to 121 query attempts.
            return CheckResult(snmpParams, firmwareType, firmware, target, true);
        }

        /// <summary>
        /// Queries the device's version for one component and retries while the device gives no
        /// answer. With asynchConnection false, a single unanswered query ends with NoResponse.
        /// </summary>
        private UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmware, UpgradeTarget target, bool asynchConnection)
        {
            #region Input Parameter Validation
            if (firmwareType == null)
            {
                throw new ArgumentNullException("firmwareType");
            }
            #endregion
            int attempt = 0;
            UpgradeResult upgradeResult1 = new UpgradeResult();

            // Returned only when a version comparison fails; an unanswered query replaces it with
            // "No Response".
            string messageFail = " Reason: Cannot verify installed version.";
            OperationStatusInfo resultFail = OperationStatusInfo.VerificationFailed;

            // Set delay timeout value (common operation).
            int delayTimeout = 1000;
            // For these device families increase delay timeout up to 5 seconds (5000 ms).
            // With smaller delay timeout (1000 ms) we have problem with getting updates SNMP warm-up time parameter
            // from the device. Problem is that device by a moment after rebooting is unable to respond with correct data.
            if (IsAccessDeviceRolledUpgrade(target) || IsFiji5thUpgrade(target)
                || IsFiji5thPlusUpgrade(target) || IsSaturnUpgrade(target))
            {
                // With the 5 s delay, 121 attempts add up to about 10 minutes of sleeping,
                // compared with about 2 minutes at 1 s.
                delayTimeout = 5000;
            }

            string firmwareInfo;
            while (true)
            {
                try
                {
                    // The delay comes before every query, the first one included, so even an
                    // immediate answer waits for the full delay.
                    System.Threading.Thread.Sleep(delayTimeout);
                }
                catch (Exception e1)
                {
                    Log(target, "Caught exception: Reason: " + e1.Message);
                    upgradeResult1.Result = OperationStatusInfo.Error;
                    upgradeResult1.Message = e1.Message;
                    return upgradeResult1;
                }

                Log(target, string.Format(((!asynchConnection) ? "SnmpThread" : "") + " checkResult: Attempt N{0}", attempt + 1), false);
                firmwareInfo = QueryFirmware(firmwareType, firmware, snmpParams, target);

                // For "Optional Language", when the requested version ends with the package's
                // ResetVersion, an empty string from the device counts as success. A null answer
                // still falls through and is retried.
                if (firmwareType.Equals("Optional Language"))
                {
                    if (this.firmware != null && !string.IsNullOrEmpty(this.firmware.ResetVersion)
                        && firmware != null && firmware.EndsWith(this.firmware.ResetVersion))
                    {
                        Log(target, ((!asynchConnection) ? "SnmpThread" : "") + "checkResult: This is Reset case!", false);
                        if (firmwareInfo != null && firmwareInfo.Length == 0)
                        {
                            upgradeResult1.Result = OperationStatusInfo.Success;
                            upgradeResult1.Message = " ";
                            return upgradeResult1;
                        }
                    }
                    else
                    {
                        Log(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else
                {
                    if (firmwareType.Contains("Color Table"))
                    {
                        // The same reset rule applies to any type whose name contains "Color
                        // Table".
                        if (!string.IsNullOrEmpty(this.firmware?.ResetVersion)
                        && firmware != null && firmware.EndsWith(this.firmware.ResetVersion))
                        {
                            Log(target, "checkResult: This is Reset case!", false);
                            if (firmwareInfo != null && firmwareInfo.Length == 0)
                            {
                                upgradeResult1.Result = OperationStatusInfo.Success;
                                upgradeResult1.Message = " ";
                                return upgradeResult1;
                            }
                        }
                        else
                        {
                            Log(target, "checkResult: This is NOT Reset case!", false);
                        }
                    }
                    else if (VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Firmware.OTHER_FIRMWARES.Contains(firmwareType))
                    {
                        upgradeResult1.Result = OperationStatusInfo.Success;
                        upgradeResult1.Message = " ";
                        return upgradeResult1;
                    }
                }

                // A null firmwareInfo means no answer, which goes to the attempt counter. A
                // non-null answer always ends this call.
                if (firmwareInfo != null)
                {
                    Log(target, string.Format(((!asynchConnection) ? "SnmpThread" : "") + "checkResult: Comparing versions for {0} firmware: Firmware version is [{1}], device version is [{2}]", firmwareType, firmware, firmwareInfo), false);

                    // An empty answer that was not accepted as a reset case above means the device
                    // does not carry this component.
                    if (string.IsNullOrEmpty(firmwareInfo))
                    {
                        Log(target, "checkResult failed. Reason: Device doesn't support this firmware '" + firmwareType + "'", false);
                        return new UpgradeResult { Result = OperationStatusInfo.ModelNotMatched, Message = "Device doesn't support this firmware", DeviceVersion = firmwareInfo };
                    }
                    if (firmware != null)
                    {
                        // Requested versions starting with "IB" are always rejected as not
                        // supported.
                        if (firmware.StartsWith("IB"))
                        {
                            Log(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmware} vs Device {firmwareInfo}", false);
                            return new UpgradeResult { Result = OperationStatusInfo.ModelNotMatched, Message = "Device doesn't support this firmware", DeviceVersion = firmwareInfo };
                        }

                        // The first six characters of each version are looked up in ModelHandler,
                        // and both must resolve to items with the same key; otherwise the result
                        // is ModelNotMatched.
                        var masterItem = ModelHandler.Instance.GetFirmwareByKey(firmware.Substring(0, 6), false);
                        var deviceItem = ModelHandler.Instance.GetFirmwareByKey(firmwareInfo.Substring(0, 6), false);

                        if (masterItem == null || deviceItem == null || !masterItem.Key.Equals(deviceItem.Key))
                        {
                            Log(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmware} vs Device {firmwareInfo}", false);
                            return new UpgradeResult { Result = OperationStatusInfo.ModelNotMatched, Message = "Device doesn't support this firmware", DeviceVersion = firmwareInfo };
                        }
                    }

                    // Returns success when the versions are equal or when NeedsUpdate returns true
                    // for the device's version. It fails with VerificationFailed only when they
                    // differ and NeedsUpdate returns false.
                    if (!NeedsUpdate(firmwareType, firmwareInfo) && (firmware == null || !firmware.Equals(firmwareInfo)))
                    {
                        break;
                    }

                    upgradeResult1.Result = OperationStatusInfo.Success;
                    upgradeResult1.Message = " ";
                    upgradeResult1.DeviceVersion = firmwareInfo;
                    return upgradeResult1;
                }

                int nextAttempt = attempt + 1;
                attempt = nextAttempt;
                // Counting from 1, the 121st unanswered query makes nextAttempt 121 > 120 and ends
                // with NoResponse. Upgrade relies on the "No Response" message text to stop
                // checking further types.
                if (nextAttempt > 120 || !asynchConnection)
                {
                    messageFail = "No Response";
                    resultFail = OperationStatusInfo.NoResponse;
                    break;
                }
            }

            Log(target, ((!asynchConnection) ? "SnmpThread" : "") + "checkResult failed. Reason: " + messageFail, false);
            upgradeResult1.Result = resultFail;
            upgradeResult1.Message = messageFail;
            // On the no-response path firmwareInfo is null; after a failed comparison it carries
            // the device's version.
            upgradeResult1.DeviceVersion = firmwareInfo;
            return upgradeResult1;
        }
    }
}
