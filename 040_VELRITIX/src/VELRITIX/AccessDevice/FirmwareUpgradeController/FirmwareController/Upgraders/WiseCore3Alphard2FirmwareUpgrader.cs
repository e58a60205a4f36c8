/*
 * Upgrades a device's firmware by sending a SOAP update request, waiting for the device to reboot,
 * and then checking the installed versions. The Firmware's colon-separated Category and Version
 * strings are paired by index, and those pairs drive both the logging and the final verification.
 * After the device status check, the SOAP command is sent, and SNMP sysUpTime polling detects the
 * reboot. The code then reconnects and checks each type, storing per-type results in
 * Firmware.Results. Every return path goes through Finish.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Threading;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// WiseCore3 variant whose Upgrade pushes the image with a SOAP update request and then polls
    /// the download status.
    /// </summary>
    sealed internal class WiseCore3Alphard2FirmwareUpgrader : WiseCore3FirmwareUpgrader
    {
        /// <summary>
        /// Defaults forceIPv4 to false; both constructors only forward to the base upgrader.
        /// </summary>
        public WiseCore3Alphard2FirmwareUpgrader(Firmware firmware) : base(firmware, false) { }
        public WiseCore3Alphard2FirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4) { }

        public override UpgradeResult Upgrade(UpgradeTarget target, VELRITIX.Utility.DomainModel.FirmwareUpgrade.ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");

            // Splitting on ':' with empty entries removed means a category string of "Main:Boot"
            // gives two types, index-matched to the versions.
            string[] firmwareTypes = this.Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string[] firmwareVersions = this.Firmware.Version.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // Only index-matched pairs are used, so with "Main:Boot" and "1.0:2.0:3.0" there are 2
            // iterations and "3.0" is ignored here and in verification.
            int iteration = Math.Min(firmwareTypes.Length, firmwareVersions.Length);
            for (int i = 0; i < iteration; i++)
            {
                WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }
            ObtainPreUpgradeVersions(firmwareTypes, target);

            bool isSendUpgradeCommandSucceeded;
            string strErrMsg = string.Empty;
            IDeviceCommunicator deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);

                string errormsg;

                // Aborts only when the check fails and also supplies a message; a false result
                // with a null errormsg falls through and the upgrade continues.
                if (FirmwareUpgrader.IsStatusUpgradable(target.SnmpParams, out errormsg) == false && errormsg != null)
                {
                    return this.Finish(target, new UpgradeResult(OperationStatusInfo.UpgradeStatusError, "Device status error (" + errormsg + ")"));
                }

                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                string fileName;
                string filePath;
                SoapFirmwareUpdateParams soapParam;
                try
                {
                    fileName = this.Firmware.FirmwareFileInfoName;

                    string[] elem = serverAgentInfo.ServerUrl.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    filePath = serverAgentInfo.FilePath;

                    soapParam = SoapFirmwareUpdateParams.Create(elem[0], int.Parse(elem[1]), filePath, fileName);
                }
                catch (HttpServerException e1)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + e1.Message);
                    return this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "Unknown error"));
                }

                // The outcome is only acted on after the try block, so the 30 and 40 progress
                // entries are logged even when sending failed.
                isSendUpgradeCommandSucceeded = this.SendUpgradeCommand(target, soapParam, ref strErrMsg);

                WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception e2)
            {
                WriteLog(target, "Upgrade failed. Reason: " + e2.Message);
                return this.Finish(target, FirmwareUpgrader.CreateErrorResult(e2));
            }

            if (!isSendUpgradeCommandSucceeded)
            {
                // SendUpgradeCommand sets a message only for a flash memory failure, so other
                // failures get this generic text.
                if (strErrMsg.Length == 0)
                    strErrMsg = "Unknown Error";

                return this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, strErrMsg));
            }

            // duplicated for ip changed device.
            SnmpParams snmpParam = new SnmpParams(target.SnmpParams.ToHashtable());
            // A short timeout and a single retry keep each poll quick while the device is
            // rebooting and unreachable.
            snmpParam.Timeout = 2000;
            snmpParam.Retry = 1;

            // Starting at -1 means the first valid reading can never look like a reboot, because
            // any uptime of 0 or more is larger.
            long lastSysUpTime = -1;
            int count = 0;

            while (true)
            {
                WriteLog(target, $"Waiting device reboot...{count} iteration", false);

                // A null reply means the device did not answer SNMP, which is taken as a sign that
                // it has gone down to reboot.
                string sysUpTime = deviceCommunicator.SnmpGetSysUpTime(snmpParam);

                if (sysUpTime != null)
                {
                    long sysUpTimeLong;
                    // An unparsable reply leaves lastSysUpTime unchanged but still counts toward
                    // the iteration limit below.
                    if (long.TryParse(sysUpTime, out sysUpTimeLong) == true)
                    {
                        // A drop in uptime, for example from 5000 to 120, means the counter
                        // restarted, so the device rebooted.
                        if (sysUpTimeLong < lastSysUpTime)
                        {
                            WriteLog(target, $"Waiting device reboot...Device's sysUpTime is {sysUpTimeLong} < {lastSysUpTime}. Device rebooted. Breaking...", false);
                            break;
                        }
                        lastSysUpTime = sysUpTimeLong;
                    }

                    if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target))
                    {
                        // Each pass sleeps 500 ms, so 3600 passes come to about 1800 s, plus the
                        // time each SNMP call takes.
                        if (count > 3600) // Change to wait 30 minutes when burning firmware
                        {
                            WriteLog(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
                            break;
                        }
                    }
                    else if (count > 360) // Wait for 3 minutes, when firmware write complete (SysUpTime can restart for a very short period sometimes)
                    {
                        WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }

                    WriteLog(target, String.Format("Waiting device reboot...Device responded {0}. Waiting...", sysUpTime), false);
                    Thread.Sleep(500);
                }
                else
                {
                    WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }

                count += 1;
            }

            // The send result is always true at this point because failures returned earlier, so
            // only isFinished decides whether verification runs.
            if (isSendUpgradeCommandSucceeded && !this.isFinished)
            {
                WriteLog(target, "Establishing connection with " + target.ModelName, false);
                DateTime t1 = DateTime.Now;
                // Holds either an empty string or " NOT" so that a single log line covers both
                // outcomes.
                string isConnectionEstablished = this.EstablishConnection(target, deviceCommunicator) == true ? string.Empty : " NOT";
                TimeSpan span = DateTime.Now - t1;
                WriteLog(target, $"Connection with {target.ModelName} is{isConnectionEstablished} established. Time span={span}", false);

                WriteLog(target, "Verifying results", 80);
                // Starts as Success and is overwritten by failures found while checking the
                // firmware types.
                UpgradeResult tempUpgradeResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);
                for (int i = 0; i < iteration; i++)
                {
                    // Optional Cassette entries are checked by CheckOptionalCassettesVersion,
                    // which updates the combined result itself through the ref argument and is not
                    // recorded here.
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        this.CheckOptionalCassettesVersion(target, firmwareVersions[i], ref tempUpgradeResult, i);
                    }
                    else
                    {
                        UpgradeResult upgradeResult = this.CheckResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[i], target);
                        WriteLog(target, $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {firmwareTypes[i]}; upgradeResult.Message = {upgradeResult.Message}", false);
                        // The index is part of the key, so a type listed twice keeps two separate
                        // entries, and a repeated upgrade replaces the earlier entry instead of
                        // adding a duplicate.
                        FirmwareResultKey key = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                        if (this.Firmware.Results.ContainsKey(key))
                        {
                            this.Firmware.Results[key] = upgradeResult;
                        }
                        else
                        {
                            this.Firmware.Results.Add(key, upgradeResult);
                        }

                        if (upgradeResult.Result != OperationStatusInfo.Success)
                        {
                            // A non-mismatch failure always replaces the combined result. A
                            // CassetteVersionMismatch does so only while the combined result is
                            // still Success, so an earlier error such as "No Response" is not
                            // hidden by a later mismatch.
                            if (upgradeResult.Result != OperationStatusInfo.CassetteVersionMismatch || (upgradeResult.Result == OperationStatusInfo.CassetteVersionMismatch && tempUpgradeResult.Result == OperationStatusInfo.Success))
                            {
                                tempUpgradeResult.Result = upgradeResult.Result;
                                tempUpgradeResult.Message = upgradeResult.Message;
                            }

                            // When the device does not answer, the remaining types are not
                            // checked, and the combined result already carries the "No Response"
                            // failure.
                            if ("No Response".Equals(upgradeResult.Message))
                            {
                                break;
                            }
                            else
                            {
                                WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[i] + "Cannot verify installed version.", false);
                            }
                        }
                    }
                }

                return this.Finish(target, tempUpgradeResult);
            }

            // Reached only when isFinished was already set before verification.
            return this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "No Response"));
        }

        /// <summary>
        /// Returns false if the update request or any status check does not report RESULT_SUCCESS.
        /// If 60 checks pass without STATUS_DOWNLOAD_COMPLETED, it still returns true.
        /// </summary>
        private bool SendUpgradeCommand(UpgradeTarget target, SoapFirmwareUpdateParams firmwareUpdateParams, ref string strErrMsg)
        {
            WriteLog(target, $"Sending command to device. Command: {firmwareUpdateParams}", false);

            var updater = new SoapFirmwareUpdateCommunicator(target.SoapParams);
            var updateResult = updater.SendUpdateRequest(firmwareUpdateParams);
            bool isUpdateResultSuccessful = updateResult.Result == RESULT_CODE_TYPE.RESULT_SUCCESS;
            if (isUpdateResultSuccessful)
            {
                for (int i = 0; i < 60; i++)
                {
                    // The one-second sleep comes before each check, so the first status query
                    // happens a second after the request, and at most 60 checks cover about a
                    // minute.
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    WriteLog(target, $"Waiting device completes preparation...{i} iteration", false);

                    // Status is looked up by the Id returned from the update request, which ties
                    // each check to this request.
                    var downloadStatus = updater.CheckDownloadStatus(updateResult.Id);
                    if (downloadStatus.Result != RESULT_CODE_TYPE.RESULT_SUCCESS)
                    {
                        WriteLog(target, $"Skipping to check download status. Download result {downloadStatus.Result}", false);
                        // Only a flash memory failure gets a specific message; any other
                        // non-success result leaves strErrMsg for the caller to fill in.
                        if (downloadStatus.Result == RESULT_CODE_TYPE.RESULT_FLASH_MEMORY_NG)
                        {
                            strErrMsg = "Storing firmware error on device";
                        }
                        isUpdateResultSuccessful = false;
                        break;
                    }
                    if (downloadStatus.Status == STATUS_TYPE.STATUS_DOWNLOAD_COMPLETED)
                    {
                        WriteLog(target, $"Preparation is completed successfuly. Download result {downloadStatus.Result}", false);
                        break;
                    }
                }
            }
            return isUpdateResultSuccessful;
        }
    }
}
