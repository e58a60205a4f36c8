/*
 * Schedules message-board refresh tasks through a task-manager client and reads and writes board
 * settings, message history and items through a data-access layer. Both dependencies are held as
 * Lazy wrappers and read through properties, so each is obtained on first access rather than when
 * the service is built. Saving history merges incoming messages with stored history into a list of
 * at most ten entries. Reading history converts stored UTC send times to local time. Modification
 * parameters are copied into a board-params object, and deleted ids are expanded into full item
 * snapshots loaded from storage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DeviceSettings.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettings.Services
{
    public class MessageBoardService : IMessageBoardService
    {
        #region Variables

        private readonly System.Lazy<ITaskManagerClient>
            _taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();

        private readonly System.Lazy<IMessageBoardDataAccess>
            _messageBoardDataAccess = IoC.Instance().GetLazy<IMessageBoardDataAccess>();
        #endregion

        #region Properties

        private ITaskManagerClient _TaskManagerClient => _taskManagerClient.Value;

        private IMessageBoardDataAccess _MessageBoardDataAccess => _messageBoardDataAccess.Value;
        #endregion

        /// <summary>
        /// Builds a run-once task with no retries that targets the single device and carries one
        /// RefreshMessageBoard operation, then returns the integer that ScheduleTask yields.
        /// </summary>
        public async Task<int> CreateRefreshMessageBoardTask(string deviceId, string createdByUserLogin)
        {
            var operationTargets = new List<OperationTarget>
            {
                new OperationTarget
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                }
            };

            var request = new ScheduleTaskRequest
            {
                TaskName = OperationType.RefreshMessageBoard.ToString(),
                Schedule = TaskTrigger.Once,
                TaskType = TaskType.RefreshMessageBoard,
                CreatedBy = createdByUserLogin,
                Targets = operationTargets,
                RetryInterval = 0,
                Retries = 0,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.RefreshMessageBoard
                    }
                }
            };

            return await _TaskManagerClient.ScheduleTask(request);
        }

        public MessageBoardSettings GetMessageBoardSettings(string deviceId)
        {
            return _MessageBoardDataAccess.SelectMessageBoardSettings(deviceId);
        }

        /// <summary>
        /// Upper bound on both the incoming messages taken and the size of the saved history list.
        /// </summary>
        private static readonly int _count = 10;
        public void UpdateHistoryMessages(IEnumerable<SaveMessageBoardHistoryItem> items)
        {
            if (items == null || !items.Any())
            {
                return;
            }

            // Only the first ten incoming items are used, and each is stamped with the current UTC
            // time.
            var itemsToSave = items.Take(_count).Select(
                i => new MessageBoardHistoryItem
                {
                    Id = i.Id,
                    Title = i.Title,
                    Body = i.Body,
                    SendTime = System.DateTime.UtcNow
                }).ToList();

            List<MessageBoardHistoryItem> finalItems;
            // With ten incoming items the stored history is dropped entirely and those ten replace
            // it. With fewer, stored history is merged in below them.
            if (itemsToSave.Count() < _count)
            {
                finalItems = new List<MessageBoardHistoryItem>();
                var history = _MessageBoardDataAccess.GetMessageHistory().ToList();
                foreach (var item in itemsToSave)
                {
                    // An id of zero or less is never matched against history, so such items are
                    // always added as new entries.
                    if (item.Id <= 0)
                    {
                        finalItems.Add(item);
                        continue;
                    }

                    var historyItem = history.FirstOrDefault(e => e.Id == item.Id);
                    if (historyItem == null)
                    {
                        finalItems.Add(item);
                    }
                    else
                    {
                        // The matched entry is removed so it cannot be added a second time by the
                        // fill-up step below. Its stored title and body are kept, and only its
                        // send time is refreshed.
                        history.Remove(historyItem);
                        historyItem.SendTime = System.DateTime.UtcNow;
                        finalItems.Add(historyItem);
                    }
                }

                // Fills the remaining slots with the unmatched history in stored order. Example: 3
                // incoming items, one of which matches, against 12 stored entries leaves 11
                // unmatched, so 7 are taken to give 10.
                finalItems.AddRange(history.Take(_count - finalItems.Count));
            }
            else
            {
                finalItems = itemsToSave;
            }

            _MessageBoardDataAccess.UpdateMessageHistory(finalItems);
        }

        public IEnumerable<MessageBoardHistoryItem> GetHistoryMessages()
        {
            var items = _MessageBoardDataAccess.GetMessageHistory();
            foreach (var item in items)
            {
                // SpecifyKind makes the stored value count as UTC whatever kind it was loaded
                // with, so ToLocalTime shifts it to the local zone.
                item.SendTime = System.DateTime.SpecifyKind(item.SendTime, System.DateTimeKind.Utc).ToLocalTime();
            }
            return items;
        }

        public MessageBoardParams GetMessageBoardParams(ModifyMessageBoardParams modifyParams)
        {
            var boardParams = new MessageBoardParams
            {
                FullMessagesOverriding = modifyParams.FullMessagesOverriding,
                MessageBoardEnabled = modifyParams.MessageBoardEnabled,
                ModifiedMessageBoardItems = modifyParams.ModifiedMessageBoardItems,
                NewPriorityPosition = modifyParams.NewPriorityPosition,
            };
            // With a null or empty id list, DeletedMessages is left unset and storage is not
            // queried.
            if (modifyParams.DeletedMessageBoardIds != null && modifyParams.DeletedMessageBoardIds.Any())
            {
                var items = _MessageBoardDataAccess.GetItems(modifyParams.DeletedMessageBoardIds);

                boardParams.DeletedMessages = ConvertMessageBoardItemsIntoModifiedItems(items);
            }

            return boardParams;
        }

        /// <summary>
        /// Copies each stored item's display fields into a MessageBoardModifiedItem. Duplicates
        /// collapse only as far as that type's equality allows.
        /// </summary>
        private HashSet<MessageBoardModifiedItem> ConvertMessageBoardItemsIntoModifiedItems(
        IEnumerable<MessageBoardItem> items)
        {
            var modifiedItems = new HashSet<MessageBoardModifiedItem>();
            foreach (var item in items)
            {
                var mbItem = new MessageBoardModifiedItem
                {
                    Body = item.Body,
                    DeviceToShow = item.DeviceToShow,
                    Id = item.Id,
                    MessageType = item.MessageType,
                    PlaceToShow = item.PlaceToShow,
                    Priority = item.Priority,
                    PriorityShow = item.PriorityShow,
                    Title = item.Title
                };

                modifiedItems.Add(mbItem);
            }

            return modifiedItems;
        }
    }
}
