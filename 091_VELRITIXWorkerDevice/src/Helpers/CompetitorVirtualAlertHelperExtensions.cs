/*
 * Turns a device's toner levels into virtual toner alerts, but only for devices whose status
 * carries the MPS or competitor flag. The status-checking overload reads the device status and, if
 * either flag is set, hands off to the toner-only overload. That overload lazily yields at most
 * one alert per colour. The two public entry points turn that sequence into an array and pass it
 * to VirtualAlertHelperExtensions, either to build new DeviceAlert objects or to merge them with
 * the alerts the device already has.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Utility.DomainModel.Alerts;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using System.Linq;
using VELRITIX.Utility.DomainModel.Device;
using Enums = OBROVIK.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Worker.Device.Helpers
{
    public static class CompetitorVirtualAlertHelperExtensions
    {
        public static MergeAlertResult GetMergedCompetitorVirtualAlerts(this IDeviceController deviceController, TonersGateway toners, IEnumerable<DeviceAlert> deviceAlerts)
        {
            // ToArray enumerates the lazy toner sequence once and yields an ICollection, which the
            // merge needs for its repeated Contains lookups.
            return GetCompetitorVirtualDecodedAlerts(deviceController, toners).ToArray().GetMergedVirtualAlerts(deviceAlerts);
        }
        public static IEnumerable<DeviceAlert> GetCompetitorVirtualAlerts(this IDeviceController deviceController, TonersGateway toners)
        {
            return GetCompetitorVirtualDecodedAlerts(deviceController, toners).ToArray().GetVirtualAlerts();
        }

        public static IEnumerable<DecodedAlert> GetCompetitorVirtualDecodedAlerts(this IDeviceController deviceController, TonersGateway toners)
        {
            var status = deviceController.GetMpsDeviceStatus();
            // A null status, or a status with neither the Mps nor the Competitor flag, gives no
            // alerts; either flag on its own is enough to carry on.
            if (!status.HasValue
                || (status.Value & (Enums.MpsDeviceStatus.Mps | Enums.MpsDeviceStatus.Competitor)) == Enums.MpsDeviceStatus.None)
            {
                return Enumerable.Empty<DecodedAlert>();
            }

            return GetCompetitorVirtualDecodedAlerts(toners);
        }

        public static IEnumerable<DecodedAlert> GetCompetitorVirtualDecodedAlerts(this TonersGateway toners)
        {
            // Each level is checked on its own: 1 to 5 yields the Empty alert, exactly 0 yields
            // the 80Controlled alert, and above 5 or below 0 yields nothing. For example, Black =
            // 3 on a mono device gives only BlackTonerEmpty.
            if (toners.Black > 0 && toners.Black <= 5)
            {
                yield return DecodedAlert.BlackTonerEmpty;
            }
            else if (toners.Black == 0)
            {
                yield return DecodedAlert.BlackToner80Controlled;
            }
            
            // Any value other than true skips the cyan, magenta and yellow checks, so a mono
            // device yields at most the black alert.
            if (toners.IsColor == true)
            {
                if (toners.Cyan > 0 && toners.Cyan <= 5)
                {
                    yield return DecodedAlert.CyanTonerEmpty;
                }
                else if (toners.Cyan == 0)
                {
                    yield return DecodedAlert.CyanToner80Controlled;
                }

                if (toners.Magenta > 0 && toners.Magenta <= 5)
                {
                    yield return DecodedAlert.MagentaTonerEmpty;
                }
                else if (toners.Magenta == 0)
                {
                    yield return DecodedAlert.MagentaToner80Controlled;
                }

                if (toners.Yellow > 0 && toners.Yellow <= 5)
                {
                    yield return DecodedAlert.YellowTonerEmpty;
                }
                else if (toners.Yellow == 0)
                {
                    yield return DecodedAlert.YellowToner80Controlled;
                }
            }
        }
    }
}
