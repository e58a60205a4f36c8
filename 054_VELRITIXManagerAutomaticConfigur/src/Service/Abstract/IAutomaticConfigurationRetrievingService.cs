/*
 * Starts asynchronous retrieval of the chosen features from one device, records the creator and
 * yields an integer.
 */
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;

namespace VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;

public interface IAutomaticConfigurationRetrievingService
{
    Task<int> CreateRetrievingFeaturesTask(string deviceId, string createdBy, IEnumerable<RetrieveMultisetFeature> retrievingFeatures);
}
