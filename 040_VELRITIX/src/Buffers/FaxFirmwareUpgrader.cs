/*
 * Runs a fax firmware upgrade on one device. It checks readiness over SNMP, sends one TCP command
 * giving the device the server location of the firmware, and reads the device's `<CODE>` reply. It
 * then polls the fax firmware string over SNMP until it can compare it with the expected version.
 * Success needs both a "2000" code in the reply and a case-insensitive exact match of the version.
 * Unlike the controller variant, ConvertErrorCode here returns "Unknown error" for unlisted codes,
 * so any code other than "2000" ends the reply scan as a failure. Every return goes through Finish
 * with an UpgradeResult.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace Buffers
{
    internal class FaxFirmwareUpgrader : FirmwareUpgrader2
    {
        public FaxFirmwareUpgrader(Firmware firmware, bool isDevTest)
            : base(firmware, isDevTest)
        {
        }

        /// <summary>
        /// Same as passing isDevTest false.
        /// </summary>
        public FaxFirmwareUpgrader(Firmware firmware)
            : base(firmware, false)
        {
        }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverInfo)
        {
            Log(target, "Firmware upgrade started.");

            string status = string.Empty;

            // Starts false and becomes true only when the command write succeeds. Any reply code
            // other than "2000" sets it back to false.
            bool result = false;

            // Set only by a "2000" reply code, and required again at the final version check.
            bool verified = false;

            try
            {
                // 1단계: 장치 상태 확인
                Log(target, "Authenticated", 10);
                // 800 ms pause before the readiness check, the same delay as the controller
                // upgrade.
                System.Threading.Thread.Sleep(800);
                string deviceStatus;
                // A not-ready device fails only when a status string came back. A null status lets
                // the upgrade continue.
                if (!IsPrinterReady(target.SnmpParams, out deviceStatus) && deviceStatus != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_DeviceIsNotReady, "Device status error (" + deviceStatus + ")"));
                }
                
                Log(target, "Device is ready", 20);
                

                // 2단계: 펌웨어 업로드 명령 생성
                string command = null;
                try
                {
                    string firmwarefilename = firmware.FirmwareFileInfoName;
                    // Same command as the controller upgrade, but with "fax" as the second
                    // argument.
                    command = "!R! UPDT \"network\",\"fax\",\"" + serverInfo.ServerUrl + "\",\"" + serverInfo.FilePath + "\",\"" + firmwarefilename + "\";EXIT;";
                }
                catch (VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer.HttpServerException exception)
                {
                    Log(target, "Upgrade failed. Reason: " + exception.Message);

                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown error"));
                }

                // 3단계: 펌웨어 업로드 명령 전송
                TcpParams tcpParams = target.TcpParams;
                // Raises the timeout to 300000, and this tcpParams is reused for the reply read
                // below.
                tcpParams.Timeout = 300000;
                IDeviceCommunicator deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
                Log(target, "Sending command to device. Command: " + command, false);
                result = deviceAccessor.TcpWriteData(tcpParams, command).ErrorStatus == 0;

                //4단계 전송결과확인
                if (result)
                {
                    Log(target, "Waiting while firmware is written", 40);
                    TcpData tcpData = deviceAccessor.TcpReadData(tcpParams);
                    string readData = tcpData.Data;
                    // If the read fails or returns null, result stays true and verified stays
                    // false. The upgrade then goes on to polling but cannot report success.
                    if (tcpData.ErrorStatus == 0 && readData != null)
                    {
                        int startIndex = 0;
                        int length = readData.Length;
                        // Only the first `<CODE>...</CODE>` pair decides, because every branch
                        // breaks. A "2000" sets verified, and any other code maps to a non-empty
                        // message and sets result false. Example: "`<CODE>1201</CODE>`" gives
                        // Substring(6, 4) = "1201", so the result is "Firmware file corrupt".
                        while (startIndex < length)
                        {
                            // 전송 결과 확인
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
            }
            catch (Exception exception2)
            {
                Log(target, "Upgrade failed. Reason: " + exception2.Message);

                // Any exception from the readiness check, the write or the reply read ends here,
                // with ToUpgradeResult turning it into the result.
                return Finish(target, ToUpgradeResult(exception2));
            }

            // 5단계: 결과 분석
            Log(target, "Verifying results", 80);

            // 6단계: 실패 처리
            if (!result)
            {
                // With no message, as when the write itself failed, the reason becomes "Unknown
                // Error".
                if (status.Length == 0)
                {
                    status = "Unknown Error";
                }
                return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, status));
            }

            // 7단계: 재부팅 대기
            int num5 = 0;

            // Polls every 7 seconds and leaves only by returning. A null version string counts as
            // no answer, and the 101st null ends with Failed_Unknown and "No Response".
            while (true)
            {
                try
                {
                    System.Threading.Thread.Sleep(7000);
                }
                catch (Exception exception3)
                {
                    Log(target, "Caught exception: Reason: " + exception3.Message);

                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, exception3.Message));
                }
                // 8단계: 버전 확인
                try
                {
                    // Any exception from the SNMP read ends the upgrade with a generic message
                    // rather than retrying.
                    string str5 = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetFaxSystemFirmware(target.SnmpParams);
                    if (str5 != null)
                    {
                        // Compares whole strings ignoring case, so "v1.2" matches "V1.2" but "V1.2
                        // build 7" does not. A match without an earlier "2000" reply still fails.
                        if (str5.ToUpper().Equals(firmware.Version.ToUpper()) && verified)
	                    {
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Success, string.Empty));
		                }

                        
                        // Any non-null string that fails the check ends the upgrade at once, with
                        // no further polling.
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown Error"));
                    }
                    num5++;
                    if (num5 > 100)
                    {
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "No Response"));
                    }
                }
                catch (Exception exception4)
                {
                    Log(target, "Upgrade failed. Reason: " + exception4.Message);

                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed_Unknown, "Unknown Error"));
                }
            }
        }

        /// <summary>
        /// 에러 코드를 에러 메세지로 변환
        /// </summary>
        /// <param name="errorCode">에러 코드</param>
        /// <returns>에러 메시지</returns>
        private static string ConvertErrorCode(string errorCode)
        {
            System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
            // Folds the same three code families as the controller version (12x1 to 1211, 3x1 to
            // 301, 5x1 to 501) and uses the same table. Example: "591" becomes "501" and returns
            // "Unknown error".
            if (errorCode.Equals("1211") || errorCode.Equals("1221") || errorCode.Equals("1231") || errorCode.Equals("1241") || errorCode.Equals("1251") || errorCode.Equals("1261") || errorCode.Equals("1271") || errorCode.Equals("1281") || errorCode.Equals("1291"))
            {
                errorCode = "1211";
            }
            else if (errorCode.Equals("301") || errorCode.Equals("311") || errorCode.Equals("321") || errorCode.Equals("331") || errorCode.Equals("341") || errorCode.Equals("351") || errorCode.Equals("361") || errorCode.Equals("371") || errorCode.Equals("381") || errorCode.Equals("391"))
            {
                errorCode = "301";
            }
            else if (errorCode.Equals("501") || errorCode.Equals("511") || errorCode.Equals("521") || errorCode.Equals("531") || errorCode.Equals("541") || errorCode.Equals("551") || errorCode.Equals("561") || errorCode.Equals("571") || errorCode.Equals("581") || errorCode.Equals("591"))
            {
                errorCode = "501";
            }

            dictionary["111"] = "Device cannot read host firmware file.";
            dictionary["112"] = "Master file format error";
            dictionary["113"] = "Master file version error";
            dictionary["1101"] = "Device cannot read host firmware file.";
            dictionary["1102"] = "Master file format error";
            dictionary["1103"] = "Master file version error";
            dictionary["1201"] = "Firmware file corrupt";
            dictionary["1211"] = "Cannot write firmware file to device.";
            dictionary["301"] = "Cannot write firmware file to device.";
            dictionary["501"] = "Unknown error";
            // An unlisted code such as "9999" returns "Unknown error" rather than an empty string.
            // This non-empty result is what makes Upgrade treat every code other than "2000" as a
            // failure.
            if (!dictionary.ContainsKey(errorCode))
            {
                return "Unknown error";
            }
            return dictionary[errorCode];
        }

    }
}
