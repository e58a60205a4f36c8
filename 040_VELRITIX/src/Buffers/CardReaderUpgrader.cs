/*
 * Upgrades a card reader's firmware over SOAP for one target. Upgrade checks that the device is
 * ready through FirmwareUpgrader2, builds update parameters from the server agent's host, port and
 * file path, and hands them to SendElatecFWUpgradeCommand, which sends the request and polls the
 * device's download status. The helper reports success through its status string rather than its
 * return value. On success, Upgrade adds an entry to firmware.Results under a lock before
 * finishing. Every return path goes through Finish, and exceptions outside the parameter-building
 * step are mapped by FirmwareUpgrader2.ToUpgradeResult.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using System;
using System.Threading;

namespace Buffers
{
    internal sealed class CardReaderUpgrader : WiseCore3FirmwareUpgrader
    {
        /// <summary>
        /// Passes false for checkUpToDateDevice to the base class.
        /// </summary>
        public CardReaderUpgrader(Firmware firmwareInfo)
            : base(firmwareInfo, false)
        {
        }

        public CardReaderUpgrader(Firmware firmwareInfo, bool checkUpToDateDevice)
            : base(firmwareInfo, checkUpToDateDevice)
        {
        }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            Log(target, "Firmware upgrade started.", 0);
            // Splits the category on colons and drops empty pieces; only the first piece is read
            // later, in a failure log.
            string[] skipReason = firmware.Category.Split(new char[1] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string commandStatus = string.Empty;
            DeviceCommunicatorFactory.GetDeviceAccessor();
            try
            {
                Log(target, "Authenticated", 10);
                Thread.Sleep(800);
                // A device that is not ready stops the upgrade only when a message came back; a
                // false result with a null message lets the upgrade continue.
                if (!FirmwareUpgrader2.IsPrinterReady(target.SnmpParams, out string message) && message != null)
                {
                    return Finish(target, new UpgradeResult(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.InvalidParameters, "Device status error (" + message + ")"));
                }
                Log(target, "Device is ready", 20);
                Thread.Sleep(800);
                ElatecSoapFirmwareUpdateParams3 updateParams;
                try
                {
                    string firmwareFileInfoName = firmware.FirmwareFileInfoName;
                    string[] serverAndPort = serverAgentInfo.ServerUrl.Split(new char[1] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    updateParams = ElatecSoapFirmwareUpdateParams3.Create(serverAndPort[0], int.Parse(serverAndPort[1]), serverAgentInfo.FilePath, firmwareFileInfoName);
                }
                catch (HttpServerException ex2)
                {
                    Log(target, "Upgrade failed. Reason: " + ex2.Message);
                    return Finish(target, new UpgradeResult(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DeviceDownloadError, "No Response"));
                }
                Thread.Sleep(800);
                bool sendCommandResult = SendElatecFWUpgradeCommand(target, updateParams, out commandStatus);
                UpgradeResult result = new UpgradeResult
                {
                    Message = "",
                    Result = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.OK,
                    DeviceVersion = ""
                };
                // SendElatecFWUpgradeCommand returns false with status "Succeeded" when the device
                // reports PREPARED, so this pair is the success case. Any other outcome falls
                // through to the "No Response" result at the end, including a true return after 60
                // polls with no PREPARED status.
                if (!sendCommandResult && commandStatus == "Succeeded")
                {
                    UpgradeResult upgradeResult = new UpgradeResult
                    {
                        DeviceVersion = "",
                        Message = "Succeeded",
                        Result = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.OK
                    };
                    Log(target, "Adding to results: target.Address = " + target.Address + "; Firmware Type = Card reader; upgradeResult.Message = " + upgradeResult.Message, false);
                    // The key pairs the target address with the fixed "Card reader" type.
                    FirmwareResultKey firmwareResultKey = new FirmwareResultKey(target.Address, "Card reader", 0);
                    // Locks on the collection itself, so concurrent writers to firmware.Results do
                    // not interleave; any exception thrown by the add is handled by the outer
                    // catch.
                    lock (firmware.Results)
                    {
                        firmware.Results.Add(firmwareResultKey, upgradeResult);
                    }
                    if (upgradeResult.Result != OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.OK)
                    {
                        result.Result = upgradeResult.Result;
                        result.Message = upgradeResult.Message;
                        if (upgradeResult.Result == OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FirmwareIsTooNew)
                        {
                            Log(target, "Upgrade failed. Reason: " + skipReason[0] + "; Cannot verify installed version.", false);
                        }
                    }
                    return Finish(target, result);
                }
            }
            catch (Exception ex)
            {
                Log(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, FirmwareUpgrader2.ToUpgradeResult(ex));
            }
            // Reached whenever the command step did not end with status "Succeeded" and a false
            // return.
            return Finish(target, new UpgradeResult(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DeviceDownloadError, "No Response"));
        }

        private bool SendElatecFWUpgradeCommand(UpgradeTarget target, ElatecSoapFirmwareUpdateParams3 updateParams, out string status)
        {
            string result = "";
            Log(target, "ElatecCardReaderFimrwareUpgrader.SendElatecFWUpgradeCommand >> Sending command to device. Command: " + updateParams, false);
            ElatecSoapFirmwareUpdateParams3.ElatecSoapFirmwareUpdateCommunicator2 updateCommunicator = new(target.SoapParams);
            ElatecSoapFirmwareUpdateParams3.FirmwareUpdateResult2 updateResult = updateCommunicator.SendElatecUpdateRequest(updateParams);
            // Status polling starts only when the initial request returns FWUP_SUCCEED; any other
            // code yields "Upgrade failed." and false.
            bool isSucceded = updateResult.Result2 == RESULT_CODE_TYPE.FWUP_SUCCEED;
            if (isSucceded)
            {
                Log(target, "Initiating upgrade", 30);
                // Polls once a second for at most 60 attempts, about a minute. If every poll
                // succeeds without reaching PREPARED, the status stays empty and true is returned.
                for (int i = 0; i < 60; i++)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1L));
                    Log(target, "ElatecCardReaderFimrwareUpgrader.SendElatecFWUpgradeCommand >> Waiting device completes preparation..." + i + " iteration", false);
                    DownloadStatusResult status_result = updateCommunicator.CheckDownloadStatus(updateResult.Id);
                    // Any poll result other than GNLE_SUCCEED ends the loop as a failure, and
                    // FWUP_FAILED_USB gets its own storage-error message.
                    if (status_result.Result != RESULT_CODE_TYPE.GNLE_SUCCEED)
                    {
                        Log(target, "ElatecCardReaderFimrwareUpgrader.SendElatecFWUpgradeCommand >> Skipping to check download status. Download result " + status_result.Result.ToString(), false);
                        if (status_result.Result == RESULT_CODE_TYPE.FWUP_FAILED_USB)
                        {
                            result = "Storing firmware error on device";
                        }
                        else
                        {
                            result = "Upgrade failed.";
                            Log(target, $"Upgrade failed. {status_result.Result}  ", 100);
                        }
                        isSucceded = false;
                        break;
                    }
                    if (status_result.Status == STATUS_TYPE.PREPARED)
                    {
                        result = "Succeeded";
                        Log(target, "Succeeded", 100);
                        Log(target, "Preparation is completed successfuly. Download result " + status_result.Result.ToString(), false);
                        // Clears the flag even on success, because the caller treats "Succeeded"
                        // together with a false return as the success case.
                        isSucceded = false;
                        break;
                    }
                }
            }
            else
            {
                result = "Upgrade failed.";
                Log(target, "Upgrade failed.", 100);
            }

            status = result;
            return isSucceded;
        }
    }
}
