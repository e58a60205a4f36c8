/*
 * Handles properties whose value is a list of rows, where each row is itself a list.
 * CreateSetValue parses the UI JSON and rebuilds it as ArrayLists one level deep. DesirializeMste
 * reads two levels of nested Item elements into a list of string lists before serialising it.
 * GetProperty is inherited from ArrayConvertor.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class ArrayListItemsConvertor : ArrayConvertor
    {
        /// <summary>
        /// Creates the set value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Object.</returns>
        internal override object? CreateSetValue(object value)
        {
            if (value == null)
            {
                _log.LogError("ArrayListConvertor.CreateSetValue value is null");
                return null;
            }

            var arrayFromJson = JsonHelpers.CreateFromJsonString<ArrayList>(value.ToString());

            if (arrayFromJson == null)
            {
                // The raw object then goes through the copy loop below like any other top-level
                // element.
                arrayFromJson = [value]; // if only one item selected in array
            }

            var returnArray = new ArrayList();

            foreach (var nestedItem in arrayFromJson)
            {
                // Each top-level element that is an IList is copied into a fresh ArrayList, while
                // scalars are added as they are; lists nested deeper than this are kept as the
                // parser produced them. For example [[1,2],3] becomes an ArrayList holding an
                // ArrayList of 1 and 2, followed by 3.
                if (nestedItem is IList)
                {
                    var nestedList = new ArrayList();
                    foreach (var nestedListItem in (IList)nestedItem)
                    {
                        nestedList.Add(nestedListItem);
                    }

                    returnArray.Add(nestedList);
                }
                else
                {
                    returnArray.Add(nestedItem);
                }                

            }                

            return returnArray;

        }

        /// <summary>
        /// Deserializes the MSTE.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyId">The element.</param>
        /// <returns>System.String.</returns>
        internal override string DesirializeMste(XElement element, int propertyId)
        {
            var arrayOfArraysOfValues = new List<List<string>>();
            // Unlike Descendants, Elements reads only direct children, so each outer Item is one
            // row and its own Item children are that row's values. Inner items without a value
            // attribute are skipped, and an outer Item with no children still adds an empty row,
            // so <Item><Item value="a"/></Item><Item/> gives [["a"],[]].
            foreach (var item in element.Elements("Item"))
            {
                var arrayOfValues = new List<string>();
                foreach (var itemValue in item.Elements("Item"))
                {                    
                    var attr = itemValue.Attribute("value");

                    if (attr == null)
                    {                        
                        _log.LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);                        
                        continue;
                    }
                    arrayOfValues.Add(attr.Value);
                }
                arrayOfArraysOfValues.Add(arrayOfValues);
            }

            return JsonHelpers.Serialize(arrayOfArraysOfValues);

        }
    }
}
