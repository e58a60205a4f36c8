/*
 * Maps a custom input paper property. Writing builds a fixed 19-slot string array with only the
 * last slot filled. Reading takes that last slot from the vector result. The XML form is the list
 * of "type" attribute values of each Item, serialized as a JSON array.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Worker.Base.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class InputCustomPaper:ComplexTypeBaseDescriptor
    {
        /// <summary>
        /// Sets both the size of the array built for a set and the minimum vector length accepted
        /// on a read; the used slot is index 18.
        /// </summary>
        const int ARRAY_LENGTH = 19;

        internal override object CreateSetValue(object value)
        {
            // The value goes into index 18 and every other slot stays null; value must not be
            // null, since ToString is called on it.
            return new string[ARRAY_LENGTH] { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,null,null,null,value.ToString()};
        }

        internal override string DesirializeMste(XElement element, int propertyId)
        {
            List<string> values=new List<string>();
            var items = element.Descendants("Item");
            foreach (var item in items)
            {
                // Reads the "type" attribute, where the sibling converters read "value". For items
                // typed A, untyped and B, the result is ["A","B"], and the untyped item is only
                // logged.
                var value=item.Attribute("type");
                if(value==null)
                {
                    _log.LogError("DeserializeInputCustomPaper Cannot get value attribute {0}", new object[] { item });
                    continue;
                }
                values.Add(value.Value);
            }
            return JsonHelpers.Serialize(values.ToArray());
        }

        internal override string GetProperty(VELRITIX.AccessDevice.DeviceController.RequestResult result)
        {
            // A null vector or one shorter than 19 entries yields null; with exactly 19 entries,
            // element 18 is returned.
            if (result.VectorValue != null && result.VectorValue.Count >= ARRAY_LENGTH)
                return result.VectorValue[ARRAY_LENGTH - 1].ToString();
            return null;
        }
    }
}
