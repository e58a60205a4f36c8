using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.LicenseActivation;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Stored activations of the licensed features. Validating a licence is not part of it.
    /// </summary>
    public interface ILicenseFeatureDataAccess
    {
        /// <summary>
        /// The stored activation of the feature, or null.
        /// </summary>
        LicenseFeatureActivation GetSpecificLicensedFeatureInfo(string featureName);

        List<LicenseFeatureActivation> GetAllLicensedFeaturesInfo();

        /// <summary>
        /// Stores an activation that was already validated; returns the number of rows written.
        /// </summary>
        int ActivateFeatures(LicenseFeatureActivation licenseFeatureActivation);

        /// <summary>
        /// Removes the activation of the feature; returns the number of rows removed.
        /// </summary>
        int DeactivateLicensedFeature(string featureName);
    }
}
