/*
 * Upgrades a single-CPU device in a fixed sequence. It optionally waits ExtendSleepTime, then
 * checks over SNMP that the device status allows an upgrade. It sends a TCP command that starts
 * the upgrade on the device, uploads the firmware's raw bytes by FTP, and finally polls the
 * device's firmware string over SNMP until it begins with the expected version. Each stage gets a
 * new communicator from DeviceCommunicatorFactory and reports progress through WriteLog at rising
 * percentages from 10 to 80. Apart from the null-target check, every return passes through Finish
 * with an UpgradeResult.
 */
using System;
using System.Threading;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// Firmware upgrader for devices with one CPU
    /// </summary>
    class OneCpuFirmwareUpgrader : FirmwareUpgrader
    {
        /// <summary>
        /// Extra delay in milliseconds before the upgrade begins; Thread.Sleep is only called when
        /// the value is positive, so zero or a negative value skips it.
        /// </summary>
        public int ExtendSleepTime { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="firmware">firmware to be upgraded</param>
        /// <param name="forceIPv4">true to force use IPv4 for all communications with devices</param>
        public OneCpuFirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="firmware">firmware to be upgraded</param>
        public OneCpuFirmwareUpgrader(Firmware firmware) : base(firmware, false)
        {

        }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            bool isCommandSuccessfullySent;
            int i;
            bool isFirstCheck;

            if(ExtendSleepTime > 0)
            {

                try
                {
                    Thread.Sleep(ExtendSleepTime);
                }
                catch(Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message);
                }

            }
            try
            {
                IDeviceCommunicator deviceAccessor;

                WriteLog(target, "Authenticated", 10);
                // Check current status
                string objStatus;
                // A non-upgradable status aborts only when objStatus is non-null; a null status
                // lets the upgrade proceed. The status text is put into the result message.
                if (!IsStatusUpgradable(target.SnmpParams, out objStatus) && objStatus != null)
                {
                    return Finish(target,
                        new UpgradeResult(OperationStatusInfo.PreScanButtonNotPressed,
                            "Device status error (" + objStatus + ")"));
                }
                
                WriteLog(target, "Device is ready", 20);
                deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
                WriteLog(target, "Sending command to device. Command: !R! UPGR \"SYS\";EXIT;", false);
                // The command counts as sent only when the write returns ErrorStatus 0; any other
                // value ends the upgrade with a generic error below.
                isCommandSuccessfullySent = deviceAccessor.TcpWriteData(target.TcpParams, "!R! UPGR \"SYS\";EXIT;").ErrorStatus == 0;
            }
            catch (Exception ex)
            {
                WriteLog(target, "Caught exception:" + "Reason:" + ex.Message, false);
                return Finish(target, CreateErrorResult(ex));
            }

            if (!isCommandSuccessfullySent)
            {
                return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown error"));
            }
            else
            {
                WriteLog(target, "Initiating upgrade", 30);
            }
            // Send firmware file via FTP
            isCommandSuccessfullySent = false;
            try { Thread.Sleep(3000); }
            catch (Exception ex)
            {
                WriteLog(target, "Caught exception: Reason: " + ex.Message);
            }
            try
            {
                IDeviceCommunicator deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();
                // Timeouts under 1000 are multiplied by 3000, so 30 becomes 90000, while values of
                // 1000 or more are used unchanged; the scaled value is written onto
                // target.FtpParams itself.
                if(target.FtpParams.Timeout < 1000)
                {
                    target.FtpParams.Timeout = target.FtpParams.Timeout * 3000;
                }
                var ret = deviceCommunicator.FtpPutFile(target.FtpParams, this.Firmware.RawData, this.Firmware.FirmwareFileInfoName);
                // FtpPutFile result 2 becomes AuthenticationFailed; any other non-zero code
                // becomes a generic error.
                if (ret != 0)
                {
                    return Finish(target, (ret == 2)
                        ? new UpgradeResult(OperationStatusInfo.AuthenticationFailed, "Authentication failed")
                        : new UpgradeResult(OperationStatusInfo.Error, "Unknown error"));
                }
                else
                {
                    WriteLog(target, "Sending firmware file: OK");
                }
                isCommandSuccessfullySent = true;
            }
            catch (Exception ex)
            {
                // An FTP exception is only logged; isCommandSuccessfullySent stays false, so
                // polling is skipped and the final generic error is returned.
                WriteLog(target, "Caught exception: Reason: " + ex.Message);
            }
            WriteLog(target, "Waiting while firmware is written");
            // i counts SNMP reads that returned null. The first poll waits 15 s and later ones 5
            // s, so the 61st null read, which ends in DeviceOffline, comes after about 15 + 60 × 5
            // = 315 s of sleeping. Reads that throw are logged and not counted.
            i = 0;
            isFirstCheck = true;
            //check result
            while (isCommandSuccessfullySent)
            {
                try
                {
                    if (isFirstCheck)
                    {
                        WriteLog(target, "Waiting while firmware is written", 40);
                        Thread.Sleep(15000);
                        isFirstCheck = false;
                        WriteLog(target, "Verifying results", 80);
                    }
                    else
                    {
                        Thread.Sleep(5000);
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message);
                }
                try
                {
                    IDeviceCommunicator deviceAccessor_forChk = DeviceCommunicatorFactory.GetDeviceAccessor();
                    string sysFirm = deviceAccessor_forChk.SnmpGetSystemFirmware(target.SnmpParams);
                    if (sysFirm != null)
                    {
                        // IndexOf(...) == 0 means the reported string begins with
                        // Firmware.Version; any other non-null answer is a failed upgrade and is
                        // not retried.
                        if (sysFirm.IndexOf(this.Firmware.Version) == 0)
                        {
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Success, string.Empty));
                        }
                        else
                        {
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown error"));
                        }
                    }
                    else if (++i > 60)
                    {
                        return Finish(target, new UpgradeResult(OperationStatusInfo.DeviceOffline, "No response"));
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message, false);
                }
            }
            // Reached only when the FTP stage did not finish.
            return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown error"));
        }
    }
}
