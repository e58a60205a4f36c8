/*
 * Converts between HOME_MENU_UTILITY_AREA_ITEM_ENTRY arrays and lists of display labels for
 * utility buttons, as an IPropertyConvertor. Two switch statements, one for each direction, pair
 * each of the nineteen enum members handled here with one label constant. The object overloads are
 * the interface entry points that cast their argument and delegate to the typed methods. Unlike
 * the array convertor, it does not use the shared name tables. It also covers NONE, COUNTER,
 * NUMERIC_KEYPAD, USER_PROPERTY, QUIET_MODE and CO2_EMISSION. Initialize does nothing.
 */
using System.Collections.Generic;
using System.Xml;

using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;

namespace VELRITIX.AccessDevice.DeviceController.Convertors;

internal sealed class TaskbarUtilityButtonConvertor : IPropertyConvertor
{
    /// <summary>
    /// The label constants serve as case labels in both switches. Editing a constant changes both
    /// the text produced and the text accepted back.
    /// </summary>
    public const string StatusJobCancel = "Status/Job cancel";
    public const string Help = "Help";
    public const string Language = "Language";
    /// <summary>
    /// Several labels differ from the enum names. ACCESSIBILITY shows as "Accessibility/Standard",
    /// DIGITAL_NOTE as "Message board", PROGRAM as "Favorites" and REFERENCE as "Device
    /// information".
    /// </summary>
    public const string Accessibility = "Accessibility/Standard";
    public const string Favorites = "Favorites";
    public const string SystemMenu = "System menu";
    public const string DeviceInformation = "Device information";
    public const string PaperSettings = "Paper settings";
    public const string WifiDirect = "Wi-Fi direct";
    public const string IncomingFaxLog = "Incoming fax log";
    public const string OutgoingFaxLog = "Outgoing fax log";
    public const string None = "None";
    public const string Counter = "Counter";
    public const string NumericKeypad = "Numeric keypad";
    public const string UserProperty = "User property";
    public const string MessageBoard = "Message board";
    public const string NetworkSettings = "Network settings";
    public const string QuietMode = "Quiet mode";
    /// <summary>
    /// The label uses the subscript character ₂. A value spelled with an ordinary "2" matches no
    /// case in Ui2Vo.
    /// </summary>
    public const string Co2EmissionChart = "CO₂ emission chart";
    /// <summary>
    /// Used only by the catch in Ui2Vo.
    /// </summary>
    private static readonly ILogger<TaskbarUtilityButtonConvertor> logger = Logger.Create<TaskbarUtilityButtonConvertor>();

