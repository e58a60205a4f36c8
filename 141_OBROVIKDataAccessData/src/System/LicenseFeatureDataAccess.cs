/*
 * Keeps licensed feature activations as one JSON list under a single configuration key. Every
 * change reads the whole list, changes it in memory and writes it back.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.LicenseActivation;

namespace OBROVIK.DataAccess.Data.System
{
    /// <summary>
    /// Stored activations of the licensed features, kept as one JSON list in the system
    /// configuration. It stores what 116's LicensedFeatureSupport validated and validates nothing.
    /// </summary>
    public class LicenseFeatureDataAccess : ILicenseFeatureDataAccess
    {
        public const string LicensedFeaturesKey = "licensedFeatures";

        /// <summary>
        /// Created with the parameterless constructor, not with settings passed in by the caller.
        /// </summary>
        private readonly SystemConfigurationDataAccess configuration = new SystemConfigurationDataAccess();

        public LicenseFeatureActivation GetSpecificLicensedFeatureInfo(string featureName)
        {
            // Matches the exact, case-sensitive name and returns null when no activation has that
            // name.
            return GetAllLicensedFeaturesInfo().FirstOrDefault(f => f.FeatureName == featureName);
        }

        public List<LicenseFeatureActivation> GetAllLicensedFeaturesInfo()
        {
            // A missing or empty stored value gives a new empty list, never null.
            return configuration.GetValue<List<LicenseFeatureActivation>>(LicensedFeaturesKey) ?? new List<LicenseFeatureActivation>();
        }

        public int ActivateFeatures(LicenseFeatureActivation licenseFeatureActivation)
        {
            var features = GetAllLicensedFeaturesInfo();
            // Any earlier activation with the same name is replaced, so the list keeps one entry
            // per name. The new entry goes at the end, and the method always returns 1.
            features.RemoveAll(f => f.FeatureName == licenseFeatureActivation.FeatureName);
            features.Add(licenseFeatureActivation);
            configuration.SetValue(LicensedFeaturesKey, features);
            return 1;
        }

        public int DeactivateLicensedFeature(string featureName)
        {
            var features = GetAllLicensedFeaturesInfo();
            var removed = features.RemoveAll(f => f.FeatureName == featureName);
            // The list is written back only when something was removed. The return value is the
            // number of entries removed, 0 for an unknown name.
            if (removed > 0)
            {
                configuration.SetValue(LicensedFeaturesKey, features);
            }

            return removed;
        }
    }
}
