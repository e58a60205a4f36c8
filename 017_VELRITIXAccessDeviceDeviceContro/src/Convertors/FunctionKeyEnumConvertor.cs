/*
 * Converts a function-key assignment between the device's FUNCTION_KEY_ASSIGN_ITEM_ENTRY and a
 * two-string UI form of item type and argument. Initialize must run first to fill the ui-to-vo and
 * vo-to-ui tables from the XML "ui" and "vo" attributes. Vo2Ui reads entry fields by reflection
 * through GetSpecifiedValue, honouring each field's companion "Specified" flag, and remembers the
 * entry it was given in a static field. Ui2Vo parses the two strings back into a new entry.
 * Failures in either direction are logged rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using PanelSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class FunctionKeyEnumConvertor : IPropertyConvertor
    {
        private readonly System.Collections.Generic.Dictionary<string, string> voByUi = new System.Collections.Generic.Dictionary<string, string>();
        private readonly System.Collections.Generic.Dictionary<string, string> uiByVo = new System.Collections.Generic.Dictionary<string, string>();
        private KmwsDeviceController.KmwsProperty property;
        private static readonly ILogger<FunctionKeyEnumConvertor> Log = Logger.Create<FunctionKeyEnumConvertor>();
        /// <summary>
        /// Static, so it is shared by every instance and overwritten by each Vo2Ui call. It becomes
        /// null when the value passed is not an item entry.
        /// </summary>
        private static PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_ENTRY lastEntry = new PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_ENTRY();

        /// <summary>
        /// Duplicate keys overwrite earlier ones. A node missing "vo" or "ui" is skipped after
        /// logging, because reading Value on the null attribute throws.
        /// </summary>
        public void Initialize(System.Collections.Generic.List<System.Xml.XmlNode> nodes, KmwsDeviceController.KmwsProperty property)
        {
            for (int index = 0; index < nodes.Count; ++index)
            {
                try
                {
                    XmlNode xmlNode = nodes[index];
                    if (xmlNode.Attributes != null)
                    {
                        string Value = xmlNode.Attributes.GetNamedItem("vo").Value;
                        string key = xmlNode.Attributes.GetNamedItem("ui").Value;
                        voByUi[key] = Value;
                        this.uiByVo[Value] = key;
                    }
                }
                catch (Exception ex)
                {
                    FunctionKeyEnumConvertor.Log.LogError("Exception while initializing MapEnumConvertor", ex);
                }
            }
            this.property = property;
        }

        /// <summary>
        /// Produces [type, argument]. PROGRAM and WIZARD carry program_id, and APPLICATION carries
        /// application_id, all with the raw enum name as type. For example, a PROGRAM entry with
        /// program_id 5 gives ["PROGRAM", "5"].
        /// </summary>
        public object Vo2Ui(object value)
        {
            FunctionKeyEnumConvertor.lastEntry = value as PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_ENTRY;
            string[] strArray = new string[2];
            try
            {
                strArray[0] = this.GetSpecifiedValue(value, "item_type").ToString();
                switch (strArray[0])
                {
                    case "PROGRAM":
                        strArray[1] = this.GetSpecifiedValue(value, "program_id").ToString();
                        break;
                    case "APPLICATION":
                        strArray[1] = this.GetSpecifiedValue(value, "application_id").ToString();
                        break;
                    case "WIZARD":
                        strArray[1] = this.GetSpecifiedValue(value, "program_id").ToString();
                        break;
                    // Other types are translated through uiByVo and get an empty argument. A type
                    // with no mapping throws KeyNotFoundException, leaving the raw name and a null
                    // second element.
                    default:
                        strArray[0] = this.uiByVo[strArray[0].ToString()];
                        strArray[1] = string.Empty;
                        break;
                }
            }
            catch (Exception ex)
            {
                FunctionKeyEnumConvertor.Log.LogError("Exception in FunctionKeyEnumCovertor.Vo2Ui()", ex);
            }
            return strArray;
        }

        /// <summary>
        /// Reads the first two elements of an enumerable, maps the first through voByUi, and parses
        /// it case-insensitively into the item-type enum. Any failure, such as an unmapped type,
        /// fewer than two elements or a non-numeric program id, is logged and null is returned.
        /// </summary>
        public object Ui2Vo(object value)
        {
            object result = null;
            PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_ENTRY itemEntry = new PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_ENTRY();
            try
            {
                string[] strArray = new string[2];
                IEnumerator enumerator = (value as IEnumerable).GetEnumerator();
                // Only two elements are read; extra elements are ignored.
                for (int index = 0; index < 2; ++index)
                {
                    enumerator.MoveNext();
                    strArray[index] = enumerator.Current.ToString();
                }
                itemEntry.item_type = (PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_TYPE) System.Enum.Parse(typeof(PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_TYPE), this.voByUi[strArray[0]], true);
                if (itemEntry.item_type == PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_TYPE.PROGRAM)
                    itemEntry.program_id = int.Parse(strArray[1]);
                else if (itemEntry.item_type == PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_TYPE.APPLICATION)
                    itemEntry.application_id = strArray[1];
                else if (itemEntry.item_type == PanelSettings.FUNCTION_KEY_ASSIGN_ITEM_TYPE.WIZARD)
                    itemEntry.program_id = int.Parse(strArray[1]);
                // Both flags are set for every type, so program_id is marked present even for an
                // APPLICATION entry, where it keeps its default value.
                itemEntry.item_typeSpecified = true;
                itemEntry.program_idSpecified = true;
                result = itemEntry;
            }
            catch (Exception ex)
            {
                FunctionKeyEnumConvertor.Log.LogError("Exception in FunctionKeyEnumCovertor.Ui2Vo()", ex);
            }
            return result;
        }

        /// <summary>
        /// Reads a property by name and returns null if its "&lt;name&gt;Specified" companion
        /// exists and is false. A missing companion counts as specified. A missing property, or any
        /// other reflection failure, returns null through the catch.
        /// </summary>
        private object GetSpecifiedValue(object target, string propertyName)
        {
            try
            {
                string name = propertyName + "Specified";
                PropertyInfo valueProperty = target.GetType().GetProperty(propertyName);
                PropertyInfo specifiedProperty = target.GetType().GetProperty(name);
                bool isSpecified = true;
                if (specifiedProperty != (PropertyInfo) null)
                    isSpecified = bool.Parse(specifiedProperty.GetValue(target, (object[]) null).ToString());
                if (isSpecified)
                    return valueProperty.GetValue(target, (object[]) null);
            }
            catch
            {
                return null;
            }
            return null;
        }
    }
}
