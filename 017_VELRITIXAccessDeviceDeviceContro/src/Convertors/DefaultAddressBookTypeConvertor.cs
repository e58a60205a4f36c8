namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
    using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Common.Log;

    /// <summary>
    /// Converter for DefaultAddressBookType
    /// </summary>
    internal sealed class DefaultAddressBookTypeConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILogger<DefaultAddressBookTypeConvertor> Log = Logger.Create<DefaultAddressBookTypeConvertor>();

        /// <summary>
        /// Machine Address Book
        /// </summary>
        public const string MACHINE_ADDRESS_BOOK = "Machine address book";

        /// <summary>
        /// Departmental Address Book
        /// </summary>
        public const string INDIVIDUAL_ADDRESS_BOOK = "Departmental address book";

        /// <summary>
        /// External Address Book
        /// </summary>
        public const string EXTERNAL_ADDRESS_BOOK = "External address book";

        /// <summary>
        /// External Address Book 1
        /// </summary>
        public const string EXTERNAL_ADDRESS_BOOK_1 = "External address book 1";

        /// <summary>
        /// External Address Book 2
        /// </summary>
        public const string EXTERNAL_ADDRESS_BOOK_2 = "External address book 2";

        /// <summary>
        /// External Address Book 3
        /// </summary>
        public const string EXTERNAL_ADDRESS_BOOK_3 = "External address book 3";

        /// <summary>
        /// External Address Book 4
        /// </summary>
        public const string EXTERNAL_ADDRESS_BOOK_4 = "External address book 4";

        /// <summary>
        /// Dictionary from the server
        /// </summary>
        private readonly Dictionary<string, string> VO2UiDict = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary for the UI
        /// </summary>
        private readonly Dictionary<string, string> UI2VoDict = new Dictionary<string, string>();

        /// <summary>
        /// The VO String
        /// </summary>
        public string voStr;

        /// <summary>
        /// The UI string
        /// </summary>
        public object uiStr;

        /// <summary>
        /// Initialize the convertor
        /// </summary>
        /// <param name="valueMap">The value map</param>
        /// <param name="prop">The property being loaded</param>
        public void Initialize(List<XmlNode> valueMap, KmwsProperty prop)
        {
            // Each node needs both "vo" and "ui" attributes. A node missing either is logged and
            // skipped, and the remaining nodes are still read.
            for (int i = 0; i < valueMap.Count; i++)
            {
                try
                {
                    XmlNode node = valueMap[i];
                    string voValue = node.Attributes.GetNamedItem("vo").Value;
                    string uiValue = node.Attributes.GetNamedItem("ui").Value;
                    // A later node with the same key overwrites an earlier one, so the last
                    // mapping wins.
                    UI2VoDict[uiValue] = voValue;
                    VO2UiDict[voValue] = uiValue;
                }
                catch (Exception ex)
                {
                    Log.LogError("Initialize(): Exception caught while initializing DefaultAddressBookTypeConvertor:", ex);
                }
            }

            return;
        }

        /// <summary>
        /// Convert the VO object into a native UI object
        /// </summary>
        /// <param name="obj">The VO object</param>
        /// <returns>The UI object</returns>
        public object Vo2Ui(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            PANEL_CONFIGURATION_ENTRY panelConfigEntry = obj as PANEL_CONFIGURATION_ENTRY;
            if (panelConfigEntry == null)
            {
                return null;
            }

            // When the device does not specify the address book type, it is treated as external,
            // so only the external book number can decide the value.
            bool isExternalAddressBook = true;
            if (panelConfigEntry.default_address_bookSpecified)
            {
                isExternalAddressBook = panelConfigEntry.default_address_book != DEFAULT_ADDRESS_BOOK_TYPE.MACHINE_ADDRESS_BOOK &&
                                        panelConfigEntry.default_address_book != DEFAULT_ADDRESS_BOOK_TYPE.INDIVIDUAL_ADDRESS_BOOK;
            }

            // If the externalAddress book type is selected check if the external address book specified is true
            if (isExternalAddressBook && panelConfigEntry.default_external_address_bookSpecified)
            {
                // VO2UiDict is indexed directly, so an enum name missing from the value map throws
                // KeyNotFoundException. This method has no catch around it.
                voStr = panelConfigEntry.default_external_address_book.ToString();
                this.uiStr = this.VO2UiDict[voStr];
                return this.uiStr;
            }
            else
            {
                if (panelConfigEntry.default_address_bookSpecified)
                {
                    voStr = panelConfigEntry.default_address_book.ToString();
                    this.uiStr = this.VO2UiDict[voStr];
                    return this.uiStr;
                }
            }

            // If neither field is specified, the value is resolved from voStr and uiStr left by an
            // earlier call on this instance. On a fresh instance the result is null.
            if (!string.IsNullOrEmpty(voStr))
            {
                this.uiStr = this.VO2UiDict[voStr];
            }

            return this.uiStr;
        }

        /// <summary>
        /// Convert the native UI object into a VO object
        /// </summary>
        /// <param name="obj">The UI object</param>
        /// <returns>The VO object</returns>
        public object Ui2Vo(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            object addressBookTypeSetting;

            try
            {
                PANEL_CONFIGURATION_ENTRY addressBookType = new PANEL_CONFIGURATION_ENTRY();
                // The cast throws for a non-string input. It is caught and logged, and the method
                // returns null.
                string uiVal = (string)obj;

                switch (uiVal)
                {
                    case MACHINE_ADDRESS_BOOK:
                        addressBookType.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.MACHINE_ADDRESS_BOOK;
                        addressBookType.default_address_bookSpecified = true;
                        break;
                    case INDIVIDUAL_ADDRESS_BOOK:
                        addressBookType.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.INDIVIDUAL_ADDRESS_BOOK;
                        addressBookType.default_address_bookSpecified = true;
                        break;
                    // Any text that is not one of the two built-in books is treated as an external
                    // book. Text that is not one of the four numbered names still marks the
                    // external book as specified, with the enum's default value left in place.
                    default:
                        switch (uiVal)
                        {
                            case EXTERNAL_ADDRESS_BOOK_1:
                                addressBookType.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_1;
                                break;
                            case EXTERNAL_ADDRESS_BOOK_2:
                                addressBookType.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_2;
                                break;
                            case EXTERNAL_ADDRESS_BOOK_3:
                                addressBookType.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_3;
                                break;
                            case EXTERNAL_ADDRESS_BOOK_4:
                                addressBookType.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_4;
                                break;
                        }

                        // The external type is set here, and default_address_bookSpecified is
                        // set on this path, as in the machine and departmental cases.
                        addressBookType.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.EXTERNAL_ADDRESS_BOOK;
                        addressBookType.default_address_bookSpecified = true;
                        addressBookType.default_external_address_bookSpecified = true;
                        break;
                }

                addressBookTypeSetting = addressBookType;
            }
            catch (Exception ex)
            {
                Log.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }

            return addressBookTypeSetting;
        }
    }
}
