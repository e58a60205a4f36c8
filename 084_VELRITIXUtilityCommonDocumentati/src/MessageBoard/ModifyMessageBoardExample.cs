/*
 * Builds one sample request for changing a device message board, returned as a fresh object on
 * each call. The request has two ids in DeletedMessageBoardIds, a two-entry NewPriorityPosition
 * map and two modified items, one with Id 4 and one with Id 0. These are wrapped in task fields
 * for scheduling, recurrence and a trigger. The Enums alias points at the message-board enum
 * namespace so that PlaceToShow, DeviceToShow and MessageType read briefly.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using Enums = VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;

namespace VELRITIX.Utility.Common.DocumentationExamples.MessageBoard;

public class ModifyMessageBoardExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{

/// <summary>
/// A HashSet keeps a repeated id in DeletedMessageBoardIds only once. By contrast, the Dictionary
/// collection initializer calls Add and would throw ArgumentException on a repeated key in
/// NewPriorityPosition.
/// </summary>
public object GetExamples()
{
            // DeviceIds is an empty array, while ReplicateDeviceId holds a value. Schedule is
            // Immediate, yet RecurringTaskSettings and TriggerDefinition are filled as well, and
            // TaskId, Retries, RetryInterval and ScheduleTime are all zero.
            return new ModifyMessageBoardRequest()
            {
                Params = new VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.ModifyMessageBoardParams()
                {
                    DeletedMessageBoardIds = new HashSet<int>()
                {
                    1, 2
                },

                    FullMessagesOverriding = false,

                    NewPriorityPosition = new Dictionary<int, int>()
                {
                    { 3, 1 },
                    { 4, 2 },
                },

                    MessageBoardEnabled = true,

                    ModifiedMessageBoardItems = new List<MessageBoardModifiedItem>()
                {
                    new MessageBoardModifiedItem()
                    {
                        // Id 4 is also a key in NewPriorityPosition, mapped to 2, which equals
                        // this item's Priority of 2; the second item uses Id 0 with Priority 3.
                        Id = 4,
                        Title =  "New title for id 4",
                        Body = "New body for id 4",
                        PlaceToShow = Enums.PlaceToShow.Both,
                        DeviceToShow =  Enums.DeviceToShow.CopyAndScanAndStandardFax,
                        Priority = 2,
                        MessageType = Enums.MessageType.PermanentSuper,
                        PriorityShow = true,
                    },

                    new MessageBoardModifiedItem()
                    {
                        Id = 0,
                        Title = "New message",
                        Body = "New message",
                        PlaceToShow = Enums.PlaceToShow.AnalyzeManage,
                        DeviceToShow = Enums.DeviceToShow.AllOptions,
                        Priority = 3,
                        MessageType = Enums.MessageType.General,
                        PriorityShow = false,
                    },
                },

                },
                DeviceIds = new string[]
                {
                },
                ModifyTask = false,
                TaskId = 0,
                ReplicateDeviceId = "testId",
                TaskName = "Task name",
                Schedule = TaskTrigger.Immediate,
                Description =  "description",
                Retries = 0,
                RetryInterval = 0,
                ScheduleTime = 0,
                RecurringTaskSettings = new RecurringTaskSettings()
                {
                    DaysOfMonth = new int[] { 1 },
                    DaysOfWeek = new System.DayOfWeek[] { System.DayOfWeek.Friday },
                    Frequency = RecurringTaskScheduleType.Monthly,
                },
                TriggerDefinition = new TriggerDefinition()
                {
                    PropertyName = OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.TrackedProperty.Contacts,
                    TriggerEvent = TriggerEventType.onceDaily,
                    TriggerParams = new TriggerSettingsParams()
                    {
                        time = new OBROVIK.Utility.DomainModel.TaskManager.UnresolvedTime()
                        {
                            time = 0,
                        },
                        occurence = new EventOccurence()
                        {
                            occurrence = 0
                        }
                    },
                    TriggerSetting = TriggerSettings.onlyAfter,
                    TriggerValue = "string"
                },
            };
        }
}
