using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace OBROVIK.Utility.FeatureSupport.Models
{
    /// <summary>
    /// The product, feature set and brand the program runs as.
    /// </summary>
    public class FeatureState
    {
        public string Product { get; set; }

        public FeatureSet FeatureSet { get; set; }

        public Brand Brand { get; set; }
    }
}
