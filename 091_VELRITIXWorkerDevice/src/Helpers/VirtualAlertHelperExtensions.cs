/*
 * Builds synthetic toner alerts from decoded alert codes and reconciles them with the alerts a
 * device already holds. GetMergedVirtualAlerts marks existing gateway-tracked alerts as completed
 * when their code is no longer present. It also collects the codes that have no tracked alert yet.
 * GetVirtualAlerts turns those codes into DeviceAlert objects whose AlertCode comes from
 * GetAlertCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELVIRELAlertDefinition = VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

namespace VELRITIX.Worker.Device.Helpers
{
    public static class VirtualAlertHelperExtensions
    {
        public static MergeAlertResult GetMergedVirtualAlerts(this ICollection<DecodedAlert> virtualAlerts, IEnumerable<DeviceAlert> deviceAlerts)
        {
            // Only device alerts whose DecodedCode is in the gateway constant set are used. Other
            // alerts are never completed and do not stop a new virtual alert with the same code.
            var trackedAlerts = deviceAlerts.Where(a => VELVIRELAlertDefinition.GatewayConstants.GetAlerts().Contains(a.DecodedCode)).ToList();
            // Example: virtual codes {BlackTonerEmpty} against tracked {BlackTonerEmpty,
            // CyanTonerEmpty} give CyanTonerEmpty to complete and no new alerts, because black is
            // already tracked.
            return new MergeAlertResult
            {
                FromCurrentToCompletedAlerts = trackedAlerts
                    .Where(oa => !virtualAlerts.Contains(oa.DecodedCode))
                    .Select(a =>
                    {
                        // This sets IsCompleted on the caller's own alert objects, not on copies,
                        // and the following ToList runs it right away.
                        a.IsCompleted = true;
                        return a;
                    }).ToList(),
                NewCurrentAlerts = virtualAlerts
                    .Where(code => !trackedAlerts.Any(alert => alert.DecodedCode == code)) // alert is not on the list
                    .GetVirtualAlerts().ToList()
            };
        }

        public static IEnumerable<DeviceAlert> GetVirtualAlerts(this IEnumerable<DecodedAlert> virtualAlerts)
        {
            // The projection is lazy, so ReceiveTime is read when the sequence is enumerated, and
            // each enumeration creates new objects with a new time.
            return virtualAlerts.Select(alertCode => new DeviceAlert
            {
                Description = "virtual alert",
                ReceiveTime = DateTime.UtcNow,
                DecodedCode = alertCode,
                SeverityLevel = AlertSeverityLevel.WarningToIAI,
                TrainingLevel = AlertTrainingLevel.NotTrainable,
                Group = AlertGroup.TonerStatus,
                GroupIndex = -1,
                Location = -1,
                Code = GetAlertCode(alertCode),
                CodeDecoded = alertCode
            });
        }

        private static AlertCode GetAlertCode(DecodedAlert alertCode)
        {
            // Any code outside the eight toner values listed falls through to StatusCurrentAlert.
            switch (alertCode)
            {
                case DecodedAlert.CyanToner80Controlled:
                case DecodedAlert.MagentaToner80Controlled:
                case DecodedAlert.YellowToner80Controlled:
                case DecodedAlert.BlackToner80Controlled:
                    return AlertCode.SCAN1101;
                case DecodedAlert.CyanTonerEmpty:
                case DecodedAlert.MagentaTonerEmpty:
                case DecodedAlert.YellowTonerEmpty:
                case DecodedAlert.BlackTonerEmpty:
                    return AlertCode.FAX1104;
                default:
                    return AlertCode.StatusCurrentAlert;
            }
        }
    }
}
