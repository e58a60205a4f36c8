/*
 * Stateless helpers for the worker. They filter characters out of license keys, map controller
 * exceptions and raw progress percentages to worker enums, and decide whether a failure status may
 * be retried. AdjustLicenseKey relies on GetSpecialCharacters to keep only digits.
 * GetOperationStatusInfo covers errors that arrive as exceptions rather than as Reason values,
 * using some of the same status values as ReasonToStatusConverter.
 */
using System;
using System.Linq;
using System.Text;
using VELRITIX.AccessDevice.HyPASController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OperationExecutionStatus = OBROVIK.Worker.Base.Models.OperationExecutionStatus;

namespace VELRITIX.Worker.HyPASManagement.Helpers
{
    public static class Util
    {
        /// <summary>
        /// Keeps, in their original order, the characters for which predicate returns true. For
        /// example, "AB-12" with a digit test gives "12". Null, empty or whitespace-only input is
        /// returned unchanged, so "  " stays "  ".
        /// </summary>
        public static string GetSpecialCharacters(string input, Predicate<char> predicate)
        {
            var result = input;
            if (!string.IsNullOrWhiteSpace(input))
            {
                var specialCharacters = new StringBuilder(input.Length);
                foreach (var c in input)
                {
                    if (predicate(c))
                    {
                        specialCharacters.Append(c);
                    }
                }

                result = specialCharacters.ToString();
            }

            return result;
        }

        /// <summary>
        /// Removes every non-digit only when the key contains at least one. For example,
        /// "1234-5678" gives "12345678". All-digit, null and whitespace-only input is returned as
        /// is.
        /// </summary>
        public static string AdjustLicenseKey(string input)
        {
            string result = null;
            if (!string.IsNullOrWhiteSpace(input) && !input.All(char.IsDigit))
            {
                result = GetSpecialCharacters(input, c => char.IsDigit(c));
            }
            else
            {
                result = input;
            }

            return result;
        }

        /// <summary>
        /// Only a HyPASControllerException is inspected, and only its Message, compared
        /// case-insensitively with fixed codes. For example, "AB_TIMEOUT" gives Timeout. Any other
        /// exception type or message gives Fail.
        /// </summary>
        public static OperationStatusInfo GetOperationStatusInfo(this Exception e)
        {
            var result = OperationStatusInfo.Fail;
            if (e is HyPASControllerException)
            {
                if (string.Compare(e.Message, "ab_timeout", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result = OperationStatusInfo.Timeout;
                } 
                else if (string.Compare(e.Message, "ab_connectionproblem", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result = OperationStatusInfo.AbConnectionProblem;
                } 
                else if (string.Compare(e.Message, "hypas_result_failed_to_send_data_with_https", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result = OperationStatusInfo.HypasResultFailedToSendDataWithHTTPS;
                } 
                else if (string.Compare(e.Message, "auth_fail", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result = OperationStatusInfo.AuthorizeFail;
                }
                else if (string.Compare(e.Message, "communication_error", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result = OperationStatusInfo.CommunicationError;
                }
            }

            return result;
        }

        /// <summary>
        /// Rounds down to the lower step of 20. For example, 0 to 19 gives Zero, 45 gives _40, 99
        /// gives _80, and exactly 100 gives _100. Values above 100 match no branch and stay Zero.
        /// </summary>
        public static OBROVIK.Worker.Base.Models.OperationProgressState Convert(uint progress)
        {
            var result = OBROVIK.Worker.Base.Models.OperationProgressState.Zero;
            if (progress < 20)
            {
                result = OBROVIK.Worker.Base.Models.OperationProgressState.Zero;
            }
            else if (progress < 40)
            {
                result = OBROVIK.Worker.Base.Models.OperationProgressState._20;
            }
            else if (progress < 60)
            {
                result = OBROVIK.Worker.Base.Models.OperationProgressState._40;
            }
            else if (progress < 80)
            {
                result = OBROVIK.Worker.Base.Models.OperationProgressState._60;
            }
            else if (progress < 100)
            {
                result = OBROVIK.Worker.Base.Models.OperationProgressState._80;
            }
            else if (progress == 100)
            {
                result = OBROVIK.Worker.Base.Models.OperationProgressState._100;
            }

            return result;
        }

        /// <summary>
        /// Returns true if status are not fatal errors.
        /// </summary>
        public static bool CanRetry(OperationStatusInfo status)
        {
            // The listed statuses return false. Every other value returns true, including Fail,
            // Timeout and AbConnectionProblem.
            var result = true;
            switch (status)
            {
                case OperationStatusInfo.ActivateFailed:
                case OperationStatusInfo.DownloadFailed:
                case OperationStatusInfo.UnistallFailed:
                case OperationStatusInfo.InstallFailed:
                case OperationStatusInfo.HypasResultUnknown:
                case OperationStatusInfo.InvalidHypasLicense:
                case OperationStatusInfo.ApplicationInfoPackageVerificationFailed:
                case OperationStatusInfo.ApplicationInfoPackageNotValid:
                {
                    result = false;
                    break;
                }
                default:
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
    }
}
