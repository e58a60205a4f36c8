/*
 * Runs a network firmware upgrade on a device and checks the result. It first records the
 * installed versions, then sends a KCFG command over TCP that points the device at the server URL
 * and file. It waits for a reboot by polling SNMP sysUpTime until the value drops. For most models
 * it then reads TCP replies for a <CODE> status, and finally checks each firmware type's version
 * over SNMP, storing a result per type in firmware.Results. The two sealed classes follow the same
 * order of steps; the second one polls uptime without a model-name check, uses a longer socket
 * timeout, reads status at most 15 times, and lines up merged language versions when it verifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.AccessDevice.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using FirmwareController = VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;

namespace Buffers
{
    /// <summary>
    /// Upgrader that confirms SNMP replies come from the expected model, and stops the status wait
    /// either on a second uptime drop or, if no reboot was seen earlier, as soon as the device
    /// answers.
    /// </summary>
    internal sealed class WiseCore3Upgrader : WiseCore3FirmwareUpgrader
    {
        /// <summary>
        /// Passes false for isColorManufacture to the base constructor; the second overload lets
        /// the caller choose it.
        /// </summary>
        public WiseCore3Upgrader(FirmwareController.Firmware firmware)
            : base(firmware, false)
        {
        }

        public WiseCore3Upgrader(FirmwareController.Firmware firmware, bool isColorManufacture)
            : base(firmware, isColorManufacture)
        {
        }

        /// <summary>
        /// Returns through Finish on every path. The steps run in a fixed order: query installed
        /// firmware, check readiness, send the command, wait for a reboot, wait for a status reply
        /// (some models only), then verify versions.
        /// </summary>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgent)
        {
            Log(target, "Firmware upgrade started.");
            // Category holds the firmware types joined by ':'. Empty entries are dropped, so
            // "Main::Engine" gives two types.
            var firmwareTypes = this.firmware.Category.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
            // Versions come from GetFirmwareVersionToBeUpgraded, which can merge several Optional
            // Language versions into one ';'-joined slot. This list can then be shorter than the
            // type list.
            var firmwareVersions = GetFirmwareVersionToBeUpgraded(this.firmware).Split(new[] {':'},
                StringSplitOptions.RemoveEmptyEntries);
            var optionalCassetteExists = !String.IsNullOrEmpty(this.firmware.Optional);
            // Only pairs that exist in both lists are logged, so a merged language slot never
            // indexes past the end of the shorter array.
            var i = Math.Min(firmwareTypes.Length, firmwareVersions.Length);

            for (var j = 0; j < i; j++)
                Log(target,
                    firmwareTypes[j] + " : " + firmwareVersions[j],
                    false);

            #region set installed versions

            // Installed versions are read before the upgrade command is sent, so they describe the
            // device as it was before the upgrade.
            this.QueryAllFirmwares(firmwareTypes, target, optionalCassetteExists);

            #endregion set installed versions

            #region send upgrade command

            string upgradeResult = "";
            bool isTcpUpgradeSucceeded;

            // A single communicator from the factory serves the TCP write and every sysUpTime poll
            // in this method.
            IDeviceCommunicator _deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                Log(target, "Authenticated", 10);
                Thread.Sleep(800);

                String deviceKStatus;

                // Fails with DeviceError only when the device is not ready and a status text came
                // back. A null status lets the upgrade go on even when the readiness check
                // returned false.
                if (!FirmwareUpgrader2.IsPrinterReady(target.SnmpParams, out deviceKStatus)
                    && deviceKStatus != null)
                {
                    var statusMessage = String.Format("Device status error ({0})", deviceKStatus);

                    return Finish(target, new UpgradeResult(OperationStatusInfo.DeviceError, statusMessage));
                }

                Log(target, "Device is ready", 20);
                Thread.Sleep(800);

                string upgradeCommand;

                try
                {
                    var fileName = firmware.FirmwareFileInfoName;
                    // Builds the command from the server URL, the file path and the firmware file
                    // name. Each value is quoted, and the command ends with EXIT;.
                    upgradeCommand =
                        $"!R! KCFG \"UPDT\", \"network\",\"mix\",\"{serverAgent.ServerUrl}\",\"{serverAgent.FilePath}\",\"{fileName}\";EXIT;";
                }
                catch (HttpServerException ex)
                {
                    Log(target, "Upgrade failed. Reason: " + ex.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, "Unknown error"));
                }

                var tcpParams = target.TcpParams;
                tcpParams.Timeout = 12000;
                Log(target, "Sending command to device. Command: " + upgradeCommand, false);
                // The send counts as successful only when the write reports ErrorStatus 0. The
                // flag set here also gates the later connect and status loops.
                isTcpUpgradeSucceeded = _deviceCommunicator.TcpWriteData(tcpParams, upgradeCommand).ErrorStatus == 0;

                Log(target, "Initiating upgrade", 30);
                Thread.Sleep(800);
                Log(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                Log(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, FirmwareUpgrader2.ToUpgradeResult(ex));
            }

            #endregion send upgrade command

            if (false == isTcpUpgradeSucceeded)
            {
                // upgradeResult is still empty at this point, so a failed send ends with the
                // message "Unknown Error".
                if (upgradeResult.Length == 0) upgradeResult = "Unknown Error";

                return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, upgradeResult));
            }
            // Builds a new SnmpParams from the target's values and gives it a 2000 ms timeout with
            // one retry. This keeps each poll in the wait loops short.
            SnmpParams _snmpParams = new SnmpParams(target.SnmpParams.ToHashtable());
            _snmpParams.Timeout = 2000;
            _snmpParams.Retry = 1;
            // Starts at -1, so the first uptime reading can never look like a drop. For example,
            // readings of 500, 700 and then 120 detect a reboot at 120, because 120 < 700.
            long lastDeviceUpTime = -1;
            bool bIsDeviceRebooted = false;
            // Has no exit condition of its own. The loop ends on an uptime drop, on the iteration
            // cap, or when the device stops answering with its model name.
            for (var iLoop = 0;; iLoop++)
            {
                Log(target, "Waiting device reboot..." + iLoop + " iteration", false);
                // Uptime is read only while the device still reports the expected model name. Any
                // other answer counts as silence and ends the wait.
                if (ping_device(_snmpParams, target))
                {
                    string deviceUpTimeString = _deviceCommunicator.SnmpGetSysUpTime(_snmpParams);
                    if (deviceUpTimeString != null)
                    {
                        long deviceUpTime;
                        if (Int64.TryParse(deviceUpTimeString, out deviceUpTime))
                        {
                            // A drop in sysUpTime means the counter restarted. The reading is kept
                            // as the new baseline so the later status loop can spot a second
                            // reboot.
                            if (deviceUpTime < lastDeviceUpTime)
                            {
                                Log(target,
                                    String.Format(
                                        "Waiting device reboot...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...",
                                        deviceUpTime, lastDeviceUpTime), false);
                                bIsDeviceRebooted = true;
                                lastDeviceUpTime = deviceUpTime;
                                break;
                            }
                            else
                            {
                                lastDeviceUpTime = deviceUpTime;
                            }
                        }

                        // These three model families may wait up to 3600 iterations. All other
                        // models stop after 360.
                        if (IsCassiopeaModel(target) || IsDolphinNetModel(target) || Is5thPlusModel(target))
                        {
                            if (iLoop > 3600)
                            {
                                Log(target,
                                    "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...",
                                    false);
                                break;
                            }
                        }
                        else if (iLoop > 360)
                        {
                            Log(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...",
                                false);
                            break;
                        }

                        Log(target, String.Format("Waiting device reboot...Device responded {0}. Waiting...", deviceUpTimeString),
                            false);
                        // Each polling pass sleeps 500 ms on top of the SNMP calls, and the
                        // iteration caps above count those passes.
                        Thread.Sleep(500);
                        continue;
                    }
                }

                // Reached when the model check fails or sysUpTime is null. Silence is treated as
                // the device going down to reboot, so the flow moves on instead of failing.
                Log(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                break;
            }
            // When set, the final wait before verification drops from 40000 ms to 5000 ms.
            bool bCheckResultFromDevice = false;
            // Only models outside the three long-wait families go through the TCP status phase.
            // Those three go straight to verification with the short wait.
            if (false == IsCassiopeaModel(target)
                && false == IsDolphinNetModel(target)
                && false == Is5thPlusModel(target))
            {
                int installInformationCount = 0;
                bool installationSucceeded = false;
                upgradeResult = String.Empty;

                TcpParams _tcpParams = target.TcpParams;
                // Sets a 10000 ms timeout, which the socket send and receive limits and each
                // status read below reuse.
                _tcpParams.Timeout = 10000;
                
                IPAddress deviceIp;
                // An address that cannot be parsed clears the success flag, so both loops below
                // are skipped and the method ends with "No Response".
                if (IPAddress.TryParse(_tcpParams.Address, out deviceIp) == false)
                {
                    isTcpUpgradeSucceeded = false;
                }

                // Uses the parsed address family so IPv6 targets get a matching socket, and falls
                // back to IPv4 when parsing failed.
                Socket s = new Socket(deviceIp?.AddressFamily ?? AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                s.SendTimeout = _tcpParams.Timeout;
                s.ReceiveTimeout = _tcpParams.Timeout;
                int iConnCount = 0;
                // Retries the connection about once a second. The 1000 ms sleep comes before every
                // attempt, including the first.
                while (isTcpUpgradeSucceeded)
                {
                    try
                    {
                        if (hasFinished)
                            break;
                        Log(target, String.Format("Establishing connection [Sleeping]({0})...", iConnCount + 1), false);
                        Thread.Sleep(1000);

                        Log(target, String.Format("Establishing connection [Connecting]({0})...", iConnCount + 1), false);
                        s.Connect(deviceIp, _tcpParams.Port);
                        Log(target, "Connected...", false);
                    }
                    catch (Exception e)
                    {
                        Log(target, String.Format("Establishing connection [Exception]({0})...", iConnCount + 1), false);
                        // After 121 failed connects the success flag is cleared. That ends this
                        // loop, skips the status loop, and leads to the "No Response" result.
                        if (++iConnCount > 120)
                            isTcpUpgradeSucceeded = false;
                        continue;
                    }
                    break;
                }
                // A 65535-byte buffer is reused for every status read. Each read decodes only the
                // bytes actually received.
                byte[] Buffer = new byte[65535];

                // After a reboot was seen, the uptime baseline is refreshed so that a later drop
                // in the status loop is measured from the restarted counter.
                if (bIsDeviceRebooted && ping_device(_snmpParams, target))
                {
                    string deviceUpTimeString = _deviceCommunicator.SnmpGetSysUpTime(_snmpParams);
                    long deviceUpTime;
                    if (deviceUpTimeString != null && Int64.TryParse(deviceUpTimeString, out deviceUpTime))
                    {
                        lastDeviceUpTime = deviceUpTime;
                    }
                }
                // Each pass makes one receive attempt, then checks liveness over SNMP. The pass
                // counter drives the caps at the end of the loop.
                while (isTcpUpgradeSucceeded)
                {
                    try
                    {
                        if (hasFinished)
                        {
                            break;
                        }
                        DateTime initial = System.DateTime.Now;
                        Log(target,
                            String.Format("XML Check Result (Attempt No {0}): Waiting for TCP response from device...",
                                installInformationCount + 1), false);
                        int received;
                        try
                        {
                            Log(target, String.Format("Waiting for data ({0})...", installInformationCount + 1), false);
                            // Tries to fill the whole buffer within the timeout. A timeout does
                            // not lose data, because the exception carries the count of bytes
                            // already read.
                            FirmwareUpgrader2.ReceiveExactly(s, Buffer, 0, Buffer.Length, _tcpParams.Timeout, out received);
                            Log(target, String.Format("Buffer filled ({0})...", installInformationCount + 1), false);
                        }
                        catch (FirmwareUpgrader2.ReceiveTimeoutException e)
                        {
                            received = e.BytesReceived;
                            Log(target, String.Format("Waiting for data [timeout]({0})... received = {1}", installInformationCount + 1, received), false);
                        }
                        // Decodes as ASCII, so a non-ASCII byte becomes '?'. This does not affect
                        // matching the ASCII tags.
                        String szData = Encoding.ASCII.GetString(Buffer, 0, received);
                        Log(target, "Response recieved: " + szData, false);
                        if (szData.Length > 0)
                        {
                            Log(target, szData, false);
                            int iIndex = 0, iEndIndex = szData.Length;
                            // Scans every <CODE>...</CODE> pair in the reply. The loop stops on
                            // the first value equal to 2000, which this code treats as success.
                            // When no closing tag is found, iIndex becomes -1 and the scan ends.
                            while (iIndex < iEndIndex && iIndex != -1)
                            {
                                int statusStart = szData.IndexOf("<CODE>"),
                                    statusEnd = szData.IndexOf("</CODE>");
                                iIndex = statusEnd;
                                if (statusStart >= 0 && statusEnd >= 0)
                                {
                                    // Takes the text between the tags. For "<CODE>2000</CODE>",
                                    // statusStart is 0 and statusEnd is 10, so the substring
                                    // starts at 6 with length 4 and gives "2000".
                                    String statusStr = szData.Substring(statusStart + 6, statusEnd - (statusStart + 6));
                                    if (statusStr.Equals("2000"))
                                    {
                                        installationSucceeded = true;
                                        break;
                                    }
                                }
                                // Drops everything up to and including the first character of the
                                // closing tag, so the next pass searches only the rest of the
                                // reply.
                                szData = szData.Substring(statusEnd + 1, iEndIndex - (statusEnd + 1));
                                iEndIndex = szData.Length;
                            }
                        }
                        else
                        {
                            DateTime current = System.DateTime.Now;
                            // An empty read that returned early is padded out to a full timeout
                            // period, so each pass takes at least one timeout before the next
                            // attempt.
                            if ((current - initial).TotalMilliseconds < _tcpParams.Timeout) //sleeping if received message is instant
                            {
                                try
                                {
                                    // Sleeps for the time left. For example, with a 10000 ms
                                    // timeout and 3000 ms elapsed, it sleeps 7000 ms.
                                    Thread.Sleep(Convert.ToInt32(_tcpParams.Timeout - (current - initial).TotalMilliseconds));
                                }
                                catch (Exception ex)
                                {
                                    return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, ex.Message));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Log(target, "WiseCore3FirmwareUpgrader caught exception.\n" + e.Message, false);
                    }

                    // A 2000 status ends the wait at once. The verification step still checks the
                    // installed versions afterwards.
                    if (installationSucceeded) break;
                    if (upgradeResult.Length > 0)
                    {
                        Log(target, "Upgrade failed. Reason: " + upgradeResult);
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, "Unknown error"));
                    }
                    if (hasFinished)
                    {
                        break;
                    }

                    // The SNMP check uses the same model-name test as the reboot wait, so a device
                    // that answers with another name counts as not responding.
                    if (ping_device(_snmpParams, target))
                    {
                        string deviceUpTimeString = _deviceCommunicator.SnmpGetSysUpTime(_snmpParams);
                        if (deviceUpTimeString != null)
                        {
                            Log(target,
                                String.Format("Checking device reboot (2nd time)...Device responded {0}", deviceUpTimeString),
                                false);
                            // If no reboot was seen earlier, any SNMP answer ends the status wait.
                            // The short final wait is used, since the device is taken as already
                            // up.
                            if (bIsDeviceRebooted == false)
                            {
                                Log(target,
                                    "Checking device reboot (2nd time)...Device responded. Stop waiting XML status",
                                    false);
                                bCheckResultFromDevice = true;
                                break;
                            }
                            long deviceUpTime;
                            if (Int64.TryParse(deviceUpTimeString, out deviceUpTime))
                            {
                                // After an earlier reboot, a second drop in uptime means the
                                // device restarted again. That ends the status wait and leaves the
                                // long final wait in place.
                                if (deviceUpTime < lastDeviceUpTime)
                                {
                                    Log(target,
                                        String.Format(
                                            "Waiting device reboot (2nd time)...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...",
                                            deviceUpTime, lastDeviceUpTime), false);
                                    break;
                                }
                                else
                                {
                                    lastDeviceUpTime = deviceUpTime;
                                }
                            }
                        }
                    }
                    Log(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);
                     
                    
                    // The counter goes up after every pass, whether or not any data arrived.
                    installInformationCount++;

                    // Color table firmware gets at most 60 passes. Reaching that limit marks the
                    // send as failed, which skips verification.
                    if (IsColorTableFirmware(firmware) && installInformationCount > 60)
                    {
                        Log(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        isTcpUpgradeSucceeded = false;
                        break;
                    }
                    // Discovery2 models stop after 54 passes and all other models after 108.
                    // Neither limit marks failure, so verification still runs.
                    if ((IsDiscovery2Model(target) && installInformationCount > 54) ||
                        installInformationCount > 108)
                        break;
                }
            }
            else
            {
                // The long-wait model families skip the TCP status phase. They wait only 5000 ms
                // before verification.
                bCheckResultFromDevice = true;
            }

            // Verification runs only if the send, connect and status phases kept the success flag
            // and no finish was flagged. Otherwise the result is "No Response".
            if (isTcpUpgradeSucceeded && !hasFinished)
            {
                Log(target, "Verifying results", 80);
                UpgradeResult info;
                try
                {
                    // Gives the device time to settle before SNMP version checks: 5000 ms when the
                    // device has already answered, 40000 ms otherwise.
                    Thread.Sleep(bCheckResultFromDevice ? 5000 : 40000);

                }
                catch (Exception ex)
                {
                    Log(target, "Caught exception: Reason: " + ex.Message);
                }
                info = new UpgradeResult(OperationStatusInfo.Success, string.Empty);

                // Reads firmware.Version again. If GetFirmwareVersionToBeUpgraded swapped ';' for
                // ':' in it, each language version now has its own slot, in line with the type
                // list.
                firmwareVersions = this.firmware.Version.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                i = Math.Min(firmwareTypes.Length, firmwareVersions.Length);
                for (var j = 0; j < i; j++)
                {
                    // Optional cassette entries are checked by a separate routine that updates
                    // info through ref. They do not add entries to Results here.
                    if (firmwareTypes[j].Equals("Optional Cassette"))
                    {
                        this.CheckOptionalCassettes(target, firmwareVersions[j], ref info, j);
                    }
                    else
                    {
                        // Compares the installed version of this type over SNMP against the
                        // expected version at the same index.
                        UpgradeResult result = this.CheckFirmwareVersion(target.SnmpParams, firmwareTypes[j], firmwareVersions[j], target);
                        Log(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {firmwareTypes[j]}; upgradeResult.Message = {result.Message}", false);
                        // Results is keyed by address, type and position, so a repeated run on the
                        // same target replaces the earlier entry instead of adding a duplicate.
                        if (this.firmware.Results.ContainsKey(new FirmwareResultKey(target.Address, firmwareTypes[j], j)))
                        {
                            this.firmware.Results[new FirmwareResultKey(target.Address, firmwareTypes[j], j)] = result;
                        }
                        else
                        {
                            this.firmware.Results.Add(new FirmwareResultKey(target.Address, firmwareTypes[j], j), result);
                        }
                        if (result.Result != OperationStatusInfo.Success)
                        {
                            // Any failure other than ConnectionFailed overwrites the summary, so
                            // the last such failure wins. A ConnectionFailed is recorded only
                            // while the summary is still Success.
                            if ((OperationStatusInfo.ConnectionFailed != result.Result) || ((OperationStatusInfo.ConnectionFailed == result.Result) && (OperationStatusInfo.Success == info.Result)))
                            {
                                info.Result = result.Result;
                                info.Message = result.Message;
                            }
                            // A "No Response" result stops checking the remaining types, because
                            // later SNMP queries would meet the same silent device.
                            if ("No Response".Equals(result.Message)){
                                break;
                            }
                            Log(target,
                                "Upgrade failed. Reason: " + firmwareTypes[j] + "; Cannot verify installed version.", false);
                        }
                    }
                }
                return Finish(target, info);
            }
            // Reached after a failed connect, a color table timeout, an unparseable address, or a
            // flagged finish.
            return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, "No Response"));

        }
        /// <summary>
        /// Rebuilds the version list so that all Optional Language versions share one ';'-joined
        /// slot at the position of the first language entry. For example, types "Main:Optional
        /// Language:Engine:Optional Language" with versions "M1:L1:E1:L2" give "M1:L1;L2:E1". The
        /// version list needs at least as many entries as the type list, or the indexing throws.
        /// </summary>
        private string GetFirmwareVersionToBeUpgraded(FirmwareController.Firmware firmware)
        {
            // Without a language entry the stored version string is returned unchanged.
            if (!firmware.Category.Contains("Optional Language")) return firmware.Version;

            // Changes firmware.Version itself. Later readers of Version, including verification,
            // see ':' in place of ';'.
            if (firmware.Version.Contains(";"))
                firmware.Version = firmware.Version.Replace(';', ':');

            var categories = firmware.Category.Split(new[] {":"}, StringSplitOptions.RemoveEmptyEntries);
            var versions = firmware.Version.Split(new[] {":"}, StringSplitOptions.RemoveEmptyEntries);

            var newVersion = "";
            var newOptCategory = "";
            var languageIndex = -1;
            var otherVersions = new List<string>();

            for (var i = 0; i < categories.Length; i++)
            {
                if (string.Equals(categories[i], "Optional Language", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first language position is kept, and that is where the merged slot
                    // goes. No language entry comes before it, so this position matches the count
                    // of other versions placed before it.
                    if (languageIndex == -1) languageIndex = i;

                    newOptCategory += (versions[i] + ";");
                }
                else
                {
                    otherVersions.Add(versions[i]);
                }
            }

            // When every entry is a language, the result is just the ';'-joined versions without
            // the trailing ';'. For example, "L1:L2" becomes "L1;L2".
            if (otherVersions.Count == 0) return newOptCategory.Substring(0, newOptCategory.Length - 1);
            var index = 0;
            foreach (var ver in otherVersions)
            {
                // Places the merged slot just before the non-language version that sits at the
                // first language position.
                if (languageIndex == index) newVersion += (newOptCategory.Substring(0, newOptCategory.Length - 1) + ":");
                newVersion += (ver + ":");
                index++;
            }

            // Handles language entries that come after all other entries. For "Main:Optional
            // Language", index ends at 1, so the merged slot goes last.
            if (index == languageIndex) newVersion += (newOptCategory.Substring(0, newOptCategory.Length - 1) + ":");

            // Removes the trailing ':' left by the last append.
            newVersion = newVersion.Substring(0, newVersion.Length - 1);
            return newVersion;
        }

        /// <summary>
        /// Returns true only when the SNMP absolute name is non-empty and exactly matches the
        /// target's model name. Any other device, or no answer, gives false.
        /// </summary>
        private bool ping_device(SnmpParams snmpParams, UpgradeTarget target)
        {
            IDeviceCommunicator _deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();
            string deviceAbsoluteName = _deviceCommunicator.SnmpGetAbsoluteName(snmpParams);
            if (!string.IsNullOrEmpty(deviceAbsoluteName))
            {
                if (deviceAbsoluteName.Equals(target.ModelName))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Upgrader that polls uptime without a model check, reads status with a 30000 ms timeout for
    /// at most 15 passes, and moves on once the device reports platform firmware over SNMP.
    /// </summary>
    internal sealed class WiseCore4Upgrader : WiseCore3FirmwareUpgrader
    {
        /// <summary>
        /// Passes false for isColorManufacture to the base constructor.
        /// </summary>
        public WiseCore4Upgrader(FirmwareController.Firmware firmware)
            : base(firmware, false)
        {
        }

        public WiseCore4Upgrader(FirmwareController.Firmware firmware, bool isColorManufacture)
            : base(firmware, isColorManufacture)
        {
        }

        /// <summary>
        /// Same order of steps as the WiseCore3 flow. The differences are in the reboot wait, the
        /// status loop, and how merged language versions line up during verification.
        /// </summary>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgent)
        {
            Log(target, "Firmware upgrade started.");
            var firmwareTypes = this.firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // The list may hold one ';'-joined slot for all language versions. Verification below
            // maps each language type back to that slot.
            var firmwareVersions = GetFirmwareVersionToBeUpgraded(this.firmware).Split(new[] { ':' },
                StringSplitOptions.RemoveEmptyEntries);
            var optionalCassetteExists = !String.IsNullOrEmpty(this.firmware.Optional);
            var i = Math.Min(firmwareTypes.Length, firmwareVersions.Length);

            for (var j = 0; j < i; j++)
                Log(target,
                    firmwareTypes[j] + " : " + firmwareVersions[j],
                    false);

            #region set installed versions

            this.QueryAllFirmwares(firmwareTypes, target, optionalCassetteExists);

            #endregion set installed versions

            #region send upgrade command

            string upgradeResult = "";
            bool isTcpUpgradeSucceeded;

            IDeviceCommunicator _deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                Log(target, "Authenticated", 10);
                Thread.Sleep(800);

                String deviceKStatus;

                if (!FirmwareUpgrader2.IsPrinterReady(target.SnmpParams, out deviceKStatus)
                    && deviceKStatus != null)
                {
                    var statusMessage = String.Format("Device status error ({0})", deviceKStatus);

                    return Finish(target, new UpgradeResult(OperationStatusInfo.DeviceError, statusMessage));
                }

                Log(target, "Device is ready", 20);
                Thread.Sleep(800);

                string upgradeCommand;

                try
                {
                    var fileName = firmware.FirmwareFileInfoName;
                    upgradeCommand = "!R! KCFG \"UPDT\", \"network\",\"mix\",\"" + serverAgent.ServerUrl + "\",\"" + serverAgent.FilePath + "\",\"" + fileName + "\";EXIT;";
                }
                catch (HttpServerException ex)
                {
                    Log(target, "Upgrade failed. Reason: " + ex.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, "Unknown error"));
                }

                var tcpParams = target.TcpParams;
                tcpParams.Timeout = 12000;
                Log(target, "Sending command to device. Command: " + upgradeCommand, false);
                // The send counts as successful only when the write reports ErrorStatus 0.
                isTcpUpgradeSucceeded = _deviceCommunicator.TcpWriteData(tcpParams, upgradeCommand).ErrorStatus == 0;

                Log(target, "Initiating upgrade", 30);
                Thread.Sleep(800);
                Log(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                Log(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, FirmwareUpgrader2.ToUpgradeResult(ex));
            }

            #endregion send upgrade command

            if (false == isTcpUpgradeSucceeded)
            {
                if (upgradeResult.Length == 0) upgradeResult = "Unknown Error";

                return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, upgradeResult));
            }
            SnmpParams _snmpParams = new SnmpParams(target.SnmpParams.ToHashtable());
            _snmpParams.Timeout = 2000;
            _snmpParams.Retry = 1;
            // Starts at -1, so the first reading sets the baseline. A reboot is seen when a later
            // reading is smaller than the last one.
            long lastDeviceUpTime = -1;

            // No reboot flag is kept here. The status loop below does not compare uptimes.
            for (var iLoop = 0;; iLoop++)
            {
                Log(target, "Waiting device reboot..." + iLoop + " iteration", false);
                // Polls uptime directly with no model-name check, so any SNMP answer with an
                // uptime keeps the wait going.
                string deviceUpTimeString = _deviceCommunicator.SnmpGetSysUpTime(_snmpParams);
                if (deviceUpTimeString != null)
                {
                    long deviceUpTime;

                    if (Int64.TryParse(deviceUpTimeString, out deviceUpTime))
                    {
                        if (deviceUpTime < lastDeviceUpTime)
                        {
                            Log(target,
                                String.Format(
                                    "Waiting device reboot...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...",
                                    deviceUpTime, lastDeviceUpTime), false);
                            lastDeviceUpTime = deviceUpTime;
                            break;
                        }

                        lastDeviceUpTime = deviceUpTime;
                    }

                    // The three long-wait families allow up to 3600 passes, and other models stop
                    // after 360.
                    if (IsCassiopeaModel(target) || IsDolphinNetModel(target) || Is5thPlusModel(target))
                    {
                        if (iLoop > 3600)
                        {
                            Log(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...",
                                false);
                            break;
                        }
                    }
                    else if (iLoop > 360)
                    {
                        Log(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...",
                            false);
                        break;
                    }

                    Log(target, "Waiting device reboot...Device responded " + deviceUpTimeString + ". Waiting...",
                        false);
                    Thread.Sleep(500);
                }
                else
                {
                    // A null uptime means no SNMP answer. That is taken as the device going down
                    // to reboot, and the flow moves on.
                    Log(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }
            }
            bool bCheckResultFromDevice = false;
            if (false == IsCassiopeaModel(target)
                && false == IsDolphinNetModel(target)
                && false == Is5thPlusModel(target))
            {
                int installInformationCount = 0;
                bool installationSucceeded = false;
                upgradeResult = String.Empty;

                TcpParams _tcpParams = target.TcpParams;
                // A 30000 ms timeout for socket send, receive, and each status read. With up to 15
                // passes, this phase can take about 450 s.
                _tcpParams.Timeout = 30000;
                
                IPAddress deviceIp;
                if (IPAddress.TryParse(_tcpParams.Address, out deviceIp) == false)
                {
                    isTcpUpgradeSucceeded = false;
                }

                Socket s = new Socket(deviceIp?.AddressFamily ?? AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                s.SendTimeout = _tcpParams.Timeout;
                s.ReceiveTimeout = _tcpParams.Timeout;
                int iConnCount = 0;
                while (isTcpUpgradeSucceeded)
                {
                    try
                    {
                        if (hasFinished)
                            break;
                        Log(target, String.Format("Establishing connection [Sleeping]({0})...", iConnCount + 1), false);
                        Thread.Sleep(1000);

                        Log(target, String.Format("Establishing connection [Connecting]({0})...", iConnCount + 1), false);
                        s.Connect(deviceIp, _tcpParams.Port);
                        Log(target, "Connected...", false);
                    }
                    catch (Exception e)
                    {
                        Log(target, String.Format("Establishing connection [Exception]({0})...", iConnCount + 1), false);
                        if (++iConnCount > 120)
                            isTcpUpgradeSucceeded = false;
                        continue;
                    }
                    break;
                }
                byte[] Buffer = new byte[65535];

                // Makes at most 15 passes. When the limit is reached the success flag is
                // unchanged, so verification still runs with the 40000 ms wait.
                for (; isTcpUpgradeSucceeded && installInformationCount < 15; installInformationCount++)
                {
                    try
                    {
                        if (hasFinished)
                        {
                            break;
                        }
                        DateTime initial = System.DateTime.Now;
                        Log(target,
                            String.Format("XML Check Result (Attempt No {0}): Waiting for TCP response from device...",
                                installInformationCount + 1), false);
                        int received;
                        try
                        {
                            Log(target, String.Format("Waiting for data ({0})...", installInformationCount + 1), false);
                            // On a timeout, the exception's byte count lets a partial reply still
                            // be searched for a status.
                            FirmwareUpgrader2.ReceiveExactly(s, Buffer, 0, Buffer.Length, _tcpParams.Timeout, out received);
                            Log(target, String.Format("Buffer filled ({0})...", installInformationCount + 1), false);
                        }
                        catch (FirmwareUpgrader2.ReceiveTimeoutException e)
                        {
                            received = e.BytesReceived;
                            Log(target, String.Format("Waiting for data [timeout]({0})... received = {1}", installInformationCount + 1, received), false);
                        }
                        String szData = Encoding.ASCII.GetString(Buffer, 0, received);
                        Log(target, "Response recieved: " + szData, false);
                        if (szData.Length > 0)
                        {
                            Log(target, szData, false);
                            int iIndex = 0, iEndIndex = szData.Length;
                            // Same tag scan as before: it stops on a 2000 status, or when no
                            // closing tag is left in the rest of the reply.
                            while (iIndex < iEndIndex && iIndex != -1)
                            {
                                int statusStart = szData.IndexOf("<CODE>"),
                                    statusEnd = szData.IndexOf("</CODE>");
                                iIndex = statusEnd;
                                if (statusStart >= 0 && statusEnd >= 0)
                                {
                                    String statusStr = szData.Substring(statusStart + 6, statusEnd - (statusStart + 6));
                                    if (statusStr.Equals("2000"))
                                    {
                                        installationSucceeded = true;
                                        break;
                                    }
                                }
                                szData = szData.Substring(statusEnd + 1, iEndIndex - (statusEnd + 1));
                                iEndIndex = szData.Length;
                            }
                        }
                        else
                        {
                            DateTime current = System.DateTime.Now;
                            if ((current - initial).TotalMilliseconds < _tcpParams.Timeout) //sleeping if received message is instant
                            {
                                try
                                {
                                    // Pads an early empty read up to the full 30000 ms. For
                                    // example, after 5000 ms it sleeps 25000 ms.
                                    Thread.Sleep(Convert.ToInt32(_tcpParams.Timeout - (current - initial).TotalMilliseconds));
                                }
                                catch (Exception ex)
                                {
                                    Log(target, "Caught exception: Reason: " + ex.Message);
                                    return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, ex.Message));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Log(target, "WiseCore4FirmwareUpgrader caught exception.\n" + e.Message, false);
                    }

                    if (installationSucceeded) break;
                    if (upgradeResult.Length > 0)
                    {
                        Log(target, "Upgrade failed. Reason: " + upgradeResult);
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, "Unknown error"));
                    }
                    if (hasFinished)
                    {
                        break;
                    }
                    // Once the platform-firmware SNMP query returns any value, the device is taken
                    // as up and the flow goes on to verification.
                    if (ping_device_attemp(_snmpParams, target))
                    {
                        Log(
                            target,
                            "Device is alive..proceed to VERIF",
                            false);
                        break;
                    }
                    else
                    {
                        Log(
                            target, 
                            "Device not YET alive..continue checking.", 
                            false);
                    }
                }
            }
            else
            {
                // The long-wait families skip the status phase and wait only 5000 ms before
                // checking versions.
                bCheckResultFromDevice = true;
            }

            if (isTcpUpgradeSucceeded && !hasFinished)
            {
                Log(target, "Verifying results", 80);

                try
                {
                    Thread.Sleep(bCheckResultFromDevice ? 5000 : 40000);
                }
                catch (Exception ex)
                {
                    Log(target, "Caught exception: Reason: " + ex.Message);
                }

                UpgradeResult info;
                info = new UpgradeResult(OperationStatusInfo.Success, string.Empty);
                
                // The version index can fall behind j, because all language types share one merged
                // slot. languageIndex remembers where that slot is.
                var languageIndex = -1;
                int tempFirmwareVersionIdx = 0;
                for (var j = 0; j < firmwareTypes.Length; j++)
                {
                    if (firmwareTypes[j].Equals("Optional Cassette"))
                    {
                        // Cassette entries also use up a version slot, so the index moves forward
                        // here too.
                        this.CheckOptionalCassettes(target, firmwareVersions[tempFirmwareVersionIdx], ref info, j);
                        tempFirmwareVersionIdx++;
                    }
                    else
                    {
                        // The first language type sets the shared slot. Each later language type
                        // jumps back to it, so every language check compares against the same
                        // ';'-joined value.
                        if (firmwareTypes[j].Equals("Optional Language") && languageIndex == -1)
                        {
                            languageIndex = tempFirmwareVersionIdx;
                        }
                        else if (firmwareTypes[j].Equals("Optional Language") && languageIndex >= 0)
                        {
                            tempFirmwareVersionIdx = languageIndex;
                        }
                        // With types "Main, Optional Language, Engine, Optional Language" and
                        // versions "M1, L1;L2, E1", the indexes used are 0, 1, 2 and then 1 again.
                        UpgradeResult result = this.CheckFirmwareVersion(target.SnmpParams, firmwareTypes[j], firmwareVersions[tempFirmwareVersionIdx], target);
                        Log(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {firmwareTypes[j]}; upgradeResult.Message = {result.Message}", false);
                        // Results stays keyed by the type position j, not by the version index, so
                        // each type entry keeps its own result even when language versions are
                        // shared.
                        if (this.firmware.Results.ContainsKey(new FirmwareResultKey(target.Address, firmwareTypes[j], j)))
                        {
                            this.firmware.Results[new FirmwareResultKey(target.Address, firmwareTypes[j], j)] = result;
                        }
                        else
                        {
                            this.firmware.Results.Add(new FirmwareResultKey(target.Address, firmwareTypes[j], j), result);
                        }
                        if (result.Result != OperationStatusInfo.Success)
                        {
                            // Only a ConnectionFailed is blocked from replacing an earlier
                            // failure. Any other failure overwrites the summary.
                            if ((OperationStatusInfo.ConnectionFailed != result.Result) || ((OperationStatusInfo.ConnectionFailed == result.Result) && (OperationStatusInfo.Success == info.Result)))
                            {
                                info.Result = result.Result;
                                info.Message = result.Message;
                            }
                            if ("No Response".Equals(result.Message))
                            {
                                break;
                            }
                            Log(target,
                                "Upgrade failed. Reason: " + firmwareTypes[j] + "; Cannot verify installed version.", false);
                        }
                        // Moves to the next slot after each non-cassette type. After a language
                        // jump back, this continues from the shared slot plus one.
                        tempFirmwareVersionIdx ++;
                    }
                }
                return Finish(target, info);
            }
            // Reached when the connection failed, the address could not be parsed, or a finish was
            // flagged.
            return Finish(target, new UpgradeResult(OperationStatusInfo.Exception, "No Response"));

        }
        /// <summary>
        /// Merges all Optional Language versions into one ';'-joined slot at the first language
        /// position, and writes ':' back into firmware.Version in place of ';'. For example,
        /// "M1:L1:E1:L2" becomes "M1:L1;L2:E1".
        /// </summary>
        private string GetFirmwareVersionToBeUpgraded(FirmwareController.Firmware firmware)
        {
            if (!firmware.Category.Contains("Optional Language")) return firmware.Version;

            if (firmware.Version.Contains(";"))
                firmware.Version = firmware.Version.Replace(';', ':');

            var categories = firmware.Category.Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            var versions = firmware.Version.Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);

            var newVersion = "";
            var newOptCategory = "";
            var languageIndex = -1;
            var otherVersions = new List<string>();

            for (var i = 0; i < categories.Length; i++)
            {
                if (string.Equals(categories[i], "Optional Language", StringComparison.OrdinalIgnoreCase))
                {
                    if (languageIndex == -1) languageIndex = i;

                    newOptCategory += (versions[i] + ";");
                }
                else
                {
                    otherVersions.Add(versions[i]);
                }
            }

            // When only language entries are present, the result is the joined versions with the
            // trailing ';' removed.
            if (otherVersions.Count == 0) return newOptCategory.Substring(0, newOptCategory.Length - 1);
            var index = 0;
            foreach (var ver in otherVersions)
            {
                if (languageIndex == index) newVersion += (newOptCategory.Substring(0, newOptCategory.Length - 1) + ":");
                newVersion += (ver + ":");
                index++;
            }

            // Appends the merged slot when the language entries come after every other entry.
            if (index == languageIndex) newVersion += (newOptCategory.Substring(0, newOptCategory.Length - 1) + ":");

            newVersion = newVersion.Substring(0, newVersion.Length - 1);
            return newVersion;
        }

        /// <summary>
        /// Gives true only when the SNMP absolute name equals the target's model name.
        /// </summary>
        private bool ping_device(SnmpParams snmpParams, UpgradeTarget target)
        {
            IDeviceCommunicator _deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();
            string deviceAbsoluteName = _deviceCommunicator.SnmpGetAbsoluteName(snmpParams);
            if (!string.IsNullOrEmpty(deviceAbsoluteName))
            {
                if (deviceAbsoluteName.Equals(target.ModelName))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gives true when the platform-firmware query for the target's model returns any non-empty
        /// text. The status loop uses this as its liveness test.
        /// </summary>
        private bool ping_device_attemp(SnmpParams snmpParams, UpgradeTarget target)
        {
            IDeviceCommunicator _deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();
            if (!string.IsNullOrEmpty(_deviceCommunicator.SnmpGetExtensionServicePlatformFirmware(target.ModelName, snmpParams)))
            {
                    return true;
            }
            return false;
        }
    }

}
