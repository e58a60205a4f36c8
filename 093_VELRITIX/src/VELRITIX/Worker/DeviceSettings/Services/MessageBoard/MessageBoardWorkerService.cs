/*
 * Reads and writes a device's message board through an IDeviceController, using one property for
 * the on/off switch and one for the array of entries. Reading turns each controller entry into a
 * MessageBoardItem, converting controller strings to enums and device time to UTC. Writing always
 * sends the whole entry array. In merge mode it combines edited entries with the current ones,
 * minus deletions, and makes priorities unique. In override mode it replaces the list and
 * renumbers priorities from 1. The three static converters are shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Converters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceSettings.Services.MessageBoard
{
    using MessageBoard = VELRITIX.AccessDevice.DeviceController.Types.MessageBoard;

    public class MessageBoardWorkerService : IMessageBoardWorkerService
    {
        private const int MessageBoardEnabledPropertyId = 30600;
        private const int MessageBoardEntryPropertyId = 30601;
        /// <summary>
        /// Only this controller error code sets a status (DeviceAccessDeny); any other read error
        /// leaves the status null.
        /// </summary>
        private const int AccessDeniedErrorCode = 8003;

        /// <summary>
        /// Both dependencies are resolved from the IoC container on first use of Value, not when
        /// the service is created.
        /// </summary>
        readonly Lazy<ILogger<IMessageBoardWorkerService>> _logger = IoC.Instance().GetLazy<ILogger<IMessageBoardWorkerService>>();
        readonly Lazy<ISetDeviceSettingsResultConverter> _setDeviceSettingsResultConverter = IoC.Instance().GetLazy<ISetDeviceSettingsResultConverter>();

        /// <summary>
        /// Built once per process and only read after construction.
        /// </summary>
        private static readonly PlaceToShowConverter _placeToShowConverter = new PlaceToShowConverter();
        private static readonly DeviceToShowConverter _deviceToShowConverter = new DeviceToShowConverter();
        private static readonly MessageTypeConverter _messageTypeConverter = new MessageTypeConverter();

        /// <summary>
        /// MessageBoardEnabled is always read. If the entry list cannot be fetched, the settings
        /// keep only that flag, MessageBoardItems stays unset, and status tells whether access was
        /// denied.
        /// </summary>
        public MessageBoardSettings GetMessageBoardSettings(IDeviceController controller, out OperationStatusInfo? status)
        {
            var settings = new MessageBoardSettings
            {
                MessageBoardEnabled = controller.GetBoolProperty(MessageBoardEnabledPropertyId, "On")
            };

            var messageBoardItems = GetCurrentMessageBoardItems(controller, out status);

            if (messageBoardItems == null)
            {
                return settings;
            }

            var items = new List<MessageBoardItem>();

            foreach (var messageBoard in messageBoardItems)
            {
                var messageBoardItem = new MessageBoardItem
                {
                    Id = messageBoard.Id,
                    Title = messageBoard.Title,
                    Body = messageBoard.Body,
                    Priority = messageBoard.Priority,
                    PriorityShow = messageBoard.PriorityShow,
                    LastUpdate = DeviceTimeConverterExtension.ToUTC(messageBoard.LastUpdate.DateTime, messageBoard.LastUpdate.TimeZone),
                    PlaceToShow = _placeToShowConverter.ConvertControllerValueToEnum(messageBoard.PlaceToShow),
                    DeviceToShow = _deviceToShowConverter.ConvertControllerValueToEnum(messageBoard.DeviceToShow),
                    MessageType = _messageTypeConverter.ConvertControllerValueToEnum(messageBoard.Type)
                };

                items.Add(messageBoardItem);
            }

            settings.MessageBoardItems = items;

            return settings;
        }

        /// <summary>
        /// Collects the property values to change in one dictionary and writes them all with a
        /// single SetProperties call.
        /// </summary>
        public OperationStatusInfo ModifyMessageBoardSettings(IDeviceController controller, MessageBoardParams settings)
        {
            var valuesToModify = new Dictionary<int, object>();

            if (settings.MessageBoardEnabled.HasValue)
            {
                // The controller takes the switch as the text On or Off, not as a bool.
                valuesToModify.Add(MessageBoardEnabledPropertyId, settings.MessageBoardEnabled.Value
                    ? "On"
                    : "Off");
            }

            // Edited and new entries come first; kept current entries are appended after them in
            // the merge branch.
            var messages = ConvertMessages(settings.ModifiedMessageBoardItems);

            // we should get list of current messages only if we not overriding old messages
            if (!settings.FullMessagesOverriding)
            {
                // fetch current items
                var currentItems = GetCurrentMessageBoardItems(controller, out _);

                // validate deleted id's
                var deletedMsgIds = settings.DeletedMessages?.Select(o => o.Id);

                // When the current list cannot be read, nothing is sent, because the sent array
                // replaces the device's whole list.
                if (currentItems != null)
                {
                    // A current entry whose id appears here is replaced by its edited version.
                    var messagesIds = messages.Select(m => m.Id);

                    // add items that not modified
                    foreach (var currentItem in currentItems)
                    {
                        // keep current item unless it was modified or deleted
                        if (!messagesIds.Contains(currentItem.Id))
                        {
                            // A null DeletedMessages means nothing is deleted.
                            if (deletedMsgIds == null || !deletedMsgIds.Contains(currentItem.Id))
                            {
                                messages.Add(currentItem);
                            }
                        }
                    }

                    // apply new priority position
                    if (settings.NewPriorityPosition != null && settings.NewPriorityPosition.Any())
                    {
                        foreach (var kvp in settings.NewPriorityPosition)
                        {
                            // New positions are written to the current items. They reach the sent
                            // list only for entries that were kept, so an edited entry with the
                            // same id keeps the priority it came with.
                            var entityWithPriority = currentItems.FirstOrDefault(m => kvp.Key == m.Id);
                            if (entityWithPriority != null)
                            {
                                entityWithPriority.Priority = kvp.Value;
                            }
                        }
                    }

                    // fix messages priority if not equals
                    if (messages != null && messages.Any())
                    {
                        // Each entry whose priority is shared gets a value above the running
                        // maximum. Example: priorities 1,2,2 with max 2: the first 2 finds two
                        // matches and becomes 3, then the second 2 is now unique and stays, giving
                        // 1,3,2.
                        var maxPriorityValue = messages.Max(m => m.Priority);

                        foreach (var message in messages)
                        {
                            if (messages.Where(m => m.Priority == message.Priority).Count() > 1)
                            {
                                message.Priority = ++maxPriorityValue;
                            }
                        }
                    }
                }
                else
                {
                    return OperationStatusInfo.UnexpectedError;
                }
            }
            else
            {
                // override full list

                foreach (var message in messages)
                {
                    // In override mode every entry is sent with id 0, so no incoming entry keeps
                    // its old id.
                    message.Id = 0;
                }

                // The loop shifts priorities so the sorted list runs 1,2,3… with no gaps. Example
                // 3,4,7: 3 becomes 1 (moveDown 2), 4 becomes 2, then 7-2=5≠3 so moveDown 4 and 7
                // becomes 3. Duplicates also split: 2,2 becomes 1,2. OrderBy sorts once before the
                // first pass, so changing Priority inside the loop does not reorder it.
                var subIndex = 0;
                var moveDown = 0;

                foreach (var message in messages.OrderBy(m => m.Priority))
                {
                    subIndex++;
                    if (message.Priority - moveDown != subIndex)
                    {
                        moveDown = message.Priority - subIndex;
                    }

                    message.Priority = message.Priority - moveDown;
                }
            }

            // send new full list of messages
            var messageBoardItems = messages.OrderBy(c => c.Priority).ToArray();

            valuesToModify.Add(MessageBoardEntryPropertyId, messageBoardItems);

            var setActionResult = controller.SetProperties(valuesToModify);

            // The converter gives a status per written property id; the first non-success status
            // is returned, or the enum's default value when none failed.
            return _setDeviceSettingsResultConverter.Value.Convert(valuesToModify.Keys.ToList(), setActionResult).Values.Where(o=>o != OperationStatusInfo.Success).FirstOrDefault();
        }

        /// <summary>
        /// Turns incoming edits into controller entries, converting enums to controller strings.
        /// ConvertEnumToControllerValue throws if a value has no mapping.
        /// </summary>
        private List<MessageBoard> ConvertMessages(IEnumerable<MessageBoardModifiedItem> modifiedMessagesSource)
        {
            var messages = new List<MessageBoard>();

            // Returns an empty list, not null, because the caller appends current entries to it
            // and reads it afterwards.
            if (modifiedMessagesSource == null || !modifiedMessagesSource.Any())
            {
                return messages;
            }

            // All converted entries share one LastUpdate taken from the server's local clock, not
            // UTC.
            var dateEntry = new DateTimeEntry();
            dateEntry.SetDateTimeEntry(DateTime.Now);

            foreach (var modifiedMessage in modifiedMessagesSource)
            {
                var message = new MessageBoard
                {
                    Id = modifiedMessage.Id,
                    Title = modifiedMessage.Title,
                    Body = modifiedMessage.Body,
                    Priority = modifiedMessage.Priority,
                    PriorityShow = modifiedMessage.PriorityShow,
                    Type = _messageTypeConverter.ConvertEnumToControllerValue(modifiedMessage.MessageType),
                    PlaceToShow = _placeToShowConverter.ConvertEnumToControllerValue(modifiedMessage.PlaceToShow),
                    DeviceToShow = _deviceToShowConverter.ConvertEnumToControllerValue(modifiedMessage.DeviceToShow),
                    LastUpdate = dateEntry

                };

                messages.Add(message); 
            }

            return messages;
        }

        /// <summary>
        /// Returns null on a controller error and also when the value is not a MessageBoard array.
        /// Status is set only for access denied.
        /// </summary>
        private MessageBoard[] GetCurrentMessageBoardItems(IDeviceController controller, out OperationStatusInfo? status)
        {
            status = null;

            var response = controller.GetProperty(MessageBoardEntryPropertyId) as RequestResult;
            // A failed read comes back as an ErrorResult, which is told apart from a value by its
            // type.
            var error = response as ErrorResult;

            if (error != null)
            {
                _logger.Value.LogError("GetCurrentMessageBoardItems(). Cann't get message board items, message - {0}", error.StringMessage());

                if (error.getError() == AccessDeniedErrorCode)
                {
                    status = OperationStatusInfo.DeviceAccessDeny;
                }
                return null;
            }

            return response.getValue() as MessageBoard[];

        }
    }
}
