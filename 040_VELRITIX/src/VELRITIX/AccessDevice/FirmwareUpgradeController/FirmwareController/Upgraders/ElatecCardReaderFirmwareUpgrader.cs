/*
 * Upgrades a card reader's firmware by sending a SOAP request that points the device at a file on
 * the server agent, then polling the device's download status. Upgrade logs progress, checks SNMP
 * status, builds the request parameters from the agent's host:port and file path, and calls
 * SendElatecFWUpgradeCommand, which sends the request and polls once a second up to 60 times. The
 * helper reports completion by setting strErrMsg to "Succeeded" while returning false, and Upgrade
 * treats that pair as success. It then records the result in the shared Firmware.Results under a
 * lock before finishing. Other outcomes end in a device-status error, a "No Response" failure, or
 * an error result built from a thrown exception.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Direct.FirmwareUpgrade;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;
using VELRITIX.Utility.Diagnostics;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE;
using STATUS_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.STATUS_TYPE;
using VELRITIX.Utility.Param.SpecialSettings;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Global;
using VELRITIX.Utility.Param;
using System;
using System.IO;
using System.Threading;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders {
    /// <summary>
    /// Overrides only Upgrade and adds a private helper for the card-reader request and polling
    /// loop.
    /// </summary>
    internal sealed class ElatecCardReaderFirmwareUpgrader : WiseCore3FirmwareUpgrader {
        /// <summary>
        /// Defaults forceIPv4 to false.
        /// </summary>
        public ElatecCardReaderFirmwareUpgrader(Firmware firmware) : base(firmware, false) {
        }

        public ElatecCardReaderFirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4) {
        }

        /// <summary>
        /// Every path returns through Finish, and the numeric WriteLog argument rises 0, 10, 20, 30
        /// and then 100 as the steps advance.
        /// </summary>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo) {

            WriteLog(target, "Firmware upgrade started.", 0);
            // Category is split on ':' with empty pieces dropped, so "A::B" gives ["A","B"]. Only
            // split[0] is read, and only in the VERIFY_FAIL log.
            string[] split = this.Firmware.Category.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            UpgradeResult upgradeResult;
            string strErrMsg = string.Empty;
            DeviceCommunicatorFactory.GetDeviceAccessor();
            try
            {
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);

                // NOTE : Snmp 상태체크해서 에러면 실패반환
                if (FirmwareUpgrader.IsStatusUpgradable(target.SnmpParams, out string deviceStatusDescription) != true) {
                    if (deviceStatusDescription != null) {
                        return Finish(target, new UpgradeResult(OperationStatusInfo.DEVICE_STATUS_ERROR, "Device status error (" + deviceStatusDescription + ")"));
                    }
                }
                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                ElatecSoapFirmwareUpdateParams3 firmwareUpdateParams;
                try
                {
                    string fileName = this.Firmware.FirmwareFileInfoName;
                    string[] splited = serverAgentInfo.ServerUrl.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    firmwareUpdateParams = ElatecSoapFirmwareUpdateParams3.Create(splited[0], int.Parse(splited[1]), serverAgentInfo.FilePath, fileName);
                }
                catch (HttpServerException ex)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.FAIL, "No Response"));
                }

                Thread.Sleep(800);
                bool success = SendElatecFWUpgradeCommand(target, firmwareUpdateParams, ref strErrMsg);

                // Starts as a zero result with an empty message, and this is what Finish returns
                // on the success path.
                UpgradeResult nextDownloadRet = new UpgradeResult();
                nextDownloadRet.Message = "";
                nextDownloadRet.Result = 0;
                nextDownloadRet.DeviceVersion = "";

                // The helper returns false both on failure and on completion, so only the
                // "Succeeded" message marks success.
                if (success == false && strErrMsg == "Succeeded")
                {
                    upgradeResult = new UpgradeResult();
                    upgradeResult.DeviceVersion = "";
                    upgradeResult.Message = "Succeeded";
                    upgradeResult.Result = 0;
                    WriteLog(target, "Adding to results: target.Address = " + target.Address + "; Firmware Type = Card reader; upgradeResult.Message = " + upgradeResult.Message, false);
                    FirmwareResultKey key = new FirmwareResultKey(target.Address, "Card reader", 0);
                    // Firmware.Results can be reached from every upgrader holding this Firmware,
                    // so the Add is serialized by locking the collection.
                    lock (Firmware.Results)
                    {
                        Firmware.Results.Add(key, upgradeResult);
                    }

                    if (upgradeResult.Result != 0)
                    {
                        nextDownloadRet.Result = upgradeResult.Result;
                        nextDownloadRet.Message = upgradeResult.Message;

                        if (upgradeResult.Result == OperationStatusInfo.VERIFY_FAIL)
                        {
                            WriteLog(target, "Upgrade failed. Reason: " + split[0] + "; Cannot verify installed version.", false);
                        }
                    }

                    return Finish(target, nextDownloadRet);
                }
            }
            catch (Exception ex)
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, FirmwareUpgrader.CreateErrorResult(ex));
            }
            // Reached when the helper returned false with any message other than "Succeeded", or
            // returned true after polling ran out.
            return Finish(target, new UpgradeResult(OperationStatusInfo.FAIL, "No Response"));
        }

        /// <summary>
        /// Returns true only if the request was accepted and none of the 60 polls hit an error or
        /// UNCOMPRESSION. strErrMsg carries the real outcome back to the caller.
        /// </summary>
        private bool SendElatecFWUpgradeCommand(UpgradeTarget target, ElatecSoapFirmwareUpdateParams3 firmwareUpdateParams, ref string strErrMsg)
        {
            WriteLog(target, "ElatecCardReaderFimrwareUpgrader.SendElatecFWUpgradeCommand >> Sending command to device. Command: " + firmwareUpdateParams, false);
            ElatecSoapFirmwareUpdateParams3.ElatecSoapFirmwareUpdateCommunicator2 communicator = new ElatecSoapFirmwareUpdateParams3.ElatecSoapFirmwareUpdateCommunicator2(target.SoapParams);
            ElatecSoapFirmwareUpdateParams3.FirmwareUpdateResult2 firmwareUpdateResult = communicator.SendElatecUpdateRequest(firmwareUpdateParams);

            // When the initial request's Result2 is not SUCCESS, no polling happens.
            bool success = firmwareUpdateResult.Result2 == RESULT_CODE_TYPE.SUCCESS;
            if (success)
            {
                WriteLog(target, "Initiating upgrade", 30);
                // If every poll returns SUCCESS without reaching UNCOMPRESSION, the loop ends
                // after about 60 seconds with success still true and strErrMsg unchanged.
                for (int i = 0; i < 60; i++) // 60초 대기 ,,, 
                {
                    // 진행 상태를 몇 초에 한번 체크해야할지 몰라서 1초 쉬어줌.
                    Thread.Sleep(TimeSpan.FromSeconds(1));

                    WriteLog(target, "ElatecCardReaderFimrwareUpgrader.SendElatecFWUpgradeCommand >> Waiting device completes preparation..." + i.ToString() + " iteration", false);
                    // Each poll uses the Id returned by the initial request.
                    DownloadStatusResult statusResult = communicator.CheckDownloadStatus(firmwareUpdateResult.Id);
                    if (statusResult.Result != RESULT_CODE_TYPE.SUCCESS)
                    {
                        WriteLog(target, "ElatecCardReaderFimrwareUpgrader.SendElatecFWUpgradeCommand >> Skipping to check download status. Download result " + statusResult.Result.ToString(), false);
                        // A STOREERROR gets its own message but, unlike the other error codes, no
                        // final progress log.
                        if (statusResult.Result == RESULT_CODE_TYPE.STOREERROR)
                        {
                            strErrMsg = "Storing firmware error on device";
                        }
                        else
                        {
                            strErrMsg = "Upgrade failed.";
                            WriteLog(target, $"Upgrade failed. {statusResult.Result}  ", 100);
                        }


                        success = false;
                        break;
                    }

                    // Reaching UNCOMPRESSION counts as the device having finished the download.
                    if (statusResult.Status == STATUS_TYPE.UNCOMPRESSION)
                    {
                        strErrMsg = "Succeeded";
                        WriteLog(target, "Succeeded", 100);
                        WriteLog(target, "Preparation is completed successfuly. Download result " + statusResult.Result.ToString(), false);

                        // success is cleared so the caller decides by strErrMsg alone.
                        success = false;
                        break;
                    }
                }
            }
            else
            {
                strErrMsg = "Upgrade failed.";
                WriteLog(target, "Upgrade failed.", 100);
            }

            return success;
        }
    }
}
