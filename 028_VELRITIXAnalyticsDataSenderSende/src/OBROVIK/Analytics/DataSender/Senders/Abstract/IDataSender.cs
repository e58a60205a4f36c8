using OBROVIK.Analytics.DataModel;

namespace OBROVIK.Analytics.DataSender.Senders.Abstract
{
    /// <summary>
    /// Sends stored (serialized) analytics data models to one analytics destination.
    /// </summary>
    public interface IDataSender
    {
        /// <summary>
        /// The bit of this sender in the affinity mask of the stored data models.
        /// </summary>
        SenderAffinityMask AffinityMask { get; }

        /// <summary>
        /// Sends one stored data model of the given category; true when the destination accepted
        /// all of it, so the model can be marked as sent.
        /// </summary>
        Task<bool> SendAsync(DataModelType dataModelType, string serializedDataModel);
    }
}
