/*
 * Declares message board operations: scheduling a task that refreshes a device's board and returns
 * its id, saving and reading board history, reading a device's board settings, and turning
 * modification requests into board parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;

namespace VELRITIX.Service.DeviceSettings.Services.Abstract
{
    public interface IMessageBoardService
    {
        Task<int> CreateRefreshMessageBoardTask(string deviceId, string createdByUserLogin);

        void UpdateHistoryMessages(IEnumerable<SaveMessageBoardHistoryItem> items);

        MessageBoardSettings GetMessageBoardSettings(string deviceId);

        IEnumerable<MessageBoardHistoryItem> GetHistoryMessages();

        MessageBoardParams GetMessageBoardParams(ModifyMessageBoardParams modifyParams);
    }
}
