/*
 * Holds one lazily created, shared instance of each converter that the application mapping needs,
 * so callers reach them through ConverterCache.Field.Value instead of allocating new ones. Every
 * Lazy is built with isThreadSafe set to true, so its factory runs once even if several threads
 * ask for Value at the same time. HyPasApplicationConverter reads the category, program type,
 * date, state, activation key and trial license entries from here. The using aliases only rename
 * the converter types in this file.
 */
using System;
using VELRITIX.AccessDevice.HyPASController.Helpers.Converters;
using ApplicationCategoryConverter = VELRITIX.AccessDevice.HyPASController.Helpers.Converters.SoapCategoryConverter;
using ApplicationTypeConverter = VELRITIX.AccessDevice.HyPASController.Helpers.Converters.SoapProgramTypeConverter;
using ApplicationStateConverter = VELRITIX.AccessDevice.HyPASController.Helpers.Converters.ApplicationStateTypeConverter;
using ActivationKeyRequiredConverter = VELRITIX.AccessDevice.HyPASController.Helpers.Converters.ActivationKeyRequiredTypeConverter;
using TrialLicenseEnabledConverter = VELRITIX.AccessDevice.HyPASController.Helpers.Converters.TrialLicenseCanBeEnabledConverter;

namespace Common
{
    internal sealed class ConverterCache
    {
        /// <summary>
        /// The true argument selects thread-safe initialisation, so each field yields a single
        /// instance for the life of the process.
        /// </summary>
        internal static Lazy<ApplicationCategoryConverter> CategoryConverter =
            new Lazy<ApplicationCategoryConverter>(() => new ApplicationCategoryConverter(), true);

        internal static Lazy<ApplicationTypeConverter> ProgramTypeConverter =
            new Lazy<ApplicationTypeConverter>(() => new ApplicationTypeConverter(), true);

        /// <summary>
        /// No alias applies to this name, so it resolves to Common.DateTimeConverter, the type in
        /// the enclosing namespace.
        /// </summary>
        internal static Lazy<DateTimeConverter> DateTimeConverter =
            new Lazy<DateTimeConverter>(() => new DateTimeConverter(), true);

        internal static Lazy<ApplicationStateConverter> StateTypeConverter =
            new Lazy<ApplicationStateConverter>(() => new ApplicationStateConverter(), true);

        internal static Lazy<ActivationKeyRequiredConverter> ActivationKeyConverter =
            new Lazy<ActivationKeyRequiredConverter>(() => new ActivationKeyRequiredConverter(), true);

        internal static Lazy<TrialLicenseEnabledConverter> TrialLicenseConverter =
            new Lazy<TrialLicenseEnabledConverter>(() => new TrialLicenseEnabledConverter(), true);

        /// <summary>
        /// This converter itself reads the other fields of this class when it maps an entry.
        /// </summary>
        internal static Lazy<HyPasApplicationConverter> ApplicationConverter =
            new Lazy<HyPasApplicationConverter>(() => new HyPasApplicationConverter(), true);
    }
}
