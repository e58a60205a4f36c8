/*
 * Converts a message board entry between the SOAP DIGITAL_NOTE_INFORMATION_ENTRY and the UI
 * MessageBoard. Display area, panel target and data type go through the singleton label
 * converters, and the timestamp goes through DateTimeEntryConvertor. Both directions return null
 * for null input, and Ui2Vo also returns null when any step throws.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class MessageBoardItemConvertor
    {
        private static readonly ILogger<MessageBoardItemConvertor> _logger = Logger.Create<MessageBoardItemConvertor>();

        /// <summary>
        /// Only fields whose Specified flag is set are copied. Display area and panel target are
        /// always converted, so an unlisted area shows as "Hide" and an unmatched target as null.
        /// </summary>
        public object Vo2Ui(DIGITAL_NOTE_INFORMATION_ENTRY value)
        {
            MessageBoard item = null;

            if (value != null)
            {
                item = new MessageBoard();
                if (value.idSpecified)
                {
                    item.Id = value.id;
                }

                if (value.message_information != null && value.message_information.title != null)
                {
                    item.Title = value.message_information.title;
                }

                if (value.prioritySpecified)
                {
                    item.Priority = value.priority;
                }

                item.DeviceToShow = MessageBoardDeviceToShowConverter.Instance.ToString(value.display_area);
                item.PlaceToShow = MessageBoardPlaceToShowConvertor.Instance.ToString(value.panel_display_target);

                if (value.data_typeSpecified)
                {
                    item.Type = MessageBoardTypeConvertor.Instance.ToString(value.data_type);
                }

                if (value.showing_information_boardSpecified)
                {
                    // Any specified value other than ON reads as false.
                    item.PriorityShow = value.showing_information_board == ON_OFF_TYPE.ON;
                }

                if (value.message_information != null)
                {
                    item.Body = value.message_information.body;

                    if (item.Body != null)
                    {
                        // Device text uses "\n" line breaks, which are turned into the platform
                        // newline for display.
                        item.Body = item.Body.Replace("\n", Environment.NewLine);
                    }

                    if (value.message_information.last_update != null)
                    {
                        item.LastUpdate = DateTimeEntryConvertor.Convertor.ToApplication(value.message_information.last_update);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Builds a new entry. Any exception from the steps inside the try is logged and turns the
        /// whole result into null, so the caller cannot tell a failure from null input.
        /// </summary>
        public object Ui2Vo(MessageBoard item)
        {
            DIGITAL_NOTE_INFORMATION_ENTRY service_item = null;

            if (item != null)
            {
                service_item = new DIGITAL_NOTE_INFORMATION_ENTRY();

                try
                {
                    // An Id of 0 is treated as "no id", so idSpecified stays false for new items.
                    if (item.Id != 0)
                    {
                        service_item.id = item.Id;
                        service_item.idSpecified = true;
                    }

                    service_item.message_information = new DIGITAL_NOTE_MESSAGE_ENTRY();

                    if (item.Title != null)
                    {
                        service_item.message_information.title = item.Title;
                    }

                    service_item.priority = item.Priority;
                    service_item.prioritySpecified = true;

                    // A null or empty device label leaves display_areaSpecified false rather than
                    // sending NONE.
                    if(!string.IsNullOrEmpty(item.DeviceToShow))
                    {
                        service_item.display_area = MessageBoardDeviceToShowConverter.Instance.ToEnum(item.DeviceToShow);
                        service_item.display_areaSpecified = true;
                    }

                    // A null PlaceToShow makes the converter's ContainsKey throw, which the catch
                    // turns into a null result. An unknown label gives a null target array.
                    service_item.panel_display_target = MessageBoardPlaceToShowConvertor.Instance.ToEnum(item.PlaceToShow);
                    service_item.data_type = MessageBoardTypeConvertor.Instance.ToEnum(item.Type);
                    service_item.data_typeSpecified = true;
                    // true becomes the ON_OFF_TYPE member with numeric value 1, and anything else
                    // becomes value 0.
                    service_item.showing_information_board = (ON_OFF_TYPE)(item.PriorityShow == true ? 1 : 0);
                    service_item.showing_information_boardSpecified = true;

                    if (item.Body != null)
                    {
                        service_item.message_information.body = item.Body;
                    }

                    // Always set, whatever LastUpdate holds.
                    service_item.message_information.last_update = DateTimeEntryConvertor.Convertor.ToService(item.LastUpdate);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Ui2Vo(): Exception caught while converting DigitalNote from UI to VO:", ex);

                    service_item = null;
                }
            }
            return service_item;
        }

    }
}
