/*
 * Translates between UI labels for where a message board appears and arrays of
 * DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE, using a static table of three entries. The combined
 * label maps to a two-element array.
 */
using System.Collections.Generic;
using System.Linq;
using Enum = System.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class MessageBoardPlaceToShowConvertor
    {
        public const string HomeScreen = "Home screen";
        public const string LoginScreen = "Login screen";
        public const string LoginScreenPlusHomeScreen = "Login screen + Home screen";

        private static MessageBoardPlaceToShowConvertor instance;
        private static readonly Dictionary<string, DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[]> ActionToTypeMapper;

        public static MessageBoardPlaceToShowConvertor Instance
        {
            get
            {
                return instance == null
                        ? (instance = new MessageBoardPlaceToShowConvertor())
                        : instance;
            }
        }

        static MessageBoardPlaceToShowConvertor()
        {
            ActionToTypeMapper = new Dictionary<string, DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[]>();
            ActionToTypeMapper.Add(HomeScreen, new[] { DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.MAIN_MENU });
            ActionToTypeMapper.Add(LoginScreen, new[] { DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.LOGIN_SCREEN });
            ActionToTypeMapper.Add(LoginScreenPlusHomeScreen, new[] { DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.MAIN_MENU, DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.LOGIN_SCREEN });
        }

        /// <summary>
        /// Returns the array stored in the static table, not a copy, so changing it changes the
        /// mapping for every later call. An unknown label gives null, and a null label throws
        /// ArgumentNullException.
        /// </summary>
        public DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] ToEnum(string str)
        {
            DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] result = null;
            if (ActionToTypeMapper.ContainsKey(str))
            {
                result = ActionToTypeMapper[str];
            }
            return result;
        }

        /// <summary>
        /// Matches by array length and by the sum of the members' integer values, so element order
        /// does not matter. For example, [LOGIN_SCREEN, MAIN_MENU] has length 2 and the same sum as
        /// the combined entry, so it gives "Login screen + Home screen". Null, empty or unmatched
        /// input gives null.
        /// </summary>
        public string ToString(DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] value)
        {
            string result = null;

            if (value != null)
            {
                foreach (string key in ActionToTypeMapper.Keys)
                {
                    DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] settings = ActionToTypeMapper[key];
                    if (settings.Length == value.Length)
                    {
                        int opt1 = settings.Sum(x => (int)x);
                        int opt2 = value.Sum(x => (int)x);

                        if (opt1.Equals(opt2))
                        {
                            result = key;
                            break;
                        }
                    }
                }
            }
            return result;
        }
    }
}
