namespace OBROVIK.Analytics.DataSender.Senders.Abstract
{
    /// <summary>
    /// Creates the data sender of a destination.
    /// </summary>
    public interface IDataSenderFactory
    {
        /// <summary>
        /// Creates the data sender that the given affinity mask selects.
        /// </summary>
        IDataSender CreateDataSender(SenderAffinityMask senderAfinityMask);
    }
}
