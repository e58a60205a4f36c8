/*
 * Keeps one pair of static lookup tables for each device enumeration used in user personalization
 * and job restrictions: one dictionary turns the SOAP enum value into its display string, the
 * other turns that string back into the enum. The static constructor in the other partial fills
 * every pair through the matching Add overload, which the compiler picks from the enum type of the
 * first argument. UserValueToUserEntry mostly indexes the string-to-enum side when it writes a
 * user to the device. UserEntryToUserValueNoResult indexes the enum-to-string side when it reads a
 * user back.
 */
using System.Collections.Generic;
using COMBINE_PERMIT_PROHIBIT_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.
    COMBINE_PERMIT_PROHIBIT_TYPE;
using DEFAULT_ADDRESS_BOOK_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.
    DEFAULT_ADDRESS_BOOK_TYPE;
using DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.
    DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE;
using DEFAULT_KEYBOARD_DISPLAY_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.
    DEFAULT_KEYBOARD_DISPLAY_TYPE;
using DEFAULT_SCREEN_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DEFAULT_SCREEN_TYPE;
using DISPLAY_LANGUAGE_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DISPLAY_LANGUAGE_TYPE;
using DUPLEX_PERMIT_PROHIBIT_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.
    DUPLEX_PERMIT_PROHIBIT_TYPE;
using ECOPRINT_PERMIT_PROHIBIT_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.
    ECOPRINT_PERMIT_PROHIBIT_TYPE;
using SEND_DEFAULT_SCREEN_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.
    SEND_DEFAULT_SCREEN_TYPE;
using SYSTEM_SETTING_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.SYSTEM_SETTING_TYPE;

namespace VELRITIX.AccessDevice.UserController.BRAVALIAUserController
{
    public partial class BRAVALIAUserController : UserController
    {
        #region default screen

        /// <summary>
        /// Enum-to-string side for default screens. UserEntryToUserValueNoResult indexes it with
        /// the device's default_screen, so a screen value that the static constructor did not
        /// register throws KeyNotFoundException there.
        /// </summary>
        private static readonly Dictionary<
            DEFAULT_SCREEN_TYPE,
            string> ew = new Dictionary<DEFAULT_SCREEN_TYPE, string>();

        /// <summary>
        /// String-to-enum side for default screens. UserValueToUserEntry indexes it with
        /// UserDefaultOperation after checking that the name is in the model's AllOperations, so
        /// the name must also be registered here.
        /// </summary>
        private static readonly Dictionary<
            string,
            DEFAULT_SCREEN_TYPE> ex = new Dictionary<string, DEFAULT_SCREEN_TYPE>();

        /// <summary>
        /// Writes both directions so the two dictionaries stay inverse to each other.
        /// Dictionary.Add throws ArgumentException on a repeated key, so each enum value and each
        /// string can be registered once per pair. If the second insert throws, the first one is
        /// already stored.
        /// </summary>
        private static void Add(DEFAULT_SCREEN_TYPE key, string value)
        {
            ew.Add(key, value);
            ex.Add(value, key);
        }

        #endregion

        #region default address book

        /// <summary>
        /// UserValueToUserEntry compares the incoming address book string with the machine and
        /// departmental entries of this dictionary. UserEntryToUserValueNoResult reads it back when
        /// no external address book was detected.
        /// </summary>
        private static readonly Dictionary<
            DEFAULT_ADDRESS_BOOK_TYPE,
            string> ey = new Dictionary<DEFAULT_ADDRESS_BOOK_TYPE, string>();

        private static readonly Dictionary<
            string,
            DEFAULT_ADDRESS_BOOK_TYPE> ez = new Dictionary<string, DEFAULT_ADDRESS_BOOK_TYPE>();

        private static void Add(DEFAULT_ADDRESS_BOOK_TYPE key, string value)
        {
            ey.Add(key, value);
            ez.Add(value, key);
        }

        /// <summary>
        /// Display strings for the numbered external address books. On read they fill both
        /// UserDefaultAddressBook and UserDefaultExternalAddressBook.
        /// </summary>
        private static readonly Dictionary<
            DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE,
            string> fa = new Dictionary<DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE, string>();

        /// <summary>
        /// Indexed with any default address book string that is neither the machine nor the
        /// departmental one, so such a string has to be one of the numbered external books.
        /// </summary>
        private static readonly Dictionary<
            string,
            DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE> fb = new Dictionary<string, DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE>();

        private static void Add(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE key, string value)
        {
            fa.Add(key, value);
            fb.Add(value, key);
        }

        #endregion

        #region permit prohibit

        /// <summary>
        /// Duplex restriction pair: fd converts the RestrDuplex string on write, and fc converts
        /// copy_print_duplex on read.
        /// </summary>
        private static readonly Dictionary<
            DUPLEX_PERMIT_PROHIBIT_TYPE,
            string> fc = new Dictionary<DUPLEX_PERMIT_PROHIBIT_TYPE, string>();

