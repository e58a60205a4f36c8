/*
 * Translates between fixed UI labels and DIGITAL_NOTE_DISPLAY_AREA_TYPE through one static table
 * of four pairs filled in the static constructor. An unknown label or value falls back to NONE or
 * "Hide".
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class MessageBoardDeviceToShowConverter
    {
        public const string Hide = "Hide";
        public const string OperationPanel = "Operation panel";
        public const string EmbeddedWebServer = "Embedded Web Server";
        public const string PanelPlusWebServer = "Panel + Web Server";

        private static readonly Dictionary<string, DIGITAL_NOTE_DISPLAY_AREA_TYPE> ActionToTypeMapper;
        private static MessageBoardDeviceToShowConverter instance = null;

        public static MessageBoardDeviceToShowConverter Instance
        {
            get
            {
                // Creates the instance on first access. The instance holds no state, since the
                // table itself is static.
                return instance == null ? (instance = new MessageBoardDeviceToShowConverter()) : instance;
            }
        }

        static MessageBoardDeviceToShowConverter()
        {
            ActionToTypeMapper = new Dictionary<string, DIGITAL_NOTE_DISPLAY_AREA_TYPE>();
            ActionToTypeMapper.Add(Hide, DIGITAL_NOTE_DISPLAY_AREA_TYPE.NONE);
            ActionToTypeMapper.Add(OperationPanel, DIGITAL_NOTE_DISPLAY_AREA_TYPE.PANEL);
            ActionToTypeMapper.Add(EmbeddedWebServer, DIGITAL_NOTE_DISPLAY_AREA_TYPE.COMMAND_CENTER);
            ActionToTypeMapper.Add(PanelPlusWebServer, DIGITAL_NOTE_DISPLAY_AREA_TYPE.PANEL_AND_COMMAND_CENTER);
        }

        /// <summary>
        /// An unknown label gives NONE, the same as "Hide". A null label makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public DIGITAL_NOTE_DISPLAY_AREA_TYPE ToEnum(string str)
        {
            DIGITAL_NOTE_DISPLAY_AREA_TYPE result = DIGITAL_NOTE_DISPLAY_AREA_TYPE.NONE;
            if (ActionToTypeMapper.ContainsKey(str))
            {
                result = ActionToTypeMapper[str];
            }
            return result;
        }

        /// <summary>
        /// Searches the table backwards by value. The four values are distinct, so at most one key
        /// can match, and an unlisted value returns "Hide".
        /// </summary>
        public string ToString(DIGITAL_NOTE_DISPLAY_AREA_TYPE value)
        {
            string result = Hide;
            foreach (string key in ActionToTypeMapper.Keys)
            {
                if (ActionToTypeMapper[key].Equals(value))
                {
                    result = key;
                    break;
                }
            }
            return result;
        }
    }
}
