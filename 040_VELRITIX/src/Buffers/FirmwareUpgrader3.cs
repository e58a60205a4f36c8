/*
 * Upgrades a device's firmware over SOAP and then checks the result over SNMP. The public Upgrade
 * pairs the firmware's colon-separated categories with its versions and checks that the device is
 * ready. It then sends the update request through the private Upgrade, which polls download status
 * until preparation completes. After that it polls sysUpTime to detect a reboot, waits for SNMP to
 * answer again, and verifies each installed version into firmware.Results and one overall
 * UpgradeResult. Every exit goes through Finish.
 */
using System;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace Buffers
{
    internal sealed class FirmwareUpgrader3 : WiseCore3FirmwareUpgrader
    {
        /// <summary>
        /// Same as the two-argument constructor with skipUpgrade set to false.
        /// </summary>
        public FirmwareUpgrader3(Firmware firmware)
            : base(firmware, false) { }

        public FirmwareUpgrader3(Firmware firmware, bool skipUpgrade)
            : base(firmware, skipUpgrade) { }

        /// <summary>
        /// Runs the full sequence: readiness check, SOAP request, reboot wait, reconnect and
        /// per-component verification. Failures before the reboot wait return early through Finish
        /// with a status describing the stage.
        /// </summary>
        public override UpgradeResult Upgrade(UpgradeTarget target,
                                                ServerAgentInfo serverInfo)
        {
            this.Log(target, "Firmware upgrade started.");
            // Category and Version are parallel colon-separated lists matched by position. For
            // example, "Main:Engine" with "1.2:3.4:5.6" yields two pairs, and the third version is
            // ignored because minLength is 2.
            string[] arr_ftype = firmware.Category.Split(new char[] { ':' },
                                                         StringSplitOptions.RemoveEmptyEntries);
            string[] arr_fver = firmware.Version.Split(new char[] { ':' },
                                                       StringSplitOptions.RemoveEmptyEntries);
            int minLength = Math.Min(arr_ftype.Length, arr_fver.Length);

            for (int index = 0; index < minLength; index++)
            {
                this.Log(target, arr_ftype[index] + " : " + arr_fver[index], false);
            }

            this.QueryAllFirmwares(arr_ftype, target);

            string upgradeErrorFirmwareFile = string.Empty;
            IDeviceCommunicator deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();
            bool isUpgraded;

            try
            {
                this.Log(target, "Authenticated", 10);
                Thread.Sleep(800);

                string resultString;
                // The early return happens only when the device is not ready and a status string
                // came back. A not-ready answer with a null string falls through and the upgrade
                // continues.
                if (!IsPrinterReady(target.SnmpParams, out resultString) && resultString != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.OSI_AGENT_NOT_READY_STATUS,
                                                                 "Device status error (" + resultString + ")"));
                }

                this.Log(target, "Device is ready", 20);
                Thread.Sleep(800);

                SoapFirmwareUpdateParams soapParams;

                try
                {
                    string fileName = firmware.FirmwareFileInfoName;
                    string serverUrl = serverInfo.ServerUrl;
                    string filePath = serverInfo.FilePath;

                    // ServerUrl is split on ':' into host and port, so "host:8080" gives host
                    // "host" and port 8080. A missing port (IndexOutOfRangeException) or a
                    // non-numeric port (FormatException) is not an HttpServerException, so the
                    // outer catch handles it through ToUpgradeResult.
                    string[] serverParams = serverUrl.Split(new char[] { ':' },
                                                            StringSplitOptions.RemoveEmptyEntries);

                    soapParams = SoapFirmwareUpdateParams.Create(serverParams[0],
                                                                  Int32.Parse(serverParams[1]),
                                                                  filePath,
                                                                  fileName);
                }
                catch (VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer.HttpServerException httpEx)
                {
                    this.Log(target, "Upgrade failed. Reason: " + httpEx.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.OSI_NOT_FOUND_DOWNLOAD_URL, "Unknown error"));
                }

                // Sends the request and waits for device-side preparation. On failure,
                // upgradeErrorFirmwareFile may hold a device error message that is reported below.
                isUpgraded = this.Upgrade(target, soapParams, ref upgradeErrorFirmwareFile);

                this.Log(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                this.Log(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                this.Log(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, ToUpgradeResult(ex));
            }

            if (!isUpgraded)
            {
                // An empty error string means the device gave no specific reason, so a generic
                // message is reported instead.
                if (upgradeErrorFirmwareFile.Length == 0)
                {
                    upgradeErrorFirmwareFile = "Unknown Error";
                }
                return this.Finish(target, new UpgradeResult(OperationStatusInfo.OSI_NOT_FOUND_DOWNLOAD_URL,
                                                                  upgradeErrorFirmwareFile));
            }

            // Polling uses its own SnmpParams built from the target's settings, with a 2000 ms
            // timeout and one retry. This keeps each probe short while the device may be
            // restarting.
            SnmpParams snmpParams = new SnmpParams(target.SnmpParams.ToHashtable());
            snmpParams.Timeout = 2000;
            snmpParams.Retry = 1;

            // Starts at -1 so the first valid reading can never look like a reset. A reading below
            // the previous one means the uptime counter restarted. For example, 500000 followed by
            // 1200 is taken as a reboot.
            long sysUpTime = -1;
            int iteration = 0;

            while (true)
            {
                Log(target, $"Waiting device reboot...{iteration} iteration", false);
                string sysUpTimeString = deviceCommunicator.SnmpGetSysUpTime(snmpParams);
                // A null reply is taken as the device having gone offline to reboot, and the loop
                // ends so reconnection can be awaited below.
                if (sysUpTimeString != null)
                {
                    long sysUpTimeCurrent;
                    // A reply that does not parse as a number is not compared, but it still counts
                    // toward the iteration limit.
                    if (Int64.TryParse(sysUpTimeString, out sysUpTimeCurrent))
                    {
                        if (sysUpTimeCurrent < sysUpTime)
                        {
                            Log(target, $"Waiting device reboot...Device's sysUpTime is {sysUpTimeCurrent} < {sysUpTime}. Device rebooted. Breaking...", false);
                            break;
                        }
                        sysUpTime = sysUpTimeCurrent;
                    }

                    // Each iteration sleeps 500 ms, so 3600 iterations is about 30 minutes and 360
                    // is about 3 minutes, not counting SNMP round-trip time. These three model
                    // checks get the longer limit.
                    if (IsCassiopeaModel(target) || IsDolphinNetModel(target) || Is5thPlusModel(target))
                    {
                        if (iteration > 3600) // 30 min
                        {
                            Log(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
                            break;
                        }
                    }
                    else
                    {
                        if (iteration > 360) // 3 min
                        {
                            Log(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                            break;
                        }
                    }

                    Log(target, String.Format("Waiting device reboot...Device responded {0}. Waiting...", sysUpTimeString), false);
                    Thread.Sleep(500);
                }
                else
                {
                    Log(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }
                ++iteration;
            }

            // This point is reached only with isUpgraded true, so the branch rests on hasFinished.
            if (isUpgraded && !hasFinished)
            {
                Log(target, "Establishing connection with " + target.ModelName, false);
                DateTime start = DateTime.Now;
                // WaitForSnmpResponse's result only changes the log text. Verification runs
                // whether or not the connection was established.
                string isEstablished = this.WaitForSnmpResponse(target, deviceCommunicator) ? String.Empty : " NOT";
                TimeSpan timeSpan = DateTime.Now - start;
                Log(target, $"Connection with {target.ModelName} is{isEstablished} established. Time span={timeSpan}", false);

                this.Log(target, "Verifying results", 80);
                UpgradeResult overallUpgradeResult = new UpgradeResult(OperationStatusInfo.OSI_SUCCESS, String.Empty);
                // Verifies each category/version pair in order. "Optional Cassette" entries are
                // handed to CheckOptionalCassettes, and every other entry is checked by
                // CheckFirmwareVersion.
                for (int i = 0; i < minLength; i++)
                {
                    if (arr_ftype[i].Equals("Optional Cassette"))
                    {
                        CheckOptionalCassettes(target, arr_fver[i], ref overallUpgradeResult, i);
                    }
                    else
                    {
                        var upgradeResult = this.CheckFirmwareVersion(target.SnmpParams, arr_ftype[i], arr_fver[i], target);
                        Log(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {arr_ftype[i]}; upgradeResult.Message = {upgradeResult.Message}", false);
                        // The key includes the position i, so the same category listed twice keeps
                        // two entries. A repeated run for the same address and position replaces
                        // the earlier result.
                        var frKey = new FirmwareResultKey(target.Address, arr_ftype[i], i);
                        if (firmware.Results.ContainsKey(frKey))
                        {
                            firmware.Results[frKey] = upgradeResult;
                        }
                        else
                        {
                            firmware.Results.Add(frKey, upgradeResult);
                        }
                        if (upgradeResult.Result != OperationStatusInfo.OSI_SUCCESS)
                        {
                            // Merge rule for the overall result: any non-success status other than
                            // OSI_EXPIRED overwrites it, so the last such failure wins.
                            // OSI_EXPIRED is recorded only while the overall result is still
                            // success, so it never hides a real failure.
                            if ((upgradeResult.Result != OperationStatusInfo.OSI_EXPIRED) || ((upgradeResult.Result == OperationStatusInfo.OSI_EXPIRED) && overallUpgradeResult.Result == OperationStatusInfo.OSI_SUCCESS))
                            {
                                overallUpgradeResult.Result = upgradeResult.Result;
                                overallUpgradeResult.Message = upgradeResult.Message;
                            }
                            // "No Response" means the device is not answering, so checking the
                            // remaining components is skipped.
                            if ("No Response".Equals(upgradeResult.Message))
                            {
                                break;
                            }
                            Log(target, "Upgrade failed. Reason: " + arr_ftype[i] + "Cannot verify installed version.", false);
                        }
                    }
                }

                return this.Finish(target, overallUpgradeResult);
            }
            else
            {
                return this.Finish(target, new UpgradeResult(OperationStatusInfo.OSI_NOT_FOUND_DOWNLOAD_URL,
                                                                  "No Response"));
            }
        }

        /// <summary>
        /// Returns true when the device accepted the request and did not report a download error
        /// during polling. errorString is set only for a stored-firmware error.
        /// </summary>
        private bool Upgrade(UpgradeTarget target, SoapFirmwareUpdateParams soapParams, ref string errorString)
        {
            this.Log(target, $"Sending command to device. Command: {soapParams}", false);

            SoapFirmwareUpdateCommunicator communicator = new SoapFirmwareUpdateCommunicator(target.SoapParams);
            FirmwareUpdateResult result = communicator.SendUpdateRequest(soapParams);

            bool status = (result.Result == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE.RESULT_OK);

            if (status)
            {
                // Polls once a second for up to 60 attempts, about one minute. If the status never
                // reaches completed, status stays true after the last attempt and the caller moves
                // on to the reboot wait.
                int iteration = 0;
                while (iteration < 60)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    this.Log(target, $"Waiting device completes preparation...{iteration} iteration", false);
                    DownloadStatusResult downloadStatus = communicator.CheckDownloadStatus(result.Id);
                    // Any non-OK download result ends polling as a failure. Only
                    // RESULT_STOREDERROR gets a specific message; other codes leave errorString
                    // unchanged.
                    if (downloadStatus.Result != VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE.RESULT_OK)
                    {
                        Log(target, $"Skipping to check download status. Download result {downloadStatus.Result}", false);
                        if (downloadStatus.Result == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE.RESULT_STOREDERROR)
                        {
                            errorString = "Storing firmware error on device";
                        }

                        status = false;
                        break;
                    }
                    if (downloadStatus.Status == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.STATUS_TYPE.STATUS_COMPLETED)
                    {
                        Log(target, $"Preparation is completed successfuly. Download result {downloadStatus.Result}", false);
                        break;
                    }

                    ++iteration;
                }
            }

            return status;
        }
    }
}
