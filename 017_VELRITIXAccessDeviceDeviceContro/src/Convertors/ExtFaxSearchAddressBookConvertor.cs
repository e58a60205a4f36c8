/*
 * Converts external address book search settings between UI values and device setting objects.
 * Initialize has to run before the other methods: it stores the handled property ID and builds a
 * map from each two-part dotted "property" attribute in the converter nodes. Ui2Vo turns every UI
 * value into one setting entry whose search array holds a single search entry, with the field
 * chosen by GetKmwsPropertyName set through reflection. Vo2Ui goes the other way. For each mapping
 * it reads a list on the device object, takes one field from each of the first four items through
 * GetPropertyValue, and returns the collected strings, or an ErrorResult if none were read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Utilities;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class ExtFaxSearchAddressBookConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Suffix that forms the name of the bool property telling whether a value is present, e.g.
        /// "search_result" is checked against "search_resultSpecified".
        /// </summary>
        private const string SPECIFIED = "Specified";
        private KmwsDeviceController.KmwsProperty kmwsProperty;
        /// <summary>
        /// Key is the first part of a dotted path and value the second; only Vo2Ui reads it.
        /// </summary>
        private Dictionary<string, string> properties;

        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
            this.properties = new Dictionary<string, string>();
			this.kmwsProperty = kmwsProperty;
            // Each node is handled on its own: a missing attribute or a null Attributes collection
            // throws, is caught, and skips just that node.
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    // "x.y" yields key "x" and value "y"; any other number of parts is ignored by
                    // AddToProperties.
                    string[] propertyParts = convertorData[i].Attributes.GetNamedItem("property").Value.Split(new char[] { '.' });
					
                    AddToProperties(propertyParts);
                }
                catch (Exception)
                {}
            }
        }

        public object Ui2Vo(object value)
        {
            List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY> searchAddressBookEntries = new List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY>();
			// Scratch list that holds at most one search entry per input item and is cleared after
			// each item is wrapped.
			List<EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY> searchAddressBookEntry = new List<EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY>() ;
            // Non-null only for the three IDs in the switch below, so GetProperty is never called
            // with a null name.
            string nameProperty = GetKmwsPropertyName(this.kmwsProperty.ID);
			EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY addrEntry;
            EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY searchAddrEntry;
        
            // A null or non-enumerable value throws here, since nothing catches it in this method.
            foreach (object item in (value as IEnumerable))
            {
                // Initialize
                addrEntry = new EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY();
                searchAddrEntry = new EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY();

                switch (this.kmwsProperty.ID)
                {
                    // Other property IDs add nothing, which leaves that item's search array empty.
                    case (int)KmwsPropertyID.IntegrationSearchScope:
                    case (int)KmwsPropertyID.UIName:
                    case (int)KmwsPropertyID.AccessURL:
                        // Reflection picks the field by name, e.g. for AccessURL the item is
                        // stored in search_result; an item of an incompatible type makes SetValue
                        // throw.
                        addrEntry.GetType().GetProperty(nameProperty).SetValue(addrEntry, item, null);
                        searchAddressBookEntry.Add(addrEntry);
                        break;
                }
                
                // ToArray takes a copy, so the Clear that follows cannot empty this entry's array,
                // and each entry holds only its own item.
                searchAddrEntry.search_information_setting = searchAddressBookEntry.ToArray();
                searchAddressBookEntry.Clear();
                searchAddressBookEntries.Add(searchAddrEntry);
            }
            return searchAddressBookEntries.ToArray();
        }

        private void AddToProperties(string[] propertyParts)
        {
            // Both parts must be non-empty and there must be exactly two; a repeated key keeps its
            // first mapping.
            if (propertyParts.Length == 2 && !string.IsNullOrEmpty(propertyParts[0]) && !string.IsNullOrEmpty(propertyParts[1]) && !this.properties.ContainsKey(propertyParts[0]))
            {
                this.properties.Add(propertyParts[0], propertyParts[1]);
            }
        }

        /// <summary>
        /// Returns the named property of value, or an ArrayList with that property for each item
        /// when value is enumerable. A false companion Specified flag gives null for that value or
        /// slot, and any exception gives null for the whole call.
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
                            // The flag is read through its string form; a value that does not
                            // parse as a bool throws, and the catch then returns null.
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
                    string specifiedName = propertyName + SPECIFIED;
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
        /// IntegrationSearchScope maps to item_name, UIName to ldap_parameter, AccessURL to
        /// search_result, and every other ID to null.
        /// </summary>
        private string GetKmwsPropertyName(int propertyId)
        {
            switch (propertyId)
            {
                case (int)KmwsPropertyID.IntegrationSearchScope:
                    return "item_name";
                case (int)KmwsPropertyID.UIName:
                    return "ldap_parameter";
                case (int)KmwsPropertyID.AccessURL:
                    return "search_result";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null input gives null; otherwise strings are gathered across all mappings, and
        /// ErrorUnexpected is returned only if none was gathered.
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
                    // The key names the property that holds the item list; an enumerable result
                    // comes back as an ArrayList.
                    object subValue = GetPropertyValue(value, subProperty.Key);
                    ArrayList uiList = subValue as ArrayList;

                    // The loop reads items 0 to 3 without a bounds check. With three items, index
                    // 3 throws, the catch ends this mapping, and the three strings already added
                    // are kept. A non-list subValue leaves uiList null and fails in the same way.
                    if (subValue != null)
                    {
                        // The device returns at most 4 recipients (dest)
                        for (int i = 0; i < 4; i++)
                        {
                            // Get all detail line value
                            object retValue = GetPropertyValue(uiList[i],subProperty.Value); 
                            
                            // If all value are available, return first result
                            if (retValue != null)
                            {
                                ArrayList retArray = retValue as ArrayList;
                                // Keeps only the first element of each item's value list; a
                                // non-list retValue throws here and ends the current mapping.
                                retList.Add(retArray[0].ToString());
                                success = true;
                            }
                        }
                    }
                }
                catch
                {}
            }

            // Stays false if every mapping failed or gave only nulls, including when no mappings
            // were loaded.
            if(!success)
            {
                return (new ErrorResult((int)ErrorCodes.ErrorUnexpected));
            }

            return retList;
        }

    }
}
