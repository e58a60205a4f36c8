/*
 * Turns one ApplicationValue read from the device into a HyPASApplication. Plain fields are copied
 * as they are, while the category list, license type, program type and state type go through the
 * shared lookup converters held by HyPasConverterUtil. The instance keeps no state beyond those
 * converter references, so one object can convert any number of values.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters
{
    public sealed class HyPASConverter
    {
        /// <summary>
        /// Reading each Lazy Value here creates the shared converter on the first HyPASConverter
        /// construction; every later construction reuses that same instance.
        /// </summary>
        private readonly HyPASCategoryConverter categoryConverter = HyPasConverterUtil.HyPASCategoryConverter.Value;
        private readonly HyPASProgramTypeConverter programTypeConverter = HyPasConverterUtil.HyPASProgramTypeConverter.Value;
        private readonly HyPASLicenseTypeConverter licenseTypeConverter = HyPasConverterUtil.HyPASLicenseTypeConverter.Value;
        private readonly HyPASStateTypeConverter stateTypeConverter = HyPasConverterUtil.HyPASStateTypeConverter.Value;

        /// <summary>
        /// Convert
        /// </summary>
        public HyPASApplication Convert(ApplicationValue value)
        {
            HyPASApplication hypasApplication = new HyPASApplication();

            // value is dereferenced without a check, so it must not be null.
            hypasApplication.Id = value.ApplicationID;
            hypasApplication.Category = new List<HyPASCategory>();
            hypasApplication.Name = value.ApplicationName;

            // This replaces the empty list assigned above, and because ConvertCategories never
            // returns null, Category is always a list.
            hypasApplication.Category = ConvertCategories(value.Category);

            hypasApplication.LicenseType = licenseTypeConverter.GetValue(value.ApplicationState);

            // License date is copied only for non-trial states. For Trial it keeps the model's
            // default.
            if (hypasApplication.LicenseType != HyPASLicenseType.Trial)
                hypasApplication.LicenseDate = value.LicenseDate;

            hypasApplication.Type = programTypeConverter.GetValue(value.Type);

            hypasApplication.Version = value.ApplicationVersion;
            hypasApplication.RemainingTrialCounts = value.RemainingTrialCounts;
            hypasApplication.TrialExpirationDate = value.TrialExpirationDate;
            hypasApplication.StateType = stateTypeConverter.GetValue(value.StateType);
            hypasApplication.Manufacturer = value.Manufacturer;
            hypasApplication.IsActivationKeyRequired = value.IsActivationKeyRequired;
            hypasApplication.TrialLicenseCanBeEnabled = value.TrialLicenseCanBeEnabled;

            return hypasApplication;
        }

        /// <summary>
        ///  Convert categories
        /// </summary>
        private List<HyPASCategory> ConvertCategories(IList<Category> value)
        {
            // A null or empty input yields an empty list. Otherwise each category is converted in
            // turn, keeping order and duplicates, so [Capture, Security] gives [Scan, Security].
            var result = new List<HyPASCategory>();

            if (value != null && value.Count > 0)
            {
                foreach (var category in value)
                {
                    var hypasCategory = categoryConverter.GetValue(category);
                    result.Add(hypasCategory);
                }
            }

            return result;
        }
    }
}
