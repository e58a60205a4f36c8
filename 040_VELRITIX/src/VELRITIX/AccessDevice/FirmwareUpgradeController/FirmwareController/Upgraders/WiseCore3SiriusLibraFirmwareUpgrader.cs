/*
 * Drives a firmware upgrade on one device in the Sirius/Libra group. It sends a KCFG "UPDT"
 * command over TCP that carries the server agent's URL, file path and firmware file name. It then
 * watches SNMP sysUpTime for a reboot and, for most models, also waits on a raw TCP socket for an
 * XML status code. Upgrade runs these phases in a fixed order and passes state between them
 * through locals: response gates every later phase, rebootedRegistred and sysUpTimePrev carry the
 * reboot evidence, and okFlagSent chooses a short or long settle delay before verification.
 * Verification compares installed versions per category and records each outcome in
 * Firmware.Results.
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
    /// Represents firmware upgrader for Sirius, Libra firmware.
    /// </summary>
    internal sealed class WiseCore3SiriusLibraFirmwareUpgrader : WiseCore3FirmwareUpgrader
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WiseCore3SiriusLibraFirmwareUpgrader"/> class.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        public WiseCore3SiriusLibraFirmwareUpgrader(Firmware firmware)
            : base(firmware, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WiseCore3SiriusLibraFirmwareUpgrader"/> class.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        /// <param name="forceIPv4">If set to <c>true</c> it will force IPv4.</param>
        public WiseCore3SiriusLibraFirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Upgrades the specified target Sirius Libra device.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="serverAgentInfo">The server agent information.</param>
        /// <returns>
        /// the upgrade result of upgrading frmware to Sirius Libra device.
        /// </returns>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            // Every return in this method goes through Finish, whether the run fails early, stops
            // because isFinished is set, or completes verification.
            this.WriteLog(target, "Firmware upgrade started.");

            // Category and the merged version string are split on ':' with empty entries dropped.
            // After merging, all Optional Language versions share one slot joined by ';', so the
            // two arrays can differ in length, and only the first min(length) pairs are logged.
            var firmwareTypes = this.Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var firmwareVersions = this.mergeOptionalLanguages(this.Firmware).Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var hasOptional = !string.IsNullOrEmpty(this.Firmware.Optional);
            var length = Math.Min(firmwareTypes.Length, firmwareVersions.Length);

            for (int i = 0; i < length; i++)
            {
                this.WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }

            // Runs before anything is sent to the device, so whatever it reads reflects the device
            // as it was before the upgrade.
            this.ObtainPreUpgradeVersions(firmwareTypes, target, hasOptional);
            string upgradeError = "";

            IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            bool response;

            try
            {
                this.WriteLog(target, "Authenticated", 10);

                //!B!总合處理
                Thread.Sleep(800);

                string deviceStatus;
                // A non-upgradable status aborts only when a status string came back. A false
                // result with a null status falls through, and the upgrade proceeds.
                if (!IsStatusUpgradable(target.SnmpParams, out deviceStatus))
                {
                    if (deviceStatus != null)
                    {
                        return this.Finish(target, new UpgradeResult(OperationStatusInfo.DeviceClosed, "Device status error (" + deviceStatus + ")"));
                    }
                }

                this.WriteLog(target, "Device is ready", 20);

                //!B Copier_UPDT
                Thread.Sleep(800);

                string excuteCmd;
                string networkAddress;

                // Building the command reads Firmware and serverAgentInfo. A HttpServerException
                // thrown here ends the run as Failed with a generic message, while the log keeps
                // the real reason.
                try
                {
                    networkAddress = this.Firmware.FirmwareFileInfoName;

                    // With URL U, path P and file name N, the text is: !R! KCFG "UPDT",
                    // "network","mix","U","P","N";EXIT;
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
                // The single command write gets a 12-second timeout.
                executeTcpParam.Timeout = 12000;

                this.WriteLog(target, "Sending command to device. Command: " + excuteCmd, false);
                // Only an ErrorStatus of 0 counts as sent. Any other value leaves response false
                // and skips all reboot and status waiting.
                response = accessor.TcpWriteData(executeTcpParam, excuteCmd).ErrorStatus == 0;

                //!B!総合処理(Wait)
                this.WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                //!B!Install情報取得
                //!B!書込実行
                this.WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                this.WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                // Any other exception before or during the send is turned into a result by
                // CreateErrorResult.
                return this.Finish(target, CreateErrorResult(ex));
            }

            if (!response)
            {
                // upgradeError is still empty at this point, so a failed send always reports
                // "Unknown Error".
                if (upgradeError.Length == 0)
                {
                    upgradeError = "Unknown Error";
                }

                return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, upgradeError));
            }

            // Polling uses a new SnmpParams built from the target's values. The 2-second timeout
            // and single retry are set on this object, not on target.SnmpParams, so a silent
            // device is noticed quickly.
            var snmp = new SnmpParams(target.SnmpParams.ToHashtable()) { Timeout = 2000, Retry = 1 };

            // Starting at -1 means the first uptime reading never looks like a counter reset.
            long sysUpTimePrev = -1;
            bool rebootedRegistred = false;

            // Each pass reads sysUpTime while the device answers with its expected model name. A
            // value lower than the previous one means the counter restarted, which is taken as the
            // reboot. Example: readings 4500, 4550, 4600 then 30; since 30 < 4600, the reboot is
            // marked and the loop ends.
            for (int iter = 0; iter >= 0; iter++)
            {
                this.WriteLog(target, "Waiting device reboot..." + iter + " iteration", false);

                if (this.IsDeviceUp(snmp, target))
                {
                    string deviceTime = accessor.SnmpGetSysUpTime(snmp);

                    if (deviceTime != null)
                    {
                        long sysUpTimeCurr;

                        // An unparseable uptime leaves sysUpTimePrev unchanged but still counts
                        // toward the pass cap below.
                        if (long.TryParse(deviceTime, out sysUpTimeCurr))
                        {
                            if (sysUpTimeCurr < sysUpTimePrev)
                            {
                                this.WriteLog(target, string.Format("Waiting device reboot...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", sysUpTimeCurr, sysUpTimePrev), false);
                                rebootedRegistred = true;
                                sysUpTimePrev = sysUpTimeCurr;
                                break;
                            }

                            sysUpTimePrev = sysUpTimeCurr;
                        }

                        // The pass cap depends on model family: 3600 passes for these three, 360
                        // for the rest. At 500 ms of sleep per pass, that is about 30 and 3
                        // minutes, plus the time spent on SNMP calls.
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

                        this.WriteLog(target, string.Format("Waiting device reboot...Device responded {0}. Waiting...", deviceTime), false);
                        Thread.Sleep(500);
                        continue;
                    }
                }

                // Reached when the model name does not match or uptime is null. A silent device is
                // taken as already restarting, so the wait ends without marking a reboot.
                this.WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                break;
            }

            bool okFlagSent = false;

            // The three families tested here skip the XML status wait entirely. Their else branch
            // sets okFlagSent, which selects the 5-second settle delay.
            if (!WiseCore3FirmwareUpgrader.isCassiopea(target) && !WiseCore3FirmwareUpgrader.isDolphinNet(target)
                && !WiseCore3FirmwareUpgrader.is5thPlus(target))
            {
                // S!17!500
                var iterNo = 0;
                var xmlSuccess = false;
                upgradeError = string.Empty;

                // ---------------------------
                // Open TCP connection
                // ---------------------------
                TcpParams tcpParams = target.TcpParams;
                // A 10-second timeout is used for socket send/receive, for each receive attempt,
                // and as the minimum length of an empty attempt.
                tcpParams.Timeout = 10 * 1000;

                IPAddress heIpAddr;
                // An address that is not a literal IP makes response false. That skips both loops
                // and ends in "No Response".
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
                // Retries the connect about once per second, plus the time the connect itself
                // takes. After 121 failed tries, response becomes false. If isFinished is set, the
                // loop exits with response unchanged, and the later isFinished checks then skip
                // verification.
                while (response)
                {
                    try
                    {
                        if (this.isFinished)
                        {
                            break;
                        }

                        this.WriteLog(target, "Establishing connection [Sleeping](" + (heTry + 1).ToString() + ")...", false);
                        Thread.Sleep(1000);

                        this.WriteLog(target, "Establishing connection [Connecting](" + (heTry + 1).ToString() + ")...", false);
                        heSocket.Connect(heIpAddr, tcpParams.Port);
                        this.WriteLog(target, "Connected...", false);
                    }
                    catch (Exception)
                    {
                        this.WriteLog(target, "Establishing connection [Exception](" + (heTry + 1).ToString() + ")...", false);
                        if (++heTry > 120)
                        {
                            response = false;
                        }

                        continue;
                    }

                    break;
                }

                byte[] recvData = new byte[65535];

                // After a registered reboot, the uptime is read again now, after the connect wait.
                // The second-phase comparison therefore starts from the current uptime rather than
                // the value seen at detection.
                if (rebootedRegistred)
                {
                    // device reboot was registered during waiting,
                    // refresh the sysuptime value once more
                    if (this.IsDeviceUp(snmp, target))
                    {
                        string ckUpTime = accessor.SnmpGetSysUpTime(snmp);
                        if (ckUpTime != null)
                        {
                            long sysUpTimeCurr;
                            if (long.TryParse(ckUpTime, out sysUpTimeCurr))
                            {
                                sysUpTimePrev = sysUpTimeCurr;
                            }
                        }
                    }
                }

                // Each attempt waits for status bytes, scans them for a success code, and then
                // checks SNMP. The loop ends on success, on isFinished, on a second reboot or a
                // responsive device, or at the attempt cap below.
                while (response)
                {
                    try
                    {
                        if (this.isFinished)
                        {
                            break;
                        }

                        DateTime stampTime = DateTime.Now;
                        this.WriteLog(target, "XML Check Result (Attempt No " + (iterNo + 1) + "): Waiting for TCP response from device...", false);

                        int recvLen;

                        try
                        {
                            this.WriteLog(target, "Waiting for data (" + (iterNo + 1) + ")...", false);
                            Receive(
                                heSocket,
                                recvData,
                                0,
                                recvData.Length,
                                tcpParams.Timeout,
                                out recvLen);
                            this.WriteLog(target, "Buffer filled (" + (iterNo + 1) + ")...", false);
                        }
                        catch (ReceiveTimeoutException rtex)
                        {
                            // On a receive timeout, the bytes already read are still decoded and
                            // scanned.
                            recvLen = rtex.Received;
                            this.WriteLog(target, "Waiting for data [timeout](" + (iterNo + 1) + ")... received = " + recvLen, false);
                        }

                        string recvData2 = ASCIIEncoding.ASCII.GetString(recvData, 0, recvLen);
                        this.WriteLog(target, "Response recieved: " + recvData2, false);

                        if (!string.IsNullOrEmpty(recvData2))
                        {
                            this.WriteLog(target, recvData2, false);

                            int inum = 0;
                            int outlen = recvData2.Length;
                            // Each pass takes the text between the first <CODE> and the first
                            // </CODE>, then cuts the string just after that closing tag's '<' so
                            // the next pass finds the following tag. Example:
                            // "<CODE>1000</CODE><CODE>2000</CODE>" yields "1000", is cut to
                            // "/CODE><CODE>2000</CODE>", then yields "2000", which marks success.
                            // The scan stops when no </CODE> remains.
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
                            // Nothing arrived, so the attempt sleeps out the rest of the timeout
                            // and lasts at least that long. Example: 10000 ms timeout and 3000 ms
                            // elapsed gives a 7000 ms sleep.
                            var now = DateTime.Now;
                            if ((now - stampTime).TotalMilliseconds < tcpParams.Timeout)
                            {
                                try
                                {
                                    Thread.Sleep(System.Convert.ToInt32(tcpParams.Timeout - (now - stampTime).TotalMilliseconds));
                                }
                                catch (Exception ex)
                                {
                                    return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, ex.Message));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions inside an attempt are only logged; the loop continues to the
                        // SNMP check and the attempt count.
                        this.WriteLog(target, "WiseCore3FirmwareUpgrader caught exception.\n" + ex.Message, false);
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

                    if (this.IsDeviceUp(snmp, target))
                    {
                        string deviceTime = accessor.SnmpGetSysUpTime(snmp);

                        if (deviceTime != null)
                        {
                            this.WriteLog(target, string.Format("Checking device reboot (2nd time)...Device responded {0}", deviceTime), false);

                            // If no reboot was seen earlier, a device that answers now is taken as
                            // finished. okFlagSent then picks the 5-second delay instead of 40.
                            if (!rebootedRegistred)
                            {
                                this.WriteLog(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false);
                                okFlagSent = true;
                                break;
                            }

                            long sysUpTimeCurr;

                            if (long.TryParse(deviceTime, out sysUpTimeCurr))
                            {
                                // With a reboot already registered, a lower uptime means the
                                // device restarted again. The loop ends, but okFlagSent stays
                                // false, so verification waits 40 seconds.
                                if (sysUpTimeCurr < sysUpTimePrev)
                                {
                                    this.WriteLog(target, string.Format("Waiting device reboot (2nd time)...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", sysUpTimeCurr, sysUpTimePrev), false);
                                    break;
                                }

                                sysUpTimePrev = sysUpTimeCurr;
                            }
                        }
                    }

                    this.WriteLog(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);

                    ++iterNo;
                    // Caps are checked in this order. Color-table firmware past 60 attempts ends
                    // with response false and thus "No Response". Otherwise Discovery2 stops after
                    // 54 attempts and other models after 108, and both go on to verification
                    // without an XML success.
                    if (IsColorTableFirmware(this.Firmware) && iterNo > 60)
                    {
                        this.WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        response = false;
                        break;
                    }
                    else if (WiseCore3FirmwareUpgrader.isDiscovery2(target))
                    {
                        if (iterNo > 54)
                        {
                            break;
                        }
                    }
                    else if (iterNo > 108)
                    {
                        break;
                    }
                }
            }
            else
            {
                okFlagSent = true;
            }

            // Verification runs only if every earlier phase kept response true and isFinished was
            // never set.
            if (response && !this.isFinished)
            {
                this.WriteLog(target, "Verifying results", 80);

                // If the snmp is not responded with matching version string,
                // then we would want to return the failure string
                var extendedUpgradeResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);

                try
                {
                    // Gives the device time to settle before its versions are read: 5 seconds when
                    // it was already seen answering, 40 otherwise.
                    Thread.Sleep(okFlagSent == true ? 5 * 1000 : 40 * 1000);
                }
                catch (Exception ex)
                {
                    this.WriteLog(target, "Caught exception: Reason: " + ex.Message);
                }

                // Category and the raw Version are split again. mergeOptionalLanguages may have
                // rewritten Version's ';' into ':', so each language is checked at its own index
                // here rather than as one merged slot.
                firmwareTypes = this.Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                firmwareVersions = this.Firmware.Version.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                length = Math.Min(firmwareTypes.Length, firmwareVersions.Length);

                for (int i = 0; i < length; i++)
                {
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        // Optional cassettes are checked by a separate routine that updates
                        // extendedUpgradeResult in place through the ref argument.
                        this.CheckOptionalCassettesVersion(target, firmwareVersions[i], ref extendedUpgradeResult, i);
                    }
                    else
                    {
                        UpgradeResult upgradeResult = CheckResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[i], target);

                        this.WriteLog(target, "Adding to results: target.Address = " + target.Address + "; firmwareTypes[i] = " + firmwareTypes[i] + "; upgradeResult.Message = " + upgradeResult.Message, false);

                        // Results are keyed by address, category and category index. An existing
                        // entry is overwritten, so checking again replaces rather than duplicates.
                        var frComp1 = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                        if (this.Firmware.Results.ContainsKey(frComp1))
                        {
                            this.Firmware.Results[frComp1] = upgradeResult;
                        }
                        else
                        {
                            this.Firmware.Results.Add(frComp1, upgradeResult);
                        }

                        if (upgradeResult.Result != OperationStatusInfo.Success)
                        {
                            // Any non-success other than DeviceResponseFull replaces the overall
                            // result, so the last such failure wins. DeviceResponseFull is taken
                            // only while the overall result is still Success.
                            if (upgradeResult.Result != OperationStatusInfo.DeviceResponseFull || (upgradeResult.Result == OperationStatusInfo.DeviceResponseFull && extendedUpgradeResult.Result == OperationStatusInfo.Success))
                            {
                                extendedUpgradeResult.Result = upgradeResult.Result;
                                extendedUpgradeResult.Message = upgradeResult.Message;
                            }

                            // A "No Response" result stops checking the remaining categories.
                            // Other failures are logged, and the loop moves on.
                            if ("No Response".Equals(upgradeResult.Message))
                            {
                                break;
                            }
                            else
                            {
                                this.WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[i] + "; Cannot verify installed version.", false);
                            }
                        }
                    }
                }

                return this.Finish(target, extendedUpgradeResult);
            }

            // Reached when response went false in the connect or status phase, or when isFinished
            // was set.
            return this.Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "No Response"));
        }

        /// <summary>
        /// Merges the optional languages.
        /// </summary>
        /// <param name="firm">The firm.</param>
        /// <returns>returns the merge optional language firmware data.</returns>
        private string mergeOptionalLanguages(Firmware firm)
        {
            #region merging optional languages
            // Folds every Optional Language version into one ';'-joined slot placed at the first
            // language's position. Example: Category "Engine:Optional Language:Optional
            // Language:Panel" with Version "E1:L1:L2:P1" gives "E1:L1;L2:P1". Version is expected
            // to have at least as many ':' entries as Category, because versions[i] is read for
            // each category.
            if (!firm.Category.Contains("Optional Language"))
            {
                return firm.Version;
            }

            // Writes back into firm.Version, so later reads of Firmware.Version see ':' instead of
            // ';'.
            if (firm.Version.Contains(";"))
            {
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

            // If every category is a language, the result is just the joined languages, with the
            // trailing ';' removed.
            if (otherVersions.Count == 0)
            {
                return langVersions.Substring(0, langVersions.Length - 1);
            }

            int index = 0;
            foreach (var ver in otherVersions)
            {
                // langIndex counts only non-language categories before the first language, so it
                // lines up with index into otherVersions.
                if (langIndex == index)
                {
                    toReturn += langVersions.Substring(0, langVersions.Length - 1) + ":";
                }

                toReturn += ver + ":";
                index++;
            }

            // Covers a first language that comes after every other category, e.g. "Engine:Optional
            // Language" with "E1:L1" gives "E1:L1".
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
        /// Determines whether [the specified device] [is device up].
        /// </summary>
        /// <param name="myParams">My parameters.</param>
        /// <param name="target">The target.</param>
        /// <returns><c>true</c> if [the specified device] [is device up]; otherwise, <c>false</c>.</returns>
        private bool IsDeviceUp(SnmpParams myParams, UpgradeTarget target)
        {
            // Returns true only when SNMP returns a non-empty name equal to target.ModelName; a
            // null or empty reply, or any other name, gives false.
            IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            string mse = accessor.SnmpGetAbsoluteName(myParams);
            if (!string.IsNullOrEmpty(mse) && mse.Equals(target.ModelName))
            {
                return true;
            }

            return false;
        }
        #endregion
        #endregion
    }
}
