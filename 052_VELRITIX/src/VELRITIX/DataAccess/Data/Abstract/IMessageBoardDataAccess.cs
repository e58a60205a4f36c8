using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents a set of methods to work with message board's tables
    /// </summary>
    public interface IMessageBoardDataAccess
    {
        /// <summary>
        /// Inserts or updates messages and display settings for a given device id
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="settings">Message board settings container</param>
        bool InsertOrUpdateMessageBoardSettings(string deviceId, MessageBoardSettings settings);

        /// <summary>
        /// Selects the message boards for the device
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <returns>Message board settings</returns>
        MessageBoardSettings SelectMessageBoardSettings(string deviceId);

        /// <summary>
        /// Updates and saves message board history items
        /// </summary>
        /// <param name="items">Collection of message board history items</param>
        /// <returns>True if successfully updated</returns>
        bool UpdateMessageHistory(IEnumerable<MessageBoardHistoryItem> items);

        /// <summary>
        /// Gets message board history
        /// </summary>
        /// <returns>Collection of messages</returns>
        IEnumerable<MessageBoardHistoryItem> GetMessageHistory();

        /// <summary>
        /// Gets item views
        /// </summary>
        /// <param name="ids">Collection of items</param>
        /// <returns>Collection of items</returns>
        IEnumerable<MessageBoardItem> GetItems(IEnumerable<int> ids);
    }
}
