/*
 * Holds one lazily created instance of each converter in static fields, so code such as
 * HyPASConverter shares the same converters instead of building new lookups. Each object is
 * created on the first read of its Value.
 */
using System;
using OBROVIK.Utility.Common.License.Converters;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters
{
    public static class HyPasConverterUtil
    {
        /// <summary>
        /// A Lazy&lt;T&gt; built from a factory alone uses its thread-safe default mode, so
        /// concurrent first reads still produce a single instance.
        /// </summary>
        public static Lazy<IssueLicenseKeyIssueFlagConverter> LicenseKeyIssueFlagConverter =
            new(() => new IssueLicenseKeyIssueFlagConverter());

        public static Lazy<LicenseInformationIssueFlagConverter> LicenseInformationIssueFlagConverter =
            new(() => new LicenseInformationIssueFlagConverter());

        public static Lazy<ReasonCodeToStringConverter> ReasonCodeToStringConverter =
            new(() => new ReasonCodeToStringConverter());

        public static Lazy<HyPASStateTypeConverter> HyPASStateTypeConverter =
            new(() => new HyPASStateTypeConverter());

        public static Lazy<HyPASProgramTypeConverter> HyPASProgramTypeConverter =
            new(() => new HyPASProgramTypeConverter());

        public static Lazy<HyPASLicenseTypeConverter> HyPASLicenseTypeConverter =
            new(() => new HyPASLicenseTypeConverter());

        public static Lazy<HyPASCategoryConverter> HyPASCategoryConverter =
            new(() => new HyPASCategoryConverter());
    }
}
