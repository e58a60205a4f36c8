using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Re boot configuration info.
    /// </summary>
    [DataContract(Name = "reBootConfigurationInfo")]
    public class ReBootConfigurationInfo
    {
    }
}
