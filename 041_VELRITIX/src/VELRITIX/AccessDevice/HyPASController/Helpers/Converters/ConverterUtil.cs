/*
 * Shares one lazily built instance of each converter, reached through Value.
 */
namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters;

internal sealed class ConverterUtil
{
    /// <summary>
    /// Each Lazy uses the default thread-safe mode, so the converter is built once on first Value
    /// access even under concurrent calls.
    /// </summary>
    internal static Lazy<SoapCategoryConverter> SoapCategoryConverter = new(() => new());
    internal static Lazy<SoapProgramTypeConverter> SoapProgramTypeConverter = new(() => new());
    internal static Lazy<SoapDateTimeEntryConverter> SoapDateTimeEntryConverter = new(() => new());
    internal static Lazy<ApplicationStateTypeConverter> ApplicationStateTypeConverter = new(() => new());
    internal static Lazy<ActivationKeyRequiredTypeConverter> ActivationKeyRequiredTypeConverter = new(() => new());
    internal static Lazy<TrialLicenseCanBeEnabledConverter> TrialLicenseCanBeEnabledConverter = new(() => new());
    internal static Lazy<HyPasApplicationConverter> HyPasApplicationConverter = new(() => new());
}
