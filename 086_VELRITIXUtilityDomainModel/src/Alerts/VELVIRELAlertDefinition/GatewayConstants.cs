/*
 * Names the decoded alerts a gateway handles: four for an unknown black, cyan, magenta or yellow
 * toner cartridge and one for toner reaching a critical level, each a static readonly alias of a
 * DecodedAlert value.
 */
#region Using Directives

using System.Collections.ObjectModel;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public static class GatewayConstants
{
    public static readonly DecodedAlert UnknownBlackTonerCartridgeInstalledAlert =
        DecodedAlert.UnknownBlackTonerCartridgeInstalled;
    public static readonly DecodedAlert UnknownCyanTonerCartridgeInstalledAlert =
        DecodedAlert.UnknownCyanTonerCartridgeInstalled;
    public static readonly DecodedAlert UnknownMagentaTonerCartridgeInstalledAlert =
        DecodedAlert.UnknownMagentaTonerCartridgeInstalled;
    public static readonly DecodedAlert UnknownYellowTonerCartridgeInstalledAlert =
        DecodedAlert.UnknownYellowTonerCartridgeInstalled;

    public static readonly DecodedAlert TonerLevelReachedCriticalValueAlert =
        DecodedAlert.TonerLevelReachedCriticalValue;

    /// <summary>
    /// Builds a new array on every call and wraps it, so callers get a read-only list of the five
    /// alerts in declaration order and cannot change the shared set.
    /// </summary>
    public static ReadOnlyCollection<DecodedAlert> GetAlerts()
    {
        return new ReadOnlyCollection<DecodedAlert>(new[]
        {
            UnknownBlackTonerCartridgeInstalledAlert,
            UnknownCyanTonerCartridgeInstalledAlert,
            UnknownMagentaTonerCartridgeInstalledAlert,
            UnknownYellowTonerCartridgeInstalledAlert,
            TonerLevelReachedCriticalValueAlert,
        });
    }
}
