/*
 * Data contracts for reporting licensed features: one pairs a feature name with its activation
 * flag, and the other wraps a list of those entries together with a count of features open for
 * activation.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseActivation
{
    /// <summary>
    ///  Class FeatureActivationInfo
    /// </summary>
    [DataContract(Name = "featureActivationInfo")]
    public class FeatureActivationInfo
    {
        /// <summary>
        /// Null until set.
        /// </summary>
        private string _featureName;
        /// <summary>
        /// Defaults to false, so an entry whose flag was never set reads as not activated.
        /// </summary>
        private bool _isActivated;

        /// <summary>
        /// GET / SET Feature Name
        /// </summary>
        [DataMember(Name = "featureName")]
        public string FeatureName { get => _featureName; set => _featureName = value; }

        /// <summary>
        /// GET / SET isAtivated
        /// </summary>
        [DataMember(Name = "isActivated")]
        public bool isActivated { get => _isActivated; set => _isActivated = value; }
    }

    /// <summary>
    /// The count and the list are separate members, so nothing here keeps the count equal to the
    /// list's length.
    /// </summary>
    [DataContract(Name = "getAllLicensedFeaturesInfo")]
    public class GetAllLicensedFeaturesInfo
    {
        /// <summary>
        /// Defaults to zero when unset.
        /// </summary>
        private int _NumberLicensedFeaturesForActivation;
        /// <summary>
        /// Null until assigned, so a list must be created before entries are added.
        /// </summary>
        private System.Collections.Generic.List<FeatureActivationInfo> _featureActivationInfo;

        /// <summary>
        /// GET/SET Number Licensed Features For Activation
        /// </summary>
        [DataMember(Name = "numberLicensedFeaturesForActivation")]
        public int numberLicensedFeaturesForActivation { get => _NumberLicensedFeaturesForActivation; set => _NumberLicensedFeaturesForActivation = value; }

        /// <summary>
        /// GET/SET Feature Activation Info
        /// </summary>
        [DataMember(Name = "featureActivationInfo")]
        public System.Collections.Generic.List<FeatureActivationInfo> featureActivationInfo { get => _featureActivationInfo; set => _featureActivationInfo = value; }
    }
}
