/*
 * Gives device-controller settings types a reflection-driven way to save themselves as XML and
 * load themselves back. Each subclass fills three name lists in Init: plain properties, properties
 * encrypted with the shared string protector, and properties encrypted with the DES helper.
 * FillXmlElement writes one child element per property, with the value in a "value" attribute.
 * ParceXmlElement walks the child elements, decrypts a value when its name is in a protected list,
 * converts the text to the property's type and sets it. Clone copies the object and gives the copy
 * its own name lists.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;
    using OBROVIK.Utility.Common.Log;
    using OBROVIK.Utility.Common.Security;
    using Microsoft.Extensions.Logging;

    public abstract class BaseDeviceControllerType
    {
        /// <summary>
        /// Every value is written under this attribute name, but ParceXmlElement reads the first
        /// attribute by position instead.
        /// </summary>
        private const string ValueAttributeName = "value";

        private static readonly ILogger<BaseDeviceControllerType> logger = OBROVIK.Utility.Common.Log.Logger.Create<BaseDeviceControllerType>();

        /// <summary>
        /// Names of properties saved as plain text, filled by the subclass's Init.
        /// </summary>
        protected List<string> savePropertiesNames;

        protected List<string> savePropertiesNamesWithStringProtector;

        protected List<string> savePropertiesNamesWithPasswordProtector;

        private IStringProtector stringProtector;
        private OBROVIK.Utility.Common.Security.EncryptionDesHelper passwordProtector;
        protected abstract void Init();

        /// <summary>
        /// The lists and protectors are created before Init is called, because a subclass's Init
        /// adds names to the lists. Init therefore runs before the subclass constructor body.
        /// </summary>
        public BaseDeviceControllerType()
        {
            savePropertiesNames = new List<string>();

            savePropertiesNamesWithStringProtector = new List<string>();

            savePropertiesNamesWithPasswordProtector = new List<string>();

            stringProtector = ProtectionService.Instance.StringProtector;

            // Built with true for saving, while ParceXmlElement builds its own helper with false
            // for reading.
            passwordProtector = new EncryptionDesHelper(true);

            Init();
        }
        
        /// <summary>
        /// Works through the plain list, then the string-protected list, then the
        /// password-protected list, so elements appear in that order. A name with no matching
        /// public property, or a property whose value is null, is logged and skipped. A null target
        /// element does nothing.
        /// </summary>
        public virtual void FillXmlElement(XElement xmlElement)
        {
            if (xmlElement == null)
            {
                return;
            }

            foreach (var propertyName in savePropertiesNames)
            {
                PropertyInfo property = GetType().GetTypeInfo().GetProperty(propertyName);
                if (property == null)
                {
                    logger.LogError("GetXmlElement(): Cant find property '{0}'", propertyName);
                    continue;
                }
                var propertyValue = property.GetValue(this, null);
                if (propertyValue == null)
                {
                    logger.LogError("GetXmlElement(): Value == null. Property name '{0}'", propertyName);
                    continue;
                }
                else if (propertyName == "ListAvailableNetwork" || propertyName == "CertificateSigning")
                {
                    AddElement(propertyName, propertyValue, xmlElement);
                    continue;
                }
                // Other values are written with ToString, so a bool is stored as "True" or
                // "False", which bool.Parse accepts on load.
                AddElement(xmlElement, propertyName, propertyValue.ToString());
            }
            foreach (var name in savePropertiesNamesWithStringProtector)
            {
                PropertyInfo property = GetType().GetTypeInfo().GetProperty(name);
                if (property == null)
                {
                    logger.LogError("GetXmlElement(): Cant find property '{0}'", name);
                    continue;
                }
                var val = property.GetValue(this, null);
                if (val == null)
                {
                    logger.LogError("GetXmlElement(): Value == null. Property name '{0}'", name);
                    continue;
                }
                // If protection throws, the property is logged and left out of the output, and the
                // loop goes on with the next name.
                try
                {
                    val = stringProtector.Protect(val.ToString());
                }
                catch (Exception ex)
                {
                    logger.LogError("GetXmlElement(): Exeption caught:", ex);
                    continue;
                }
                AddElement(xmlElement, name, val.ToString());
            }
            foreach (var name in savePropertiesNamesWithPasswordProtector)
            {
                PropertyInfo property = GetType().GetTypeInfo().GetProperty(name);
                if (property == null)
                {
                    logger.LogError("GetXmlElement(): Cant find property {0}", name);
                    continue;
                }
                var val = property.GetValue(this, null);
                if (val == null)
                {
                    logger.LogError("GetXmlElement(): Value == null. Property name {0}", name);
                    continue;
                }
                try
                {
                    val = passwordProtector.Protect(val.ToString(), false);
                }
                catch (Exception ex)
                {
                    logger.LogError("GetXmlElement(): Exeption caught:", ex);
                    continue;
                }
                AddElement(xmlElement, name, val.ToString());
            }
        }
        /// <summary>
        /// Compares the text with each enum member's name, case-sensitively. Text that names no
        /// member falls back to COPY.
        /// </summary>
        private HomeMenuMainFunctionalityAreaItemType ParseHomeMenuMainFunctionality(string value)
        {
            foreach (object item in Enum.GetValues(typeof(HomeMenuMainFunctionalityAreaItemType)))
            {
                if (item.ToString().Equals(value))
                {
                    return (HomeMenuMainFunctionalityAreaItemType)item;
                }
            }
            return HomeMenuMainFunctionalityAreaItemType.COPY;
        }
        /// <summary>
        /// Only child elements whose name is in one of the three lists are read, and all others are
        /// ignored. The value always comes from the element's first attribute.
        /// </summary>
        public virtual void ParceXmlElement(XmlElement xmlElement)
        {
            if (xmlElement == null)
            {
                return;
            }
            // One list is shared across the whole call. Each element for a List<string> property
            // appends its value and assigns the same list again, so repeated elements build up a
            // list. Example: three ListAvailableNetwork elements yield one list of three values.
            List<string> list = new List<string>();
            foreach (XmlElement item in xmlElement.ChildNodes)
            {
                if (!savePropertiesNames.Contains(item.Name) && !savePropertiesNamesWithStringProtector.Contains(item.Name) && !savePropertiesNamesWithPasswordProtector.Contains(item.Name))
                {
                    continue;
                }
                PropertyInfo property = GetType().GetTypeInfo().GetProperty(item.Name);
                if (property == null)
                {
                    continue;
                }
                object val;
                if (savePropertiesNamesWithStringProtector.Contains(item.Name))
                {
                    try
                    {
                        val = stringProtector.Unprotect(item.Attributes[0].Value);
                    }
                    catch (ProtectionException)
                    {
                        if (item.Attributes[0].Value == null)
                        {
                            continue;
                        }
                        val = "";
                    }
                }
                else if (savePropertiesNamesWithPasswordProtector.Contains(item.Name))
                {
                    try
                    {
                        // Decryption uses a fresh helper built with false, not the one made in the
                        // constructor.
                        OBROVIK.Utility.Common.Security.EncryptionDesHelper dh = new OBROVIK.Utility.Common.Security.EncryptionDesHelper(false);
                        val = dh.Unprotect(item.Attributes[0].Value);
                    }
                    catch (ProtectionException)
                    {
                        if (item.Attributes[0].Value == null)
                        {
                            continue;
                        }
                        val = "";
                    }
                }
                else
                {
                    val = item.Attributes[0].Value;
                }
                try
                {
                    // The conversion is chosen by the property's declared type. bool uses
                    // bool.Parse, so anything other than true or false in any case throws and is
                    // logged. bool? turns unparsable text into null. int and uint, nullable or
                    // not, must parse, so an empty decrypted value fails and leaves the property
                    // unchanged.
                    if (property.PropertyType == typeof(bool))
                    {
                        property.SetValue(this, bool.Parse((string)val), null);
                    }
                    else if (property.PropertyType == typeof(bool?))
                    {
                        property.SetValue(this, bool.TryParse((string)val, out var result) ? ((bool?)result) : ((bool?)null), null);
                    }
                    else if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?))
                    {
                        property.SetValue(this, int.Parse((string)val), null);
                    }
                    else if (property.PropertyType == typeof(uint) || property.PropertyType == typeof(uint?))
                    {
                        property.SetValue(this, uint.Parse((string)val), null);
                    }
                    else if (property.PropertyType == typeof(HomeMenuMainFunctionalityAreaItemType))
                    {
                        property.SetValue(this, ParseHomeMenuMainFunctionality(val.ToString()), null);
                    }
                    else if (property.PropertyType == typeof(List<string>))
                    {
                        list.Add((string)val);
                        property.SetValue(this, list, null);
                    }
                    else
                    {
                        // Every other type is set as a string, so a property of any other type
                        // throws on SetValue and is logged.
                        property.SetValue(this, (string)val, null);
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError("ParceXmlElement(): Cast value fail. Exception caught:", ex);
                }
            }
        }

        /// <summary>
        /// Appends &lt;name value="..."/&gt; under the given element.
        /// </summary>
        protected static void AddElement(XElement xmlElement, string name, string value)
        {
            XElement xelem = new XElement(name, new XAttribute(ValueAttributeName, value));
            xmlElement.Add(xelem);
        }

        /// <summary>
        /// This overload takes its parameters in a different order and handles list values, writing
        /// one element per item. The cast throws if value is not a List&lt;string&gt;.
        /// </summary>
        protected void AddElement(string name, object value, XElement xmlElement)
        {
            foreach (string item in (List<string>)value)
            {
                XElement xelem = new XElement(name, new XAttribute(ValueAttributeName, item));
                xmlElement.Add(xelem);
            }
        }

        /// <summary>
        /// MemberwiseClone shares every field with the original, including property values and
        /// protectors. Only the three name lists are copied, so changing them on the clone leaves
        /// the original alone. Reference-typed property values, such as lists, stay shared.
        /// </summary>
        public virtual object Clone()
        {
            var ret = (BaseDeviceControllerType)MemberwiseClone();
            ret.savePropertiesNames = new List<string>(savePropertiesNames);
            ret.savePropertiesNamesWithStringProtector = new List<string>(savePropertiesNamesWithStringProtector);
            ret.savePropertiesNamesWithPasswordProtector = new List<string>(savePropertiesNamesWithPasswordProtector);
            return ret;
        }
    }
}
