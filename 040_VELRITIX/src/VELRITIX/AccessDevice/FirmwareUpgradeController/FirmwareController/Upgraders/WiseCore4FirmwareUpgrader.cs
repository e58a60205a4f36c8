/*
 * Drives a firmware upgrade on one device of this model group with the same KCFG "UPDT" TCP
 * command used for WiseCore3-family devices, followed by a shorter post-reboot phase. After
 * sending the command, it watches SNMP sysUpTime for a reset. For most models, it then reads XML
 * status from a raw TCP socket, with up to 15 attempts, and after each attempt asks SNMP for
 * platform firmware data to decide whether the device is back. Verification reuses the first-split
 * categories and the merged versions, and keeps a separate position counter so each category reads
 * its own version slot. response, okFlagSent and sysUpTimePrev pass state from one phase to the
 * next.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
    using DeviceCommunicator;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using HttpServer;
    using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
    using OBROVIK.Utility.DomainModel.Core.Extensions;

    /// <summary>
    /// Represents firmware for Vela 2.y,2,z device.
    /// </summary>
    internal sealed class WiseCore4FirmwareUpgrader : WiseCore3FirmwareUpgrader
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WiseCore4FirmwareUpgrader"/> class.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        public WiseCore4FirmwareUpgrader(Firmware firmware)
            : base(firmware, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WiseCore4FirmwareUpgrader"/> class.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        /// <param name="forceIPv4">If set to <c>true</c> it will force IPv4.</param>
        public WiseCore4FirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }
        #endregion construcotr

        #region methods

        /// <summary>
        /// Upgrades the specified target Vela device.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="serverAgentInfo">The server agent information.</param>
        /// <returns>
        /// the upgrade result of upgrading frmware to Vela device.
        /// </returns>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            // Every return goes through Finish, so each outcome is reported the same way.
            this.WriteLog(target, "Firmware upgrade started.");
            //parsing category and version strings to find the firmware to be installed
            var firmwareTypes = this.Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // Versions come from mergeOptionalLanguages, so all language versions share one slot.
            // The same arrays are reused unchanged at verification time.
            var firmwareVersions = this.mergeOptionalLanguages(this.Firmware).Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var length = Math.Min(firmwareTypes.Length, firmwareVersions.Length);
            var hasOptional = !string.IsNullOrEmpty(this.Firmware.Optional);

            for (int i = 0; i < length; i++)
            {
                this.WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }

            // Called before the command is sent, so it sees the device's state before the upgrade.
            this.ObtainPreUpgradeVersions(firmwareTypes, target, hasOptional);
            string upgradeError = "";

            IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            bool response;

            try
            {
                this.WriteLog(target, "Authenticated", 10);

                //!B!総合処理
                Thread.Sleep(800);

                string deviceStatus;
                // Aborts only if the device returned a status string. A false result with a null
                // status lets the upgrade continue.
                if (!IsStatusUpgradable(target.SnmpParams, out deviceStatus))
                {
                    if (deviceStatus != null)
                    {
                        return this.Finish(target, new UpgradeResult(OperationStatusInfo.DeviceClosed, "Device status error (" + deviceStatus + ")"));
                    }
                }

                this.WriteLog(target, "Device is ready", 20);

                //!B!総合処理(Wait)
                Thread.Sleep(800);

                String excuteCmd;
                string networkAddress;

                // A HttpServerException while reading the command inputs ends the run as Failed
                // with "Unknown error"; the logged message keeps the cause.
                try
                {
                    networkAddress = this.Firmware.FirmwareFileInfoName;

                    // The command carries the server URL, file path and firmware file name as
                    // quoted arguments, followed by EXIT;.
                    excuteCmd = "!R! KCFG \"UPDT\", \"network\",\"mix\",\"" +
                                   serverAgentInfo.ServerUrl + "\",\"" +
                                   serverAgentInfo.FilePath + "\",\"" +
                                   networkAddress + "\";EXIT;";
                }
                catch (HttpServerException hsException)
                {
                    this.WriteLog(target, "Upgrade failed. Reason: " + hsException.Message);
                    return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown error"));
                }

                TcpParams executeTcpParam = target.TcpParams;
                executeTcpParam.Timeout = 12000;

                this.WriteLog(target, "Sending command to device. Command: " + excuteCmd, false);
                // Success here means only that the write returned ErrorStatus 0. Any other value
                // stops the run before any reboot wait.
                response = accessor.TcpWriteData(executeTcpParam, excuteCmd).ErrorStatus == 0;

                this.WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                this.WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                this.WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                // Any other exception in this block becomes the run's result through
                // CreateErrorResult.
                return this.Finish(target, CreateErrorResult(ex));
            }

            if (!response)
            {
                if (upgradeError.Length == 0)
                {
                    // upgradeError is still empty here, so this path always reports "Unknown
                    // Error".
                    upgradeError = "Unknown Error";
                }

                return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, upgradeError));
            }

            // A separate SnmpParams with a 2-second timeout and one retry keeps each poll short.
            // These values are set on the new object, not on target.SnmpParams.
            var snmp = new SnmpParams(target.SnmpParams.ToHashtable()) { Timeout = 2000, Retry = 1 };
            long sysUpTimePrev = -1;

            // Unlike the Sirius/Libra upgrader, this loop does not check the model name; only a
            // null uptime ends the wait as unresponsive. The first reading cannot trigger a reset
            // because the baseline starts at -1. Example: 800, 850, then 12 gives 12 < 850, so the
            // reboot is detected.
            for (int iter = 0; iter >= 0; iter++)
            {
                this.WriteLog(target, "Waiting device reboot..." + iter + " iteration", false);
                string deviceTime = accessor.SnmpGetSysUpTime(snmp);

                if (deviceTime != null)
                {
                    long sysUpTimeCurr;

                    // A reading that fails to parse keeps the old baseline but still counts toward
                    // the pass cap.
                    if (long.TryParse(deviceTime, out sysUpTimeCurr))
                    {
                        if (sysUpTimeCurr < sysUpTimePrev)
                        {
                            this.WriteLog(target, $"Waiting device reboot...Device's sysUpTime is {sysUpTimeCurr} < {sysUpTimePrev}. Device rebooted. Breaking...", false);
                            sysUpTimePrev = sysUpTimeCurr;
                            break;
                        }

                        sysUpTimePrev = sysUpTimeCurr;
                    }

                    // The three families tested here get up to 3600 passes, the rest 360. At 500
                    // ms each, that is roughly 30 or 3 minutes before the loop gives up and moves
                    // on.
                    if (WiseCore3FirmwareUpgrader.isCassiopea(target) || WiseCore3FirmwareUpgrader.isDolphinNet(target)
                            || WiseCore3FirmwareUpgrader.is5thPlus(target))
                    {
                        if (iter > 3600)
                        {
                            this.WriteLog(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
                            break;
                        }
                    }
                    else if (iter > 360)
                    {
                        this.WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }

                    this.WriteLog(target, "Waiting device reboot...Device responded " + deviceTime + ". Waiting...", false);
                    Thread.Sleep(500);
                }
                else
                {
                    // No uptime is taken as the device having gone down for its restart, so the
                    // wait ends here.
                    this.WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }
            }

            bool okFlagSent = false;

            // The three families tested here skip the socket phase; okFlagSent is set so
            // verification waits only 5 seconds.
            if (!WiseCore3FirmwareUpgrader.isCassiopea(target) && !WiseCore3FirmwareUpgrader.isDolphinNet(target)
                && !WiseCore3FirmwareUpgrader.is5thPlus(target))
            {
                //S!17!540
                var iterNo = 0;
                var xmlSuccess = false;
                upgradeError = string.Empty;

                // ---------------------------
                // Open TCP connection
                // ---------------------------
                TcpParams tcpParams = target.TcpParams;
                // This upgrader allows 30 seconds per socket operation and per receive attempt,
                // three times the Sirius/Libra value.
                tcpParams.Timeout = 30 * 1000;
                IPAddress heIpAddr;
                // A non-literal address sets response false, so both loops are skipped and the run
                // returns "No Response".
                if (!IPAddress.TryParse(tcpParams.Address, out heIpAddr))
                {
                    response = false;
                }

                var heSocket = heIpAddr != null ? new Socket(heIpAddr.AddressFamily, SocketType.Stream, ProtocolType.Tcp) : null;
                if (heSocket != null)
                {
                    heSocket.SendTimeout = tcpParams.Timeout;
                    heSocket.ReceiveTimeout = tcpParams.Timeout;
                }

                // we need to be pretty aggressive about checking for this @#$@!!! device to come back up alive...
                Int32 heTry = 0;
                // Each try sleeps 1 second, then connects. After 121 consecutive failures,
                // response is false. If isFinished is set, the loop exits, and verification is
                // later skipped.
                while (response)
                {
                    try
                    {
                        if (this.isFinished)
                        {
                            break;
                        }

                        this.WriteLog(target, $"Establishing connection [Sleeping]({(heTry + 1)})...", false);
                        Thread.Sleep(1000);

                        this.WriteLog(target, $"Establishing connection [Connecting]({(heTry + 1)})...", false);
                        heSocket.Connect(heIpAddr, tcpParams.Port);
                        this.WriteLog(target, "Connected...", false);
                    }
                    catch (Exception)
                    {
                        this.WriteLog(target, $"Establishing connection [Exception]({(heTry + 1)})...", false);
                        if (++heTry > 120)
                        {
                            response = false;
                        }

                        continue;
                    }

                    break;
                }

                byte[] recvData = new byte[65535];

                // At most 15 attempts of up to 30 seconds each, plus SNMP time. Leaving the loop
                // through the cap keeps response true, so verification still runs.
                while (response && iterNo < 15)
                {
                    try
                    {
                        if (this.isFinished)
                        {
                            break;
                        }

                        DateTime stampTime = DateTime.Now;
                        this.WriteLog(target, $"XML Check Result (Attempt No {(iterNo + 1)}): Waiting for TCP response from device...", false);

                        int recvLen;

                        try
                        {
                            this.WriteLog(target, $"Waiting for data ({(iterNo + 1)})...", false);
                            Receive(
                                heSocket,
                                recvData,
                                0,
                                recvData.Length,
                                tcpParams.Timeout,
                                out recvLen);
                            this.WriteLog(target, $"Buffer filled ({(iterNo + 1)})...", false);
                        }
                        catch (ReceiveTimeoutException rtex)
                        {
                            // On timeout, the partial byte count is used, so data that arrived
                            // before the deadline is still scanned.
                            recvLen = rtex.Received;
                            this.WriteLog(target, $"Waiting for data [timeout]({(iterNo + 1)})... received = {recvLen}", false);
                        }

                        string recvData2 = ASCIIEncoding.ASCII.GetString(recvData, 0, recvLen);

                        this.WriteLog(target, "Response recieved: " + recvData2, false);

                        if (!string.IsNullOrEmpty(recvData2))
                        {
                            this.WriteLog(target, recvData2, false);

                            int inum = 0;
                            int outlen = recvData2.Length;
                            // Finds each <CODE>…</CODE> pair in turn and cuts the text just after
                            // the closing tag's '<'. Example: "<CODE>5</CODE><CODE>2000</CODE>"
                            // yields "5", then "2000", which sets xmlSuccess. The scan ends when
                            // no closing tag is left.
                            while (inum < outlen && inum != -1)
                            {
                                int xml_pc1 = 0;

                                xml_pc1 = recvData2.IndexOf("<CODE>");
                                inum = recvData2.IndexOf("</CODE>");

                                if (xml_pc1 >= 0 && inum >= 0)
                                {
                                    string xml_chr = recvData2.Substring(xml_pc1 + 6, inum - (xml_pc1 + 6));
                                    if (xml_chr.Equals("2000"))
                                    {
                                        xmlSuccess = true;
                                        break;
                                    }
                                }

                                recvData2 = recvData2.Substring(inum + 1, outlen - (inum + 1));
                                outlen = recvData2.Length;
                            }
                        }
                        else
                        {
                            // With no data, the rest of the 30-second window is slept away so
                            // attempts keep a steady pace. Example: after 4000 ms elapsed, the
                            // sleep is 26000 ms.
                            var now = DateTime.Now;
                            if ((now - stampTime).TotalMilliseconds < tcpParams.Timeout)
                            {
                                try
                                {
                                    Thread.Sleep(System.Convert.ToInt32(tcpParams.Timeout - (now - stampTime).TotalMilliseconds));
                                }
                                catch (Exception ex)
                                {
                                    this.WriteLog(target, "Caught exception: Reason: " + ex.Message);
                                    return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, ex.Message));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors within one attempt are logged, and the loop goes on to the SNMP
                        // alive check.
                        this.WriteLog(target, "WiseCore4FirmwareUpgrader caught exception.\n" + ex.Message, false);
                    }

                    if (xmlSuccess)
                    {
                        break;
                    }

                    if (upgradeError.Length > 0)
                    {
                        this.WriteLog(target, "Upgrade failed. Reason: " + upgradeError);
                        return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown error"));
                    }

                    if (this.isFinished)
                    {
                        break;
                    }

                    // A non-empty platform firmware reply over SNMP counts as the device being
                    // back, which ends the status wait. okFlagSent stays false here, so
                    // verification still waits 40 seconds.
                    if (this.isDeviceAlive(snmp, target))
                    {
                        this.WriteLog(target, "Device is alive..proceed to VERIF", false);
                        break;
                    }

                    this.WriteLog(target, "Device not YET alive..continue checking.", false);
                    ++iterNo;
                }
            }
            else
            {
                okFlagSent = true;
            }

            // Verification needs response still true and isFinished never set; otherwise the
            // method ends with "No Response".
            if (response && !this.isFinished)
            {
                this.WriteLog(target, "Verifying results", 80);

                // If the snmp is not responded with matching version string,
                // then we would want to return the failure string
                var extendedUpgradeResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);
                try
                {
                    // The wait before reading versions is 5 seconds if okFlagSent is set, 40
                    // seconds otherwise.
                    Thread.Sleep(okFlagSent == true ? 5 * 1000 : 40 * 1000);
                }
                catch (Exception ex)
                {
                    this.WriteLog(target, "Caught exception: Reason: " + ex.Message);
                }

                // firmwareTypes has one entry per language, but firmwareVersions has one merged
                // slot for all of them. positionWithoutTheOptional tracks the version slot
                // separately from i. firmwareCount remembers the slot of the first language so
                // later languages point back to it.
                var firmwareCount = -1;
                int positionWithoutTheOptional = 0;
                for (int i = 0; i < firmwareTypes.Length; i++)
                {
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        // Cassettes use the slot at the current position and advance it; the base
                        // routine updates extendedUpgradeResult through ref.
                        this.CheckOptionalCassettesVersion(target, firmwareVersions[positionWithoutTheOptional], ref extendedUpgradeResult, i);
                        positionWithoutTheOptional++;
                    }
                    else
                    {
                        // Example: types Engine, Optional Language, Optional Language, Panel with
                        // versions E1, "L1;L2", P1. Engine reads slot 0. The first language stores
                        // slot 1 and reads it. The second language resets the position to 1 and
                        // reads the same "L1;L2". Panel then reads slot 2.
                        if (firmwareTypes[i].Equals("Optional Language") && firmwareCount == -1)
                        {
                            firmwareCount = positionWithoutTheOptional;
                        }
                        else if (firmwareTypes[i].Equals("Optional Language") && firmwareCount >= 0)
                        {
                            positionWithoutTheOptional = firmwareCount;
                        }

                        UpgradeResult upgradeResult = CheckResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[positionWithoutTheOptional], target);

                        this.WriteLog(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {firmwareTypes[i]}; upgradeResult.Message = {upgradeResult.Message}", false);

                        // The key uses i, the category's own index, not the version slot, so each
                        // language still gets its own entry. Existing entries are replaced.
                        var frComp2 = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                        if (this.Firmware.Results.ContainsKey(frComp2))
                        {
                            this.Firmware.Results[frComp2] = upgradeResult;
                        }
                        else
                        {
                            this.Firmware.Results.Add(frComp2, upgradeResult);
                        }

                        if (upgradeResult.Result != OperationStatusInfo.Success)
                        {
                            // A non-success other than DeviceResponseFull always replaces the
                            // overall result. DeviceResponseFull replaces it only while the
                            // overall result is still Success.
                            if (upgradeResult.Result != OperationStatusInfo.DeviceResponseFull || (upgradeResult.Result == OperationStatusInfo.DeviceResponseFull && extendedUpgradeResult.Result == OperationStatusInfo.Success))
                            {
                                extendedUpgradeResult.Result = upgradeResult.Result;
                                extendedUpgradeResult.Message = upgradeResult.Message;
                            }

                            // A "No Response" result ends the loop, and the overall result is
                            // returned as it stands.
                            if ("No Response".Equals(upgradeResult.Message))
                            {
                                break;
                            }
                            else
                            {
                                this.WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[i] + "; Cannot verify installed version.", false);
                            }
                        }

                        // Advances only after a non-cassette check. A language that reset the
                        // position moves it back past the merged slot.
                        positionWithoutTheOptional++;
                    }
                }

                return this.Finish(target, extendedUpgradeResult);
            }

            return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "No Response"));
        }

        /// <summary>
        /// Merges the optional languages.
        /// </summary>
        /// <param name="firm">The firm.</param>
        /// <returns>merged firmware data.</returns>
        private string mergeOptionalLanguages(Firmware firm)
        {
            #region merging optional languages
            // Merges all Optional Language versions into one ';'-joined entry at the first
            // language's position. Example: "Optional Language:Engine:Optional Language" with
            // "L1:E1:L2" gives "L1;L2:E1". Version needs at least as many ':' entries as Category.
            if (!firm.Category.Contains("Optional Language"))
            {
                return firm.Version;
            }

            if (firm.Version.Contains(";"))
            {
                // Modifies the Firmware object itself, so Version keeps ':' separators after this
                // call.
                firm.Version = firm.Version.Replace(';', ':');
            }

            string[] categories = firm.Category.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            string[] versions = firm.Version.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            string toReturn = "";
            string langVersions = "";
            int langIndex = -1;
            System.Collections.Generic.List<string> otherVersions = new System.Collections.Generic.List<string>();

            for (int i = 0; i < categories.Length; i++)
            {
                if (categories[i].Equals("Optional Language", StringComparison.OrdinalIgnoreCase))
                {
                    if (langIndex == -1)
                    {
                        langIndex = i;
                    }

                    langVersions += versions[i] + ";";
                }
                else
                {
                    otherVersions.Add(versions[i]);
                }
            }

            // When all categories are languages, only the joined languages are returned, with the
            // last ';' trimmed.
            if (otherVersions.Count == 0)
            {
                return langVersions.Substring(0, langVersions.Length - 1);
            }

            int index = 0;
            foreach (var ver in otherVersions)
            {
                if (langIndex == index)
                {
                    toReturn += langVersions.Substring(0, langVersions.Length - 1) + ":";
                }

                toReturn += ver + ":";
                index++;
            }

            // Appends the merged languages when the first language comes after every other
            // category.
            if (index == langIndex)
            {
                toReturn += langVersions.Substring(0, langVersions.Length - 1) + ":";
            }

            toReturn = toReturn.Substring(0, toReturn.Length - 1);

            #endregion
            return toReturn;
        }

        #region override functions

        /// <summary>
        /// Determines whether [is device up] [the specified device].
        /// </summary>
        /// <param name="myParams">My parameters.</param>
        /// <param name="target">The target.</param>
        /// <returns><c>true</c> if device up; otherwise, <c>false</c>.</returns>
        private bool isDeviceUp(SnmpParams myParams, UpgradeTarget target)
        {
            // Gives true only when SNMP returns a non-empty name that equals target.ModelName
            // exactly.
            IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            string mse = accessor.SnmpGetAbsoluteName(myParams);
            if (!string.IsNullOrEmpty(mse) && mse.Equals(target.ModelName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is device alive] [the specified device].
        /// </summary>
        /// <param name="myParams">My parameters.</param>
        /// <param name="target">The target.</param>
        /// <returns><c>true</c> if device alive; otherwise, <c>false</c>.</returns>
        private bool isDeviceAlive(SnmpParams myParams, UpgradeTarget target)
        {
            IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            // Any non-empty platform firmware string for the model counts as alive; its content is
            // not compared with the new version.
            string platformMatch = accessor.SnmpGetExtensionServicePlatformFirmware(target.ModelName, myParams);

            if (!string.IsNullOrEmpty(platformMatch))
            {
                return true;
            }

            return false;
        }
        #endregion
        #endregion methods
    }
}
