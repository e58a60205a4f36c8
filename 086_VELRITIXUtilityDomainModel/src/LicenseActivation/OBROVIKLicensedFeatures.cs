/*
 * Holds two strings, a feature and its name; unlike the other license types it has no
 * data-contract attributes.
 */
namespace VELRITIX.Utility.DomainModel.LicenseActivation
{
    /// <summary>
    ///  Class OBROVIKLicensedFeatures
    /// </summary>
    public class OBROVIKLicensedFeatures
    {
        private string _feature;
        private string _featureName;
        public string Feature { get => _feature; set => _feature = value; }

        public string FeatureName { get => _featureName; set => _featureName = value; }

    }
}
