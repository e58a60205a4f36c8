/*
 * Converts external address book detail settings between UI values and device setting objects.
 * Initialize must run first: it records which property ID this instance handles and builds a map
 * from the dotted property paths in the converter XML nodes. Ui2Vo wraps each incoming UI value in
 * its own setting entry that holds a one-element detail array, filling the field chosen by
 * GetKmwsPropertyName through reflection. Vo2Ui walks the recorded map. For each mapping it reads
 * a list property from the device object, then a field from each of its first four items through
 * GetPropertyValue, and keeps the first element as a string, or returns an ErrorResult when
 * nothing is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class ExtFaxDetailAddressBookConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Suffix of the companion bool property that is looked up next to a property, e.g.
        /// "ldap_parameter" is checked against "ldap_parameterSpecified".
        /// </summary>
        private const string SPECIFIED = "Specified";
        private KmwsDeviceController.KmwsProperty kmwsProperty;
        /// <summary>
        /// Maps the first part of each dotted property path to its second part; Initialize fills it
        /// and Vo2Ui walks it.
        /// </summary>
        private Dictionary<string, string> properties;

        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
            this.properties = new Dictionary<string, string>();
            this.kmwsProperty = kmwsProperty;
            // A node whose Attributes collection is null, or which has no "property" attribute,
            // throws inside the try and is skipped while the other nodes still load.
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    // For example "a.b" splits into ["a", "b"]; a path with no dot or with more
                    // than one dot is dropped by AddToProperties.
                    string[] propertyParts = convertorData[i].Attributes.GetNamedItem("property").Value.Split(new char[] { '.' });

                    AddToProperties(propertyParts);
                }
                catch
                {}
            }
        }

        public object Ui2Vo(object value)
        {
            // The result holds one setting entry per input item; the detail list is a scratch
            // buffer that is emptied after each item.
            List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY> extAddrEntries = new List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY>();
            List<EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY> extAddrDetailEntries = new List<EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY>() ;
            // Computed once per call; it is non-null only for the IDs that the switch below
            // handles, so the reflection call never gets a null name.
            string nameProperty = GetKmwsPropertyName(this.kmwsProperty.ID);
            EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY extAddrEntry;
            EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY extAddrDetailEntry;

            // value must be enumerable: a null or non-enumerable value makes this foreach throw,
            // and no catch surrounds it.
            foreach (object item in (value as IEnumerable))
            {
                extAddrEntry = new EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY();
                extAddrDetailEntry = new EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY();

                switch (this.kmwsProperty.ID)
                {
                    // For any other property ID nothing is added, so that item's setting entry
                    // gets an empty detail array.
                    case (int)KmwsPropertyID.ClassName:
                    case (int)KmwsPropertyID.AuthenticationMode:
                        // Sets the field by name, e.g. for AuthenticationMode the item goes into
                        // ldap_parameter; the item must be assignable to that property's type or
                        // SetValue throws.
                        extAddrEntry.GetType().GetProperty(nameProperty).SetValue(extAddrEntry, item, null);
                        extAddrDetailEntries.Add(extAddrEntry);
                        break;
                }
                
                // ToArray copies the current entries, so clearing the list afterwards leaves this
                // entry's array intact and keeps the next item from inheriting it.
                extAddrDetailEntry.detail_information_setting = extAddrDetailEntries.ToArray();
                extAddrDetailEntries.Clear();
                extAddrEntries.Add(extAddrDetailEntry);
            }
            return extAddrEntries.ToArray();
        }

        private void AddToProperties(string[] propertyParts)
        {
            // Requires exactly two non-empty parts; when a first part repeats, the earliest
            // mapping wins and later ones are ignored.
            if (propertyParts.Length == 2 && !string.IsNullOrEmpty(propertyParts[0]) && !string.IsNullOrEmpty(propertyParts[1]) && !this.properties.ContainsKey(propertyParts[0]))
            {
                this.properties.Add(propertyParts[0], propertyParts[1]);
            }
        }

        /// <summary>
        /// Reads propertyName from value, or from each item when value is enumerable, which gives
        /// an ArrayList with one slot per item. A false Specified flag yields null, or a null slot.
        /// Any exception, such as a missing property, makes the whole call return null.
        /// </summary>
        private object GetPropertyValue(object value, string propertyName)
        {
            try
            {
                // Handle enumeration
                if (value is IEnumerable)
                {
                    ArrayList retList = new ArrayList();

                    foreach (object item in (value as IEnumerable))
                    {
                        string specifiedName = propertyName + SPECIFIED;
                        PropertyInfo property = item.GetType().GetProperty(propertyName);
                        PropertyInfo specifiedProperty = item.GetType().GetProperty(specifiedName);
                        bool isSpecified = true;
                        
                        // If the propery does not have a specified information,
                        // assume that it is specified
                        if (specifiedProperty != null)
                        {
                            // Parses the flag's string form, so a value that is not bool-like
                            // throws and the catch returns null for the whole call.
                            isSpecified = bool.Parse(specifiedProperty.GetValue(item, null).ToString());
                        }

                        if (isSpecified)
                        {
                            retList.Add(property.GetValue(item, null));
                        }
                        else
                        {
                            retList.Add(null);
                        }
                    }
                    return retList;
                }
                else
                {
                    string specifiedName = propertyName + SPECIFIED;;
                    PropertyInfo property = value.GetType().GetProperty(propertyName);
                    PropertyInfo specifiedProperty = value.GetType().GetProperty(specifiedName);
                    bool isSpecified = true;
                    
                    // If the propery does not have a specified information,
                    // assume that it is specified
                    if (specifiedProperty != null)
                    {
                        isSpecified = bool.Parse(specifiedProperty.GetValue(value, null).ToString());
                    }

                    if (isSpecified)
                    {
                        return property.GetValue(value, null);
                    }
                }
            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Gives the reflected field name used by Ui2Vo: ClassName maps to item_name,
        /// AuthenticationMode to ldap_parameter, and every other ID to null.
        /// </summary>
        private string GetKmwsPropertyName(int propertyId)
        {
            switch (propertyId)
            {
                case (int) KmwsPropertyID.ClassName:
                    return "item_name";
                case (int)KmwsPropertyID.AuthenticationMode:
                    return "ldap_parameter";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null for null input; otherwise it gathers strings across all mappings and
        /// reports ErrorUnexpected only when not one string was added.
        /// </summary>
        public object Vo2Ui(object value)
        {
            if (value == null)
            {
                return null;
            }

            ArrayList retList = new ArrayList();
            bool success = false;

            foreach (KeyValuePair<string, string> subProperty in this.properties)
            {
                try
                {
                    // The key names a list-valued property on value; when it is present, it comes
                    // back as an ArrayList of items.
                    object subValue = GetPropertyValue(value, subProperty.Key);
                    ArrayList uiList = subValue as ArrayList;

                    // Items 0 to 3 are indexed directly. With fewer than four items the
                    // out-of-range index throws, the catch ends this mapping, and strings already
                    // added stay in retList. A subValue that is not a list leaves uiList null and
                    // ends the mapping the same way.
                    if (subValue != null)
                    {
                        // The device returns at most 4 recipients (dest)
                        for (int i = 0; i < 4; i++)
                        {
                            // Get all detail line value
                            object retValue = GetPropertyValue(uiList[i], subProperty.Value);

                            // If all value are available, return first result
                            if (retValue != null)
                            {
                                ArrayList retArray = retValue as ArrayList;
                                // Only the first element of each item's value list is kept; a
                                // retValue that is not a list makes this line throw, which ends
                                // the current mapping.
                                retList.Add(retArray[0].ToString());
                                success = true;
                            }
                        }
                    }
                }
                catch (Exception)
                { }
            }

            // success stays false when every mapping failed or gave only nulls, for example when
            // the properties map is empty.
            if (!success)
            {
                return (new ErrorResult((int)ErrorCodes.ErrorUnexpected));
            }

            return retList;
        }
    }
}
