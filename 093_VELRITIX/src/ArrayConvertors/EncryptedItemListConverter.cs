/*
 * Turns the Item children of an XML node into a JSON string array. Each item's value attribute is
 * passed through Protect on an EncryptionDesHelper before it is stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;

namespace ArrayConvertors;

class EncryptedItemListConverter : EncryptedStringArrayConverter
{
    internal override string ReadValue(XElement parentNode, int propKey)
    {
        List<string> result = new();
        EncryptionDesHelper encryptionHelper = new EncryptionDesHelper(true);
        foreach (var el in parentNode.Descendants("Item"))
        {
            var value = el.Attribute("value");
            if (value == null)
            {
                GetLogger().LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", el);
                // When an Item lacks a value, this empty placeholder keeps the later items at
                // their original positions in the array.
                result.Add(string.Empty);
                continue;
            }

            result.Add(encryptionHelper.Protect(value.Value, true));
        }
        return JsonHelpers.Serialize(result.ToArray());
    }

}
