/*
 * Picks a rule checker for a tracked property by grouping properties by the kind of value they
 * carry: device status, alerts, firmware strings, toner data, counters, and device details such as
 * model and serial numbers. A new checker object is created on each call, so no checker state is
 * shared between properties or calls. Properties without a case throw rather than receive a
 * fallback checker.
 */
using System;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class TrackedPropertyRuleCheckerFactory : ITrackedPropertyRuleCheckerFactory
    {
        public IRuleChecker GetRuleChecker(TrackedProperty property)
        {
            switch (property)
            {
                case TrackedProperty.Status:
                    return new StatusRuleChecker();
                // Alert, the key produced by both alert extractors for most feature sets, resolves
                // to AlertRuleChecker.
                case TrackedProperty.Alert:
                    return new AlertRuleChecker();
                case TrackedProperty.FirmwareSystemFirmware:
                case TrackedProperty.FirmwareScannerFirmware:
                case TrackedProperty.FirmwareFaxFirmwarePort1:
                case TrackedProperty.FirmwareFaxFirmwarePort2:
                case TrackedProperty.FirmwarePanelFirmware:
                case TrackedProperty.FirmwareNicFirmware:
                case TrackedProperty.FirmwareHyPasFirmware:
                case TrackedProperty.FirmwareBrowserFirmware:
                case TrackedProperty.FirmwareEngineFirmware:
                case TrackedProperty.FirmwareEnhancementPackageFirmware:
                    return new StringRuleChecker();
                // The toner levels, the toner percentages and the waste-toner information are
                // grouped under one checker. Moving one of them to another group changes how its
                // changes are judged.
                case TrackedProperty.BlackCartridge:
                case TrackedProperty.CyanCartridge:
                case TrackedProperty.MagentaCartridge:
                case TrackedProperty.YellowCartridge:
                case TrackedProperty.TonerCyanPercentage:
                case TrackedProperty.TonerBlackPercentage:
                case TrackedProperty.TonerMagentaPercentage:
                case TrackedProperty.TonerYellowPercentage:
                case TrackedProperty.TonerWastedInformation:
                case TrackedProperty.TonerPercentageBlack:
                case TrackedProperty.TonerPercentageColor:
                case TrackedProperty.TonerWastedInformationBlack:
                    return new TonerRuleChecker();
                // DeviceCounter on its own gets ValueChangedRuleChecker, unlike the seven
                // per-total counters below, which share IncreasingNumberRuleChecker.
                case TrackedProperty.DeviceCounter:
                    return new ValueChangedRuleChecker();
                case TrackedProperty.TotalTotalCounter:
                case TrackedProperty.TotalBlackWhiteCounter:
                case TrackedProperty.TotalCopierPagesCounter:
                case TrackedProperty.TotalFullColorCounter:
                case TrackedProperty.TotalSingleColorCounter:
                case TrackedProperty.TotalPrintedPagesCounter:
                case TrackedProperty.TotalScannedPagesCounter:
                    return new IncreasingNumberRuleChecker();
                // Browser information, model and serial numbers, ROM versions, address and fax
                // details all share ContinueNonIncreasingNumberRuleChecker, so a change to that
                // checker alters how each of these nine properties is judged.
                case TrackedProperty.BrowserInformation:
                case TrackedProperty.ModelNumber:
                case TrackedProperty.EngineRomVersion:
                case TrackedProperty.SerialNumber:
                case TrackedProperty.SystemRomVersion:
                case TrackedProperty.Address:
                case TrackedProperty.SendingAbility:
                case TrackedProperty.FaxLineNumber:
                case TrackedProperty.NicSerialNumber:
                    return new ContinueNonIncreasingNumberRuleChecker();
                // Any property with no case above, CombinedAlert among them, lands here and raises
                // a plain Exception naming the property. A new TrackedProperty value therefore
                // needs a case here before it can be checked.
                default:
                    throw new Exception($"No suitable rule checker found for device property = {property}");
            }
        }
    }
}
