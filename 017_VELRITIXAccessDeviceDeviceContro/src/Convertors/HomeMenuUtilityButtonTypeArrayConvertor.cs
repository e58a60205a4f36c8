/*
 * Converts between an array of HOME_MENU_UTILITY_AREA_ITEM_ENTRY and a list of strings that name
 * each entry's item_type, as an IPropertyConvertor. The object overloads are the interface entry
 * points: they cast their argument and pass it to the typed methods. Vo2Ui writes the enum member
 * name of each entry. Ui2Vo sends each string through HomeMenuUtilityButtonTypeConvertor2, whose
 * keys use those same upper-case names. Initialize does nothing.
 */
using System.Collections.Generic;
using System.Xml;

using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;

namespace VELRITIX.AccessDevice.DeviceController.Convertors;

internal sealed class HomeMenuUtilityButtonTypeArrayConvertor : IPropertyConvertor
{
    private static readonly ILogger<HomeMenuUtilityButtonTypeArrayConvertor> logger = Logger.Create<HomeMenuUtilityButtonTypeArrayConvertor>();

    /// <summary>
    /// A null or empty array gives an empty list, never null. Null entries are skipped, so the list
    /// can be shorter than the array.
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
                    // Enum ToString gives the member name, for example STATUS becomes "STATUS".
                    returnValue.Add(item.item_type.ToString());
                }
            }
        }
        
        return returnValue;
    }

    /// <summary>
    /// A null or empty list yields null, not an empty array.
    /// </summary>
    public object Ui2Vo(IList<string> values)
    {
        HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] returnValue = null;
        if (values != null && values.Count > 0)
        {            
            List<HOME_MENU_UTILITY_AREA_ITEM_ENTRY> items = new List<HOME_MENU_UTILITY_AREA_ITEM_ENTRY>();                
            // HomeMenuUtilityButtonTypeConvertor2 throws for a name not in its table. One unknown
            // name makes the catch log the error and leave the result null, dropping the items
            // already converted.
            try
            {
                foreach (var value in values)
                {
                    HOME_MENU_UTILITY_ITEM_TYPE itemType = HomeMenuUtilityButtonTypeConvertor2.GetInstance().Ui2Vo(value);

                    HOME_MENU_UTILITY_AREA_ITEM_ENTRY item = new HOME_MENU_UTILITY_AREA_ITEM_ENTRY();
                    item.item_type = itemType;                    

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
    /// The argument must implement IList, or the cast throws. Each element is turned into text with
    /// ToString, so a null element throws before the typed Ui2Vo and its try are reached.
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
