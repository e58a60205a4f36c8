/*
 * Contract for checking, validating and activating licensed features and listing their activation
 * state; the implementation below verifies signed license details per feature.
 */
using VELRITIX.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Utility.LicensedFeatureSupport
{
    public interface ILicensedFeatureSupport
    {
        FeatureActivationInfo isFeatureActivated(Feature featureName);
        LicenseValidationResponse ValidateLicense(LicenseFeatureValidationRequest licenseFeatureValidationRequest);
        /// <summary>
        /// Expects the feature's display name, not its enum name.
        /// </summary>
        FeatureActivationInfo isFeatureActivated(string featureName);
        bool ActivateFeature(LicenseFeatureActivationRequest licenseFeatureActivationRequest, string user);
        GetAllLicensedFeaturesInfo GetFeatureActivationInformation();
    }
}
