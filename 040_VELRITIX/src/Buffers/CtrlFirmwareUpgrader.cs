/*
 * Runs a controller firmware upgrade on one device as a fixed sequence of steps. First it checks
 * device readiness over SNMP. It then sends one text command over TCP that gives the device the
 * server location of the firmware, and parses the device's `<CODE>` replies. Finally it polls the
 * SNMP firmware string until it starts with the expected version. Progress goes through Log at 10,
 * 20, 40 and 80, and every exit goes through Finish with an UpgradeResult. ConvertErrorCode turns
 * codes found between `<CODE>` and `</CODE>` into messages, and an unmapped code gives an empty
 * string, which the parsing loops treat as "keep scanning".
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace Buffers
{
    /// <summary>
    /// Controller variant of FirmwareUpgrader2. It differs from the fax variant in the command's
    /// "ctrl" argument, an extra reply-polling phase and a prefix-based version check.
    /// </summary>
    internal class CtrlFirmwareUpgrader : FirmwareUpgrader2
    {

        public CtrlFirmwareUpgrader(Firmware firmware, bool isDevTest)
            : base(firmware, isDevTest)
        {
        }

        /// <summary>
        /// Same as passing isDevTest false.
        /// </summary>
        public CtrlFirmwareUpgrader(Firmware firmware)
            : base(firmware, false)
        {
        }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverInfo)
        {
            Log(target, "Firmware upgrade started.");

            bool result;

            // Holds the last message from ConvertErrorCode. It stays empty unless a reply code
            // maps to a message, and its value carries into the later polling loop.
            string status = string.Empty;

            //Check Copier Status
            try
            {
                Log(target, "Authenticated", 10);
                // 0x320 is 800 milliseconds.
                System.Threading.Thread.Sleep(0x320);

                string deviceStatus;
                // A not-ready device fails only when a status string came back. Not ready with a
                // null status lets the upgrade go on.
                if (!IsPrinterReady(target.SnmpParams, out deviceStatus) && deviceStatus != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_DeviceIsNotReady, "Device status error (" + deviceStatus + ")"));
                }
                Log(target, "Device is ready", 20);

                string firmwareFileInfoName;
                string command;
                try
                {
                    firmwareFileInfoName = firmware.FirmwareFileInfoName;

                    // The device gets the server URL, file path and firmware file name, with
                    // "ctrl" naming what to update, and the command ends with EXIT. Only building
                    // this string sits under the HttpServerException handler.
                    command = "!R! UPDT \"network\",\"ctrl\",\"" + serverInfo.ServerUrl + "\",\"" + serverInfo.FilePath + "\",\"" + firmwareFileInfoName + "\";EXIT;";
                }
                catch (VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer.HttpServerException exception)
                {
                    Log(target, "Upgrade failed. Reason: " + exception.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown error"));
                }

                TcpParams tcpParams = target.TcpParams;
                // Raises the timeout to 300000 before the long write that follows.
                tcpParams.Timeout = 300000;

                var deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();

                Log(target, "Sending command to device. Command: " + command, false);

                // result records only whether the write succeeded (ErrorStatus 0). The reply
                // parsing below never sets it false, so a mapped error code here is acted on later
                // through status.
                result = deviceAccessor.TcpWriteData(tcpParams, command).ErrorStatus == 0;

                if (result)
                {
                    Log(target, "Waiting while firmware is written", 40);

                    TcpData tcpData = deviceAccessor.TcpReadData(target.TcpParams);
                    string readData = tcpData.Data;
                    if (tcpData.ErrorStatus == 0 && readData != null)
                    {
                        int startIndex = default(int);
                        int length = readData.Length;
                        // Scans each `<CODE>...</CODE>` pair in turn. Example: for
                        // "`<CODE>1221</CODE>`", tmpIndex1 is 0 and startIndex is 10, so
                        // Substring(6, 4) is "1221". ConvertErrorCode folds that to "1211" and
                        // returns "Cannot write firmware file to device.", which ends the scan.
                        while (startIndex < length)
                        {
                            int tmpIndex1 = readData.IndexOf("<CODE>");
                            startIndex = readData.IndexOf("</CODE>");
                            if (tmpIndex1 < 0 || startIndex < 0)
                            {
                                break;
                            }
                            status = ConvertErrorCode(readData.Substring(tmpIndex1 + 6, startIndex - (tmpIndex1 + 6)));
                            if (status.Length > 0)
                            {
                                break;
                            }
                            // Drops the text up to and including the '<' of the closing tag, so
                            // the next IndexOf finds the following pair.
                            readData = readData.Substring(startIndex + 1, length - (startIndex + 1));
                            length = readData.Length;
                        }
                        if (status.Length == 0)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from the readiness check, the command write or the first reply
                // read ends the upgrade here, with ToUpgradeResult turning it into the result.
                Log(target, "Upgrade failed. Reason: " + exception.Message);
                return Finish(target, ToUpgradeResult(exception));
            }

            // result is false here only when the write failed. A mapped code from the reply leaves
            // result true and is acted on in the polling loop instead.
            if (!result)
            {
                if (status.Length == 0)
                {
                    status = "Unknown Error";
                }
                return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, status));
            }

            //Wait for the copier to boot
            Log(target, "Verifying results", 80);
            try
            {
                // Fixed 2000 ms pause before polling for further replies.
                System.Threading.Thread.Sleep(2000);
            }
            catch (Exception exception)
            {
                Log(target, "Caught exception: Reason: " + exception.Message);
                return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, exception.Message));
            }
            // num5 counts reply polls. After 61 polls the loop ends without verification and the
            // SNMP check still runs.
            int num5 = 0;
            bool verified = false;

            // Reads the device's reply about once a second. A "2000" code marks this phase
            // verified and stops scanning, a mapped code sets result false, and unmapped codes are
            // skipped.
            while (result)
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception exception2)
                {
                    Log(target, "Caught exception: Reason: " + exception2.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, exception2.Message));
                }

                try
                {
                    IDeviceCommunicator deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
                    TcpParams tcpParams3 = target.TcpParams;
                    tcpParams3.Timeout = 300000;
                    // Read and parse exceptions are caught below and only logged, so a missing or
                    // malformed reply just uses up one of the 61 attempts.
                    TcpData tcpData = deviceAccessor.TcpReadData(tcpParams3);
                    string readData = tcpData.Data;

                    if (tcpData.ErrorStatus == 0 && readData != null)
                    {
                        int startIndex = 0;
                        int length = readData.Length;
                        while (startIndex < length)
                        {
                            int num4 = readData.IndexOf("<CODE>");
                            startIndex = readData.IndexOf("</CODE>");
                            string str2 = readData.Substring(num4 + 6, startIndex - (num4 + 6));
                            if (str2.Equals("2000"))
                            {
                                verified = true;
                                result = true;
                                break;
                            }
                            status = ConvertErrorCode(str2);
                            if (status.Length > 0)
                            {
                                result = false;
                                break;
                            }
                            readData = readData.Substring(startIndex + 1, length - (startIndex + 1));
                            length = readData.Length;
                        }
                    }
                }
                catch (Exception exception3)
                {
                    Log(target, "WiseCorePrnFirmwareUpgrader caught exception. Reason: " + exception3.Message, false);
                }
                num5++;
                if (verified)
                {
                    break;
                }
                // status may still hold a message from the first reply, so such a code fails here
                // on the first pass unless a "2000" was found first.
                if (status.Length > 0)
                {
                    Log(target, "Upgrade failed. Reason: " + status);
                    // The detailed status is only logged; the returned result carries the generic
                    // "Unknown Error".
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown Error"));
                }
                if (num5 > 60)
                {
                    break;
                }
            }
            num5 = 0;
            // Checks the firmware string over SNMP every 5 seconds. A null string counts as no
            // answer, with NoResponse after 61 of them, while the first non-null string decides
            // the outcome at once.
            while (result)
            {
                try
                {
                    System.Threading.Thread.Sleep(5000);
                }
                catch (Exception exception4)
                {
                    Log(target, "Caught exception: Reason: " + exception4.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, exception4.Message));
                }
                try
                {
                    string str5 = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetSystemFirmware(target.SnmpParams);
                    if (str5 != null)
                    {
                        // Success needs the reported string to start with firmware.Version, so
                        // trailing text is allowed. Example: "1.2.3 build 4" matches version
                        // "1.2.3", but "v1.2.3" does not.
                        if (str5.IndexOf(firmware.Version) == 0)
                        {
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Success, string.Empty));
                        }
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown Error"));
                    }
                    num5++;
                    if (num5 > 60)
                    {
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_NoResponse, "No Response"));
                    }
                }
                catch (Exception exception5)
                {
                    Log(target, "Upgrade failed. Reason: " + exception5.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown Error"));
                }
            }
            // Fallback result if the polling loop is left without a return.
            return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown error"));
        }


        /// <summary>
        /// 에러 코드를 에러 메시지로 변환
        /// </summary>
        /// <param name="errorCode">에러 코드</param>
        /// <returns>에러 메시지</returns>
        private static string ConvertErrorCode(string errorCode)
        {
            // Codes in three families are folded to one representative before lookup: 12x1 to 1211
            // (x 1 to 9), 3x1 to 301 and 5x1 to 501 (x 0 to 9). Example: "341" becomes "301" and
            // returns "Cannot write firmware file to device.", while "2000" or any other unlisted
            // code returns an empty string.
            var dicErrorCode = new System.Collections.Generic.Dictionary<string, string>();

            if (errorCode.Equals("1211") ||
                errorCode.Equals("1221") ||
                errorCode.Equals("1231") ||
                errorCode.Equals("1241") ||
                errorCode.Equals("1251") ||
                errorCode.Equals("1261") ||
                errorCode.Equals("1271") ||
                errorCode.Equals("1281") ||
                errorCode.Equals("1291"))
            {
                errorCode = "1211";
            }
            else if (errorCode.Equals("301") ||
                     errorCode.Equals("311") ||
                     errorCode.Equals("321") ||
                     errorCode.Equals("331") ||
                     errorCode.Equals("341") ||
                     errorCode.Equals("351") ||
                     errorCode.Equals("361") ||
                     errorCode.Equals("371") ||
                     errorCode.Equals("381") ||
                     errorCode.Equals("391"))
            {
                errorCode = "301";
            }
            else if (errorCode.Equals("501") ||
                     errorCode.Equals("511") ||
                     errorCode.Equals("521") ||
                     errorCode.Equals("531") ||
                     errorCode.Equals("541") ||
                     errorCode.Equals("551") ||
                     errorCode.Equals("561") ||
                     errorCode.Equals("571") ||
                     errorCode.Equals("581") ||
                     errorCode.Equals("591"))
            {
                errorCode = "501";
            }

            // The try always throws, so the catch block runs on every call, and the lookup table
            // is rebuilt there each time.
            try
            {
                throw new Exception();
            }
            catch (Exception)
            {
                dicErrorCode["111"] = "Device cannot read host firmware file.";
                dicErrorCode["112"] = "Master file format error";
                dicErrorCode["113"] = "Master file version error";
                dicErrorCode["1101"] = "Device cannot read host firmware file.";
                dicErrorCode["1102"] = "Master file format error";
                dicErrorCode["1103"] = "Master file version error";
                dicErrorCode["1201"] = "Firmware file corrupt";
                dicErrorCode["1211"] = "Cannot write firmware file to device.";
                dicErrorCode["301"] = "Cannot write firmware file to device.";
                dicErrorCode["501"] = "Unknown error";
            }

            // An unmapped code returns empty, which the callers in Upgrade read as no error.
            if (dicErrorCode.ContainsKey(errorCode))
            {
                return dicErrorCode[errorCode];
            }
            return string.Empty;
        }

    }
}