    /// <summary>
    /// A null or empty array gives an empty list, never null. Null entries are skipped.
    /// </summary>
    public object Vo2Ui(HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] items)
    {
        List<string> returnValue = new List<string>();
        if (items != null && items.Length > 0)
        {
            foreach (HOME_MENU_UTILITY_AREA_ITEM_ENTRY item in items)
            {
                if (item != null)
                {
                    // An enum member with no case adds nothing. The list can then be shorter than
                    // the array, and the positions no longer line up with the entries.
                    switch (item.item_type)
                    {
                        case HOME_MENU_UTILITY_ITEM_TYPE.NONE:
                            returnValue.Add(None);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.FAX_RECEPTION_HISTORY:
                            returnValue.Add(IncomingFaxLog);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.COUNTER:
                            returnValue.Add(Counter);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.ACCESSIBILITY:
                            returnValue.Add(Accessibility);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.DIGITAL_NOTE:
                            returnValue.Add(MessageBoard);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.FAX_TRANSMISSION_HISTORY:
                            returnValue.Add(OutgoingFaxLog);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.HELP:
                            returnValue.Add(Help);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.LANGUAGE:
                            returnValue.Add(Language);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.NUMERIC_KEYPAD:
                            returnValue.Add(NumericKeypad);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.PAPER_CONFIRMATION:
                            returnValue.Add(PaperSettings);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.PROGRAM:
                            returnValue.Add(Favorites);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.REFERENCE:
                            returnValue.Add(DeviceInformation);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.STATUS:
                            returnValue.Add(StatusJobCancel);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.SYSTEM:
                            returnValue.Add(SystemMenu);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.USER_PROPERTY:
                            returnValue.Add(UserProperty);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.WIFI_DIRECT:
                            returnValue.Add(WifiDirect);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.NETWORK_SETTING:
                            returnValue.Add(NetworkSettings);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.QUIET_MODE:
                            returnValue.Add(QuietMode);
                            break;

                        case HOME_MENU_UTILITY_ITEM_TYPE.CO2_EMISSION:
                            returnValue.Add(Co2EmissionChart);
                            break;
                    }
                }
            }
        }
        
        return returnValue;
    }

    /// <summary>
    /// A null or empty list yields null rather than an empty array.
    /// </summary>
    public object Ui2Vo(IList<string> values)
    {
        HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] returnValue = null;
        if (values != null && values.Count > 0)
        {            
            List<HOME_MENU_UTILITY_AREA_ITEM_ENTRY> items = new List<HOME_MENU_UTILITY_AREA_ITEM_ENTRY>();                
            // Any exception while the entries are built is logged. The method then returns null
            // instead of a partial array.
            try
            {
                foreach (var value in values)
                {
                    // A new entry is made for every value, even one that matches no case below.
                    HOME_MENU_UTILITY_AREA_ITEM_ENTRY item = new HOME_MENU_UTILITY_AREA_ITEM_ENTRY();

                    // A string switch compares with ordinal, case-sensitive equality. A null value
                    // matches no case.
                    switch (value)
                    {
                        case None:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.NONE;
                                break;
                            }

                        case IncomingFaxLog:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.FAX_RECEPTION_HISTORY;
                                break;
                            }

                        case Counter:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.COUNTER;
                                break;
                            }

                        case Accessibility:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.ACCESSIBILITY;
                                break;
                            }

                        case MessageBoard:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.DIGITAL_NOTE;
                                break;
                            }

                        case OutgoingFaxLog:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.FAX_TRANSMISSION_HISTORY;
                                break;
                            }

                        case Help:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.HELP;
                                break;
                            }

                        case Language:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.LANGUAGE;
                                break;
                            }

                        case NumericKeypad:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.NUMERIC_KEYPAD;
                                break;
                            }

                        case PaperSettings:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.PAPER_CONFIRMATION;
                                break;
                            }

                        case Favorites:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.PROGRAM;
                                break;
                            }

                        case DeviceInformation:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.REFERENCE;
                                break;
                            }

                        // This literal has the same text as StatusJobCancel, which Vo2Ui writes
                        // for STATUS. The two must stay equal for STATUS to convert back.
                        case "Status/Job cancel":
                        {
                            item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.STATUS;
                            break;
                        }

                        case SystemMenu:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.SYSTEM;
                                break;
                            }

                        case UserProperty:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.USER_PROPERTY;
                                break;
                            }

                        case WifiDirect:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.WIFI_DIRECT;
                                break;
                            }

                        case NetworkSettings:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.NETWORK_SETTING;
                                break;
                            }

                        case QuietMode:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.QUIET_MODE;
                                break;
                            }

                        case Co2EmissionChart:
                            {
                                item.item_type = HOME_MENU_UTILITY_ITEM_TYPE.CO2_EMISSION;
                                break;
                            }
                    }

                    // The entry is added whether or not a case matched. An unknown label therefore
                    // still adds an entry whose item_type was never set here.
                    items.Add(item);
                }

                returnValue = items.ToArray();                
            }
            catch (System.Exception ex)
            {
                logger.LogError("Ui2Vo(): Exception while converting utility button from UI to VO:", ex);
            }            
        }

        return returnValue;
    }

    public void Initialize(List<XmlNode> properties, KmwsProperty deviceProperty)
    {
    }

    public object Vo2Ui(object vo)
    {
        // The as cast gives null for any other type, which becomes an empty list.
        return Vo2Ui(vo as HOME_MENU_UTILITY_AREA_ITEM_ENTRY[]);
    }

    /// <summary>
    /// The argument must implement IList, or the cast throws. A null element makes ToString throw
    /// here, outside the try in the typed Ui2Vo.
    /// </summary>
    public object Ui2Vo(object ui)
    {
        IList<string> items = null;

        if (ui != null)
        {
            System.Collections.IList list = (System.Collections.IList)ui;
            items = new List<string>();
            foreach (object item in list)
            {
                items.Add(item.ToString());
            }
        }

        return Ui2Vo(items);
    }
}
