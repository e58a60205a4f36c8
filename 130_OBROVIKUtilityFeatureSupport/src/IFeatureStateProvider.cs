using OBROVIK.Utility.FeatureSupport.Models;

namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// Tells the running program which product, feature set and brand it runs as, which features
    /// need a licence, and which functions the configuration allows.
    /// </summary>
    public interface IFeatureStateProvider
    {
        FeatureState GetFeatureState();

        /// <summary>
        /// The features that must be activated with a licence key before they can be used.
        /// </summary>
        IEnumerable<Feature> GetAllLicenseFeatures();

        CapabilityState GetCapabilityState(Capability capability);

        bool IsFunctionEnabled(Function function);
    }
}