        private static readonly Dictionary<
            string,
            DUPLEX_PERMIT_PROHIBIT_TYPE> fd = new Dictionary<string, DUPLEX_PERMIT_PROHIBIT_TYPE>();

        private static void Add(DUPLEX_PERMIT_PROHIBIT_TYPE key, string value)
        {
            fc.Add(key, value);
            fd.Add(value, key);
        }

        /// <summary>
        /// Combine restriction pair: ff is used on write and fe on read.
        /// </summary>
        private static readonly Dictionary<
            COMBINE_PERMIT_PROHIBIT_TYPE,
            string> fe = new Dictionary<COMBINE_PERMIT_PROHIBIT_TYPE, string>();

        private static readonly Dictionary<
            string,
            COMBINE_PERMIT_PROHIBIT_TYPE> ff = new Dictionary<string, COMBINE_PERMIT_PROHIBIT_TYPE>();

        private static void Add(COMBINE_PERMIT_PROHIBIT_TYPE key, string value)
        {
            fe.Add(key, value);
            ff.Add(value, key);
        }

        /// <summary>
        /// EcoPrint restriction pair: fh is used on write and fg on read.
        /// </summary>
        private static readonly Dictionary<
            ECOPRINT_PERMIT_PROHIBIT_TYPE,
            string> fg = new Dictionary<ECOPRINT_PERMIT_PROHIBIT_TYPE, string>();

        private static readonly Dictionary<
            string,
            ECOPRINT_PERMIT_PROHIBIT_TYPE> fh = new Dictionary<string, ECOPRINT_PERMIT_PROHIBIT_TYPE>();

        private static void Add(ECOPRINT_PERMIT_PROHIBIT_TYPE key, string value)
        {
            fg.Add(key, value);
            fh.Add(value, key);
        }

        #endregion

        #region send options

        /// <summary>
        /// Send default screen pair. fj is indexed with the literals "Address Book" and "Ext
        /// Address Book" as well as with the user's own string.
        /// </summary>
        private static readonly Dictionary<
            SEND_DEFAULT_SCREEN_TYPE,
            string> fi = new Dictionary<SEND_DEFAULT_SCREEN_TYPE, string>();

        private static readonly Dictionary<
            string,
            SEND_DEFAULT_SCREEN_TYPE> fj = new Dictionary<string, SEND_DEFAULT_SCREEN_TYPE>();

        private static void Add(SEND_DEFAULT_SCREEN_TYPE key, string value)
        {
            fi.Add(key, value);
            fj.Add(value, key);
        }

        #endregion

        #region display language

        /// <summary>
        /// Display language pair: fl converts the user's language on write, and fk converts the
        /// device value on read.
        /// </summary>
        private static readonly Dictionary<
            DISPLAY_LANGUAGE_TYPE,
            string> fk = new Dictionary<DISPLAY_LANGUAGE_TYPE, string>();

        private static readonly Dictionary<
            string,
            DISPLAY_LANGUAGE_TYPE> fl = new Dictionary<string, DISPLAY_LANGUAGE_TYPE>();

        private static void Add(DISPLAY_LANGUAGE_TYPE key, string value)
        {
            fk.Add(key, value);
            fl.Add(value, key);
        }

        #endregion

        #region user setting type

        /// <summary>
        /// The SYSTEM/USER pair serves two personalize fields in both directions,
        /// default_language_setting and default_system_user_setting.
        /// </summary>
        private static readonly Dictionary<
            SYSTEM_SETTING_TYPE,
            string> fm = new Dictionary<SYSTEM_SETTING_TYPE, string>();

        private static readonly Dictionary<
            string,
            SYSTEM_SETTING_TYPE> fn = new Dictionary<string, SYSTEM_SETTING_TYPE>();

        private static void Add(SYSTEM_SETTING_TYPE key, string value)
        {
            fm.Add(key, value);
            fn.Add(value, key);
        }

        /// <summary>
        /// Keyboard display pair: fp is used on write and fo on read.
        /// </summary>
        private static readonly Dictionary<
            DEFAULT_KEYBOARD_DISPLAY_TYPE,
            string> fo = new Dictionary<DEFAULT_KEYBOARD_DISPLAY_TYPE, string>();

        private static readonly Dictionary<
            string,
            DEFAULT_KEYBOARD_DISPLAY_TYPE> fp = new Dictionary<string, DEFAULT_KEYBOARD_DISPLAY_TYPE>();

        private static void Add(DEFAULT_KEYBOARD_DISPLAY_TYPE key, string value)
        {
            fo.Add(key, value);
            fp.Add(value, key);
        }

        #endregion
    }
}
