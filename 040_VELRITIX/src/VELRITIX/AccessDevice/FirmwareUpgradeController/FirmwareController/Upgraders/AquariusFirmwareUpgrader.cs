/*
 * Runs one firmware upgrade on one device target. It checks device status over SNMP, then sends a
 * single PJL KUPGRADE line over TCP that names the firmware file and the server the device fetches
 * it from. It then polls SNMP sysUpTime to detect a reboot. For models not matched as Cassiopea,
 * Dolphin-Net or 5th Plus, it also reads from a raw socket until a <CODE>2000</CODE> element
 * arrives, SNMP shows the device alive or rebooted, or a cycle limit is hit. Last, it reads back
 * each firmware item's version through CheckResult, stores per-item results in Firmware.Results
 * and merges them into the one result passed to Finish.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;

using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// The class is responsible for upgrading firmware on Aquarius devices.
    /// </summary>
    class AquariusFirmwareUpgrader : FirmwareUpgrader
    {
        #region Constructor

        /// <summary>
        /// Passes the firmware package and the IPv4 flag to the base upgrader; this class keeps no
        /// state of its own.
        /// </summary>
        public AquariusFirmwareUpgrader(Firmware firmware, bool forceIPv4): base(firmware, forceIPv4) {}

        #endregion

        #region Upgrade Method

        /// <summary>
        /// The method starts the upgrading process on an Aquarius device
        /// </summary>
        public override UpgradeResult Upgrade(UpgradeTarget target, VELRITIX.Utility.DomainModel.FirmwareUpgrade.ServerAgentInfo serverAgentInfo)
        {
            string sMasterVersion; // e.g. "0003" or "9.00.001".
            string CategoryNum;    // e.g. "00"(FS700)

            WriteLog(target, "Firmware upgrade started.");

            // Category and Version are parallel colon-separated lists, paired by position, and
            // empty segments are dropped before pairing. With three categories and two versions,
            // iFirmwareQuantity is 2, so the third category is neither logged nor verified.
            string[] firmwareTypes = Firmware.Category.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string[] firmwareVersions = Firmware.Version.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            int iFirmwareQuantity = Math.Min(firmwareTypes.Length, firmwareVersions.Length);
            for (int i = 0; i < iFirmwareQuantity; ++i)
            {
                WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }

            //Before starting firmware upgrade we should get current device version for multiple firmware type (like Optional Cassete).

            ObtainPreUpgradeVersions(firmwareTypes, target);

            // Assigned only inside the try below; every path that leaves the try without setting
            // it returns, so it is assigned by the time it is tested after the try.
            bool Result;
            // Stays empty here, so a failed TCP write below is reported with the fallback message
            // "Unknown Error".
            string failedReason = "";

            // This one communicator serves the TCP command write and every SNMP sysUpTime poll
            // later in the method.
            IDeviceCommunicator communicator = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                // Authenticated gained at the previous stage.
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);

                string failMessage;
                // The upgrade is abandoned only when the status is not upgradable and a fail
                // message came back; a false result with a null message lets the upgrade go on.
                if (!IsStatusUpgradable(target.SnmpParams, out failMessage) && failMessage != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.WCF_STATUS_CONNECTION_ERROR, "Device status error (" + failMessage + ")"));
                }

                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                String ftpCommand = "";

                try
                {
                    // The first version entry is taken as the master version. The two characters
                    // at index 4 and 5 become TYPE, so for "ABCD12xx" TYPE is "12". A master
                    // version shorter than six characters, or an empty version list, throws an
                    // exception that is not an HttpServerException, so it is handled by the outer
                    // catch through CreateErrorResult.
                    sMasterVersion = firmwareVersions[0];
                    CategoryNum = sMasterVersion.Substring(4, 2); // e.g. "00"

                    // New upgrade procedure using KUPGRADE command.  In the statement below TYPE contains a category number.
                    ftpCommand = $"@PJL KUPGRADE MODE=\"02\" VERSION=\"{sMasterVersion}\" FILE=\"{Firmware.FirmwareBinaryFileInfoName}\" TYPE=\"{CategoryNum}\" SERVER=\"{serverAgentInfo.ServerUrl}\" SUBNET=\"{serverAgentInfo.ServerSubnet}\" \n";
                }
                catch (HttpServerException e)
                {
                    // Only an HttpServerException raised while the command is built ends here; it
                    // is reported as UNKNOWN_ERROR rather than through CreateErrorResult.
                    WriteLog(target, "Upgrade failed. Reason: " + e.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.UNKNOWN_ERROR, "Unknown Error"));
                }

                TcpParams tcpParams = target.TcpParams;

                // Twelve seconds is allowed for the single command write.
                tcpParams.Timeout = 12000;

                WriteLog(target, "Sending command to device. Command: " + ftpCommand, false);

                // Success means only that the write reported ErrorStatus 0; no reply from the
                // device is read or checked at this point.
                Result = (communicator.TcpWriteData(tcpParams, ftpCommand).ErrorStatus == 0);

                WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex) 
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, CreateErrorResult(ex));
            }

            if (!Result)
            {
                if (failedReason.Length == 0) failedReason = "Unknown Error";

                return Finish(target, new UpgradeResult(OperationStatusInfo.UNKNOWN_ERROR, failedReason));
            }

            // A separate SnmpParams is built from the target's values, so the short 2 s timeout
            // and single retry used for the polls below are set on p and not on target.SnmpParams.
            SnmpParams p = new SnmpParams(target.SnmpParams.ToHashtable());
            p.Timeout = 2000;
            p.Retry = 1;
            // Starting at -1 means the first parsed uptime can never be lower, so the first poll
            // can't report a reboot; it only sets the baseline.
            long lSysUpTime = -1L;
            bool bDeviceRebooted = false;

            // A falling sysUpTime is taken as a reboot. The loop ends when the value drops
            // (bDeviceRebooted true), when SNMP returns null (device assumed gone, bDeviceRebooted
            // false) or when the iteration limit is reached. A value that doesn't parse leaves the
            // baseline unchanged and the polling goes on.
            for (int i = 0; ; ++i ) 
            {
                WriteLog(target, "Waiting device reboot..." + i + " iteration", false);
                string sysUpTimeStr = communicator.SnmpGetSysUpTime(p);
                if (sysUpTimeStr != null)
                {
                    if (long.TryParse(sysUpTimeStr, out long n))
                    {
                        if (n < lSysUpTime)
                        {
                            WriteLog(target, string.Format("Waiting device reboot...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", n, lSysUpTime), false);
                            bDeviceRebooted = true;
                            lSysUpTime = n;
                            break;
                        }
                        lSysUpTime = n;
                    }
                    // The 500 ms sleep runs only after this check, so the exit comes after
                    // iterations 0 to 360 have each slept, at least about 180 s in total plus the
                    // SNMP round trips.
                    if (i > 360) 
                    { // this might occur if Boot.erom did not initiate firmware upgrade and Main Computer still works.
                        WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }
                    WriteLog(target, string.Format("Waiting device reboot...Device responded {0}. Waiting...", sysUpTimeStr), false);
                    Thread.Sleep(500);
                }
                else 
                {
                    // A silent device ends the wait at once with bDeviceRebooted false. In the
                    // socket phase below, that value makes any later SNMP answer count as "alive
                    // without confirmation".
                    WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }
            }

            // When true, the final pause before verification is 5 s instead of 40 s. It is set
            // when the socket confirmation phase is skipped or cut short by an SNMP answer.
            bool bExitWithoutConfirmation = false;

            // Cassiopea, Dolphin-Net and 5th Plus models skip the socket confirmation phase
            // entirely and go straight to verification.
            if (!isCassiopea(target) && !isDolphinNet(target) && !is5thPlus(target))
            {
                int nDataReceivedWaitCycles = 0;
                // Becomes true only when a received chunk holds a CODE element whose text is
                // exactly "2000".
                bool kmResponse = false;
                failedReason = "";

                TcpParams tcpParams = target.TcpParams;

                tcpParams.Timeout = 10000;

                // An address that doesn't parse sets Result false, so both socket loops and the
                // verification step are skipped and the method returns NO_RESPONSE. The socket is
                // still created, with the IPv4 family because ipAddress is null, and it is closed
                // after the loops.
                if (!IPAddress.TryParse(target.TcpParams.Address, out IPAddress ipAddress)) Result = false;

                //Create a new Socket.
                Socket s = new Socket(ipAddress != null ? ipAddress.AddressFamily : AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                s.SendTimeout = tcpParams.Timeout;
                s.ReceiveTimeout = tcpParams.Timeout;

                // Each connect attempt is preceded by a one-second sleep. After 121 failed
                // attempts Result turns false, which skips the receive loop and verification, so
                // about two minutes of refused connects ends in NO_RESPONSE.
                int attemptToConnect = 0;

                //Try to connect to the device.
                while (Result)
                {
                    try
                    {
                        // isFinished comes from the base class and is tested on every pass. When
                        // it is set, this loop and the receive loop stop and the final result is
                        // NO_RESPONSE.
                        if (isFinished) break;

                        WriteLog(target, "Establishing connection [Sleeping](" + (attemptToConnect + 1) + ")...", false);
                        Thread.Sleep(1000);
                        WriteLog(target, "Establishing connection [Connecting](" + (attemptToConnect + 1) + ")...", false);
                        s.Connect(ipAddress, tcpParams.Port);
                        WriteLog(target, "Connected...", false);
                    }
                    catch (Exception)
                    {
                        WriteLog(target, "Establishing connection [Exception](" + (attemptToConnect + 1) + ")...", false);
                        if (++attemptToConnect > 120) Result = false;

                        continue;
                    }

                    // Reached only after Connect succeeds; a failed attempt jumps back through the
                    // continue above.
                    break;
                }

                // Creates an byte Buffer that will hold the incoming data.
                byte[] receiveBuffer = new byte[65535];

                // Get response
                if (bDeviceRebooted)
                {
                    // After a detected reboot, the baseline is refreshed once the socket is up, so
                    // the second reboot check in the loop below compares against a post-reboot
                    // uptime and not the older pre-reboot value.
                    string sysUpTimeStr = communicator.SnmpGetSysUpTime(p);
                    if (sysUpTimeStr != null && long.TryParse(sysUpTimeStr, out long n))
                    {
                        lSysUpTime = n;
                    }
                }

                while (Result)
                {
                    try
                    {
                        if (isFinished) break;

                        // Used to pad a cycle that received nothing up to the full 10 s timeout,
                        // so empty cycles can't spin fast and wear down the cycle limits.
                        DateTime iterationStartTime = DateTime.Now;
                        WriteLog(target, "XML Check Result (Attempt No " + (nDataReceivedWaitCycles + 1) + "): Waiting for TCP response from device...", false);

                        // Get the data available on the socket
                        int numberOfBytesReceived;

                        try
                        {
                            WriteLog(target, "Waiting for data (" + (nDataReceivedWaitCycles + 1) + ")...", false);
                            // When the receive times out, ReceiveTimeoutException carries the
                            // count of bytes already read, so a partial chunk is still decoded and
                            // scanned.
                            Receive(s, receiveBuffer, 0, receiveBuffer.Length, tcpParams.Timeout, out numberOfBytesReceived);
                            WriteLog(target, "Buffer filled (" + (nDataReceivedWaitCycles + 1) + ")...", false);
                        }
                        catch (ReceiveTimeoutException ex)
                        {
                            numberOfBytesReceived = ex.Received;
                            WriteLog(target, "Waiting for data [timeout](" + (nDataReceivedWaitCycles + 1) + ")... " + "received = " + numberOfBytesReceived, false);
                        }

                        // Encode the data received into a string.
                        string resultString = Encoding.ASCII.GetString(receiveBuffer, 0, numberOfBytesReceived);
                        WriteLog(target, "Response recieved: " + resultString, false);

                        if (!string.IsNullOrEmpty(resultString))
                        {
                            // Parse the <CODE>... part of the result string.
                            WriteLog(target, resultString, false);
                            // Each pass finds the first <CODE> and the first </CODE> in the
                            // remaining text, compares the text between them with "2000", then
                            // cuts the text just after the '<' of </CODE>. For
                            // "<CODE>1000</CODE><CODE>2000</CODE>", pass one reads "1000" and
                            // keeps "/CODE><CODE>2000</CODE>"; pass two finds start 6 and closing
                            // 16 and reads "2000". The loop ends when no </CODE> is left (-1).
                            int closing_bracket = 0;
                            int length = resultString.Length;

                            while (closing_bracket < length && closing_bracket != -1)
                            {
                                int start_position = resultString.IndexOf("<CODE>");
                                closing_bracket = resultString.IndexOf("</CODE>");
                                if (start_position >= 0 && closing_bracket >= 0 && resultString.Substring(start_position + 6, closing_bracket - (start_position + 6)).Equals("2000"))
                                {
                                    // Looks like this is the last information the device could transfer.
                                    kmResponse = true;
                                    break;
                                }
                                resultString = resultString.Substring(closing_bracket + 1, length - (closing_bracket + 1));
                                length = resultString.Length;
                            }
                        }
                        else
                        {
                            // For an empty read, the thread sleeps for the rest of the timeout. If
                            // Receive returned empty after 3000 ms, it sleeps 7000 ms, so the
                            // cycle lasts about 10 s.
                            DateTime currentDT = DateTime.Now;
                            if ((currentDT - iterationStartTime).TotalMilliseconds < tcpParams.Timeout)
                            {

                                try
                                {
                                    Thread.Sleep(Convert.ToInt32(tcpParams.Timeout - (currentDT - iterationStartTime).TotalMilliseconds));
                                }
                                catch (Exception e)
                                {
                                    WriteLog(target, "Caught exception: Reason: " + e.Message);
                                    s.Close();
                                    return Finish(target, new UpgradeResult(OperationStatusInfo.UNKNOWN_ERROR, "Unknown Error"));
                                }
                            }
                        }

                    } catch (Exception ex) {
                        // An exception anywhere in the cycle, parsing included, is only logged;
                        // the loop goes on to the SNMP reboot check and the cycle counters.
                        WriteLog(target, "WiseCore3FirmwareUpgrader caught exception.\n" + ex.Message, false);
                    }
                    if (kmResponse) break;

                    // failedReason is cleared before this loop. A non-empty value ends the upgrade
                    // with that text as the message, after the socket is closed.
                    if (failedReason.Length > 0)
                    {
                        WriteLog(target, "Upgrade failed. Reason: " + failedReason);

                        s.Close();
                        return Finish(target, new UpgradeResult(OperationStatusInfo.UNKNOWN_ERROR, failedReason));
                    }
                    if (isFinished) break;
                    // Second reboot check. If the device answers over SNMP and no reboot was seen
                    // earlier, it is taken as running and confirmation waiting stops. If a reboot
                    // was seen, a further drop in uptime ends the wait; otherwise the baseline
                    // moves up to the new value. A null answer falls through to the cycle limits.
                    string strSysUpTime = communicator.SnmpGetSysUpTime(p);
                    if (strSysUpTime != null)
                    {
                        WriteLog(target, string.Format("Checking device reboot (2nd time)...Device responded {0}", strSysUpTime), false);
                        if (!bDeviceRebooted)
                        {
                            WriteLog(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false);
                            bExitWithoutConfirmation = true;
                            break;
                        }
                        else
                        {
                            if (long.TryParse(strSysUpTime, out long n))
                            {
                                if (n < lSysUpTime)
                                {
                                    WriteLog(target, string.Format("Waiting device reboot (2nd time)...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", n, lSysUpTime), false);
                                    break;
                                }
                                else
                                {
                                    lSysUpTime = n;
                                }
                            }
                        }
                    }
                    WriteLog(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);
                    // The count is raised after each cycle that didn't break. Color Table packages
                    // fail after 61 cycles, with Result false and a final NO_RESPONSE. The
                    // condition below groups as (isDiscovery2 && >54) || >108, so Discovery2
                    // models go on to verification after 55 cycles and all others after 109. With
                    // empty 10 s cycles, 109 cycles is over 18 minutes.
                    ++nDataReceivedWaitCycles;
                    if (isColorTableFirmware(Firmware) && nDataReceivedWaitCycles > 60)
                    {
                        // It is Color Table upgrade and device didn't respond. Considered it is a failure.
                        WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        Result = false;
                        break;
                    }
                    if (isDiscovery2(target) && (nDataReceivedWaitCycles > 54) || (nDataReceivedWaitCycles > 108))
                    { // The driver doesn't wait for reboot and POST completion
                        break;
                    }
                }
                // Closes the socket on every normal way out of this branch; the early returns
                // inside the loop close it themselves.
                s.Close();
            } else {
                bExitWithoutConfirmation = true;
            }

            // Verification runs only when Result is still true and isFinished is not set. A failed
            // connect, an unparsable address or a Color Table timeout falls through to the
            // NO_RESPONSE return at the end.
            if (Result && !isFinished)
            {
                WriteLog(target, "Verifying results", 80);

                try
                {
                    // It is expected that Main Computer and other minor "Controllers" will upgrade too.
                    // Longer the response timeout (currently 40 sec) is required for puma in comparison 
                    // with puma upgrading via manual steps.

                    Thread.Sleep(bExitWithoutConfirmation ? 5000 : 40000);
                }
                catch (Exception e)
                {
                    WriteLog(target, "Caught exception: Reason: " + e.Message);
                }

                // Starts as success and is overwritten by failing items.
                // WCF_STATUS_DEVICE_FIRMWARE_IS_NEWER replaces it only while it is still
                // successful, so other failures take priority. For example, ISNT_UPGRADABLE
                // followed by IS_NEWER stays ISNT_UPGRADABLE, while two different non-IS_NEWER
                // failures leave the later one.
                UpgradeResult compoundResult = new UpgradeResult(OperationStatusInfo.OPERATION_SUCCESSFUL, string.Empty);

                for (int i = 0; i < iFirmwareQuantity; ++i)
                {
                    // Cassette items are expanded into per-slot checks that store their own
                    // results and may change compoundResult through the ref argument.
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        checkOptionalCassettesVersion(target, firmwareVersions[i], ref compoundResult, i);

                    }
                    else
                    {
                        UpgradeResult result = CheckResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[i], target);
                        WriteLog(target, "Adding to results: target.Address = " + target.Address + "; firmwareTypes[i] = " + 
                                 firmwareTypes[i] + "; upgradeResult.Message = " + result.Message, false);
                        // The key is address, type and position, so a repeated upgrade on the same
                        // target replaces the earlier entry rather than adding a duplicate.
                        FirmwareResultKey key = new FirmwareResultKey(target.Address, firmwareTypes[i], i);

                        if (Firmware.Results.ContainsKey(key)) Firmware.Results[key] = result;
                        else Firmware.Results.Add(key, result);

                        // The message "No Response" comes from CheckResult when the device never
                        // returned a version. It stops the loop, and the remaining items are left
                        // without entries in Firmware.Results.
                        if (result.Result != OperationStatusInfo.OPERATION_SUCCESSFUL)
                        {
                            //WCF_STATUS_DEVICE_FIRMWARE_IS_NEWER == 0x199
                            if (result.Result != OperationStatusInfo.WCF_STATUS_DEVICE_FIRMWARE_IS_NEWER ||
                                (result.Result == OperationStatusInfo.WCF_STATUS_DEVICE_FIRMWARE_IS_NEWER && compoundResult.Result == OperationStatusInfo.OPERATION_SUCCESSFUL))
                            {
                                compoundResult.Result = result.Result;
                                compoundResult.Message = result.Message;
                            }

                            //something general went wrong.
                            if ("No Response".Equals(result.Message))
                                break;

                            WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[i] + "Cannot verify installed version.", false);
                        }
                    }
                }

                // Only the merged status and message are returned; DeviceVersion from the single
                // results is not carried into this object.
                return Finish(target, new UpgradeResult(compoundResult.Result, compoundResult.Message));
            }
            // Reached when Result went false (bad address, connect failures, Color Table timeout)
            // or when isFinished was set.
            return Finish(target, new UpgradeResult(OperationStatusInfo.NO_RESPONSE, "No Response"));
        }

        #endregion

        #region Upgrade Methods
        /// <summary>
        /// Checks cassette slots 2, 3 and 4 in order and stops at the first slot whose
        /// DeviceVersion is null or empty, which is taken as no cassette. The slot 2 result is
        /// stored under "Optional Cassette" at index; slots 3 and 4 go under their own names at
        /// index+1 and index+2. Each failing slot overwrites finalResult, so the last failing slot
        /// checked sets the message.
        /// </summary>
        private void checkOptionalCassettesVersion(UpgradeTarget target, string firmwareVersion, ref UpgradeResult finalResult, int index)
        {
            UpgradeResult result = CheckResult(target.SnmpParams, "Optional Cassette 2", firmwareVersion, target);
            WriteLog(target, "Checking Optional Cassette 2 firmware for " + target.Address + "..." + result.Message +
                "; Device version is [" + result.DeviceVersion + "]", false);
            //80851-87705 server received and displayed 'OperationSucessfull" after device being woken up.
            if (string.IsNullOrEmpty(result.DeviceVersion))
            {
                // Even with no version read, the slot 2 result is stored, and a failing status
                // still marks the whole upgrade as failed.
                FirmwareResultKey key = new FirmwareResultKey(target.Address, "Optional Cassette", index);

                if (Firmware.Results.ContainsKey(key)) Firmware.Results[key] = result;
                else Firmware.Results.Add(key, result);

                if (result.Result != OperationStatusInfo.OPERATION_SUCCESSFUL)
                {
                    WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");

                    finalResult.Result = result.Result;
                    finalResult.Message = result.Message;
                }
                return;
            }
            else {
                FirmwareResultKey key = new FirmwareResultKey(target.Address, "Optional Cassette", index);

                if (Firmware.Results.ContainsKey(key)) Firmware.Results[key] = result;
                else Firmware.Results.Add(key, result);

                if (result.Result != OperationStatusInfo.OPERATION_SUCCESSFUL)
                {
                    WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");

                    finalResult.Result = result.Result;
                    finalResult.Message = result.Message;
                }

                // Slot 3 is checked only when slot 2 reported a version, so a missing slot 2 hides
                // slots 3 and 4.
                UpgradeResult cassette3Result = CheckResult(target.SnmpParams, "Optional Cassette 3", firmwareVersion, target);
                WriteLog(target, "Checking Optional Cassette 3 firmware for " + target.Address + "..." + cassette3Result.Message +
                    "; Device version is [" + cassette3Result.DeviceVersion + "]", false);
                if (string.IsNullOrEmpty(cassette3Result.DeviceVersion))
                {
                    return;
                }
                else {
                    FirmwareResultKey cassette3Key = new FirmwareResultKey(target.Address, "Optional Cassette 3", index + 1);

                    if (Firmware.Results.ContainsKey(cassette3Key)) Firmware.Results[cassette3Key] = cassette3Result;
                    else Firmware.Results.Add(cassette3Key, cassette3Result);

                    if (cassette3Result.Result != OperationStatusInfo.OPERATION_SUCCESSFUL)
                    {
                        WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");

                        finalResult.Result = cassette3Result.Result;
                        finalResult.Message = cassette3Result.Message;
                    }

                    UpgradeResult cassette4Result = CheckResult(target.SnmpParams, "Optional Cassette 4", firmwareVersion, target);
                    WriteLog(target, "Checking Optional Cassette 4 firmware for " + target.Address + "..." + cassette4Result.Message +
                        "; Device version is [" + cassette4Result.DeviceVersion + "]", false);
                    if (string.IsNullOrEmpty(cassette4Result.DeviceVersion))
                    {
                        return;
                    }
                    else {
                        FirmwareResultKey cassette4Key = new FirmwareResultKey(target.Address, "Optional Cassette 4", index + 2);

                        if (Firmware.Results.ContainsKey(cassette4Key)) Firmware.Results[cassette4Key] = cassette4Result;
                        else Firmware.Results.Add(cassette4Key, cassette4Result);

                        if (cassette4Result.Result != OperationStatusInfo.OPERATION_SUCCESSFUL)
                        {
                            WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");

                            finalResult.Result = cassette4Result.Result;
                            finalResult.Message = cassette4Result.Message;
                        }
                    }
                }
            }
        }

        private static Boolean isColorTableFirmware(Firmware fw)
        {
            // Tests the whole package category string, so a single "Color Table" entry anywhere in
            // the colon list puts the entire upgrade under the 61-cycle limit.
            return fw.Category.Contains("Color Table");
        }
        #endregion

        #region CheckResult Method

        private UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target)
        {
            // Uses the main-thread form, which retries a silent device up to 121 times instead of
            // giving up after one poll.
            return CheckResult(snmpParams, firmwareType, firmwareVersion, target, true);
        }

        /// <summary>
        /// Each pass sleeps, then reads the device version for the given type. A null version means
        /// no answer: main-thread callers retry until 121 polls have failed, other callers give up
        /// at once, and both end with NO_RESPONSE and "No Response". A non-null version is compared
        /// once and never polled again. With 5 s sleeps, a silent device holds the main thread for
        /// over ten minutes.
        /// </summary>
        private UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target, bool isMainThread)
        {
            // The null check comes before any sleep or SNMP traffic, because every branch below
            // calls methods on firmwareType.
            if (firmwareType == null)
            {
                throw new ArgumentNullException(nameof(firmwareType));
            }

            int iteration = 0;
            UpgradeResult result = new UpgradeResult();
            string failedReason = " Reason: Cannot verify installed version.";
            // These defaults are returned when a version was read but passed neither the change
            // test nor the exact match.
            OperationStatusInfo operationStatus = OperationStatusInfo.WCF_STATUS_DEVICE_FIRMWARE_ISNT_UPGRADABLE;

            int iSleepTime = 1000;

            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target))
            {
                // These models get 5 s between polls instead of 1 s, so each attempt waits five
                // times longer.
                iSleepTime = 5000;
            }

            string FwVer; //v9.00.002 added for xml from printers

            while (true)
            {
                try
                {
                    Thread.Sleep(iSleepTime);
                }
                catch (Exception e)
                {
                    WriteLog(target, "Caught exception: Reason: " + e.Message);

                    result.Result = OperationStatusInfo.UNKNOWN_ERROR;
                    result.Message = e.Message;

                    return result;
                }

                WriteLog(target, string.Format((isMainThread ? "" : "SnmpThread") + " checkResult: Attempt N{0}", iteration + 1), false);

                FwVer = GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target);

                // Reset case for language and Color Table items: the package version ends with
                // Firmware.ResetVersion, for example "ABCDZZ" with ResetVersion "ZZ". An empty
                // string from the device then counts as success. If the device still reports a
                // version, the general comparison below decides.
                if (firmwareType.Equals("Optional Language"))
                {
                    if (Firmware != null && !string.IsNullOrEmpty(Firmware.ResetVersion) && firmwareVersion != null && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    {
                        WriteLog(target, (isMainThread ? "" : "SnmpThread") + "checkResult: This is Reset case!", false);
                        if (FwVer != null && FwVer.Length == 0) //12/07/2017 Device disconnected the firmware and SNMP returns ''
                        {
                            result.Result = OperationStatusInfo.OPERATION_SUCCESSFUL;
                            result.Message = " "; //not null intentionally
                            return result;
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (firmwareType.Contains("Color Table"))
                {  // It is Color Table

                    if (!string.IsNullOrEmpty(Firmware?.ResetVersion) && firmwareVersion != null && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    {
                        WriteLog(target, "checkResult: This is Reset case!", false);
                        if (FwVer != null && FwVer.Length == 0) //12/07/2017 Device disconnected the firmware and SNMP returns ''
                        {
                            result.Result = OperationStatusInfo.OPERATION_SUCCESSFUL;
                            result.Message = " "; //not null intentionally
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
                    // Types listed in Firmware.OTHER_FIRMWARES are reported successful after the
                    // first poll, with no version comparison.
                    result.Result = OperationStatusInfo.OPERATION_SUCCESSFUL;
                    result.Message = " "; //not null intentionally
                    return result;
                }

                if (FwVer != null)
                {
                    WriteLog(target, string.Format((isMainThread ? "" : "SnmpThread") + "checkResult: Comparing versions for {0} firmware: Firmware version is [{1}], device version is [{2}]", firmwareType, firmwareVersion, FwVer), false);
                    // Outside the reset cases above, an empty device version means the slot or
                    // feature is absent; the item is marked IS_NEWER, which the merge in Upgrade
                    // gives the lowest priority.
                    if (string.IsNullOrEmpty(FwVer))
                    {
                            WriteLog(target, "checkResult failed. Reason: Device doesn't support this firmware '" + firmwareType + "'", false);
                            return new UpgradeResult() { Result = OperationStatusInfo.WCF_STATUS_DEVICE_FIRMWARE_IS_NEWER, Message = "Device doesn't support this firmware", DeviceVersion = FwVer };
                    }

                    if (firmwareVersion != null)
                    {
                        // A package version starting with IB_FIRMWARE_PREFIX is never compared and
                        // is always reported as unsupported.
                        if (firmwareVersion.StartsWith(IB_FIRMWARE_PREFIX))
                        {
                            WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {FwVer}", false);
                            return new UpgradeResult() { Result = OperationStatusInfo.WCF_STATUS_DEVICE_FIRMWARE_IS_NEWER, Message = "Device doesn't support this firmware", DeviceVersion = FwVer };
                        }
                        
                        // Compatibility check: the first six characters (or the whole string if
                        // shorter) of each version are looked up as model keys. For master
                        // "ABC123-01" and device "ABC123-07", both look up "ABC123" and match; a
                        // device "XYZ999-01" gives a different key, or no item, and ends as
                        // IS_NEWER.
                        FirmwareItem firmwareFromMasterTable = ModelHandler.Instance.GetFirmwareByKey(firmwareVersion.Substring(0, Math.Min(6, firmwareVersion.Length)), false);
                        FirmwareItem firmwareFromDevice = ModelHandler.Instance.GetFirmwareByKey(FwVer.Substring(0, Math.Min(6, FwVer.Length)), false);

                        if (firmwareFromMasterTable == null || firmwareFromDevice == null || firmwareFromMasterTable.Key.Equals(firmwareFromDevice.Key) == false)
                        {
                            /* *
                             * firmwareVersion comes from master table while device model name comes from external firmware info. If equals then device firmware is compatible with master table's firmware.
                             * */
                            WriteLog(target, $"CheckResult: Failed: Not supported firmware for {firmwareType}: Master {firmwareVersion} vs Device {FwVer}", false);
                            return new UpgradeResult() { Result = OperationStatusInfo.WCF_STATUS_DEVICE_FIRMWARE_IS_NEWER, Message = "Device doesn't support this firmware", DeviceVersion = FwVer };
                        }
                    }

                    // Success is either a true result from VersionChanged for this type and device
                    // version, or an exact string match with the package version.
                    if (VersionChanged(firmwareType, FwVer) || (firmwareVersion != null && firmwareVersion.Equals(FwVer))) 
                    {
                        result.Result = OperationStatusInfo.OPERATION_SUCCESSFUL;
                        result.Message = " "; //not null intentionally
                        result.DeviceVersion = FwVer; //XMl retrieval failes when Device and Master versions are same (or if OBROVIK already updated master FW tables).
                        return result;
                    }
                    // A readable but unaccepted version ends polling at once with the defaults set
                    // above; it is not retried.
                    break;
                }
                else if (++iteration > 120 || !isMainThread)
                {
                    // Upgrade looks for this exact text to stop verifying the remaining items.
                    failedReason = "No Response";
                    operationStatus = OperationStatusInfo.NO_RESPONSE;
                    break;
                }
            }

            WriteLog(target, (isMainThread ? "" : "SnmpThread") + "checkResult failed. Reason: " + failedReason, false);
            result.Result = operationStatus;
            result.Message = failedReason;
            // FwVer is null on the no-response path, so callers see a null DeviceVersion there,
            // which checkOptionalCassettesVersion treats as no cassette.
            result.DeviceVersion = FwVer;
            return result;
        }

        //Cassiopea 2.0, Cassiopea 3.0, Cassiopea 3.1 AND Dolphin-Net
        static private Boolean isCassiopea(UpgradeTarget target)
        {
            // Each model predicate returns false for a null target or model name; otherwise it
            // asks ModelHandler whether the model name matches the given codename.
            if (target?.ModelName == null) return false;

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_CASSIOPEA);
        }

        static private Boolean isDolphinNet(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null) return false;

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DOLPHIN_NET);
        }

        static private Boolean is5thPlus(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null) return false;

            // 5th Plus, like Cassiopea and Dolphin-Net, skips the socket confirmation phase and
            // gets the 5 s poll interval in CheckResult.
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_5TH_PLUS);
        }

        static private Boolean isSaturn(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null) return false;

            // Saturn only changes the CheckResult poll interval to 5 s; it still goes through the
            // socket confirmation phase.
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_SATURN);
        }

        static private Boolean isDiscovery2(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null) return false;

            // A Discovery2 match lowers the receive-loop limit from 109 to 55 cycles before
            // verification.
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DISCOVERY2);
        }

        #endregion
    }
}
