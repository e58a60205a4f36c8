using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.FeatureSupport.Models.Internal;

namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// Holds the feature state the program was started with and the capabilities read from its
    /// configuration.
    /// </summary>
    public class FeatureManager : IFeatureStateProvider
    {
        /// <summary>
        /// Features sold separately; they are usable only once a valid activation is stored.
        /// </summary>
        private static readonly Feature[] LicenseFeatures =
        {
            Feature.SCEP,
            Feature.R010DeviceDetailsView
        };

        private readonly FeatureState _featureState;
        private readonly Dictionary<Capability, CapabilityState> _capabilities = new Dictionary<Capability, CapabilityState>();

        /// <summary>
        /// A capability listed more than once keeps its last state.
        /// </summary>
        public FeatureManager(string product, FeatureSet featureSet, Brand branding, IEnumerable<SysCapability> capabilities)
        {
            _featureState = new FeatureState
            {
                Product = product,
                FeatureSet = featureSet,
                Brand = branding
            };

            foreach (var capability in capabilities ?? Enumerable.Empty<SysCapability>())
            {
                _capabilities[capability.Name] = capability.State;
            }
        }

        public FeatureState GetFeatureState()
        {
            return _featureState;
        }

        public IEnumerable<Feature> GetAllLicenseFeatures()
        {
            return LicenseFeatures;
        }

        /// <summary>
        /// A capability the configuration does not mention is disabled.
        /// </summary>
        public CapabilityState GetCapabilityState(Capability capability)
        {
            return _capabilities.TryGetValue(capability, out var state) ? state : CapabilityState.Disabled;
        }

        public bool IsFunctionEnabled(Function function)
        {
            if (!Enum.TryParse(function.ToString(), out Capability capability))
            {
                return false;
            }

            return GetCapabilityState(capability) == CapabilityState.Enabled;
        }
    }
}
