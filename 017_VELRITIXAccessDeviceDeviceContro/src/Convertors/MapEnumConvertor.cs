/*
 * Maps values between their service (vo) form and their UI (ui) form using pairs read from XML
 * nodes. Each node carries a "vo" and a "ui" attribute, and Initialize loads every pair into two
 * dictionaries. MapEnumConvertor turns a UI string back into the raw constant value of a field,
 * found by reflection on the type named by the property's DomainModelNamespace. MapStringConvertor
 * returns the plain strings in both directions. All lookups catch their exceptions, log them and
 * return null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System.Reflection;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class MapEnumConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Stored by Initialize and needed by Ui2Vo to find the target type. Ui2Vo therefore fails,
        /// logs and returns null if Initialize has not run.
        /// </summary>
        private KmwsProperty propertyNode = null;

        private static readonly ILogger<MapEnumConvertor> _logger = Logger.Create<MapEnumConvertor>();

        /// <summary>
        /// Despite the names, VoUi is keyed by the ui attribute and yields the vo name. UiVo is
        /// keyed by the vo attribute and yields the ui string.
        /// </summary>
        private readonly Dictionary<string, string> VoUi = new Dictionary<string, string>();
        private readonly Dictionary<string, string> UiVo = new Dictionary<string, string>();

        public void Initialize(List<XmlNode> rNodeList, KmwsProperty property)
        {
            for (int i = 0; i < rNodeList.Count; i++)
            {
                try
                {
                    XmlNode n = rNodeList[i];
                    // Nodes without attributes are skipped silently.
                    if (n.Attributes != null)
                    {
                        // A missing "vo" or "ui" attribute makes GetNamedItem return null, and the
                        // .Value access then throws. The catch logs it and moves on to the next
                        // node. Duplicate keys overwrite earlier pairs.
                        string v = n.Attributes.GetNamedItem("vo").Value;
                        string u = n.Attributes.GetNamedItem("ui").Value;

                        VoUi[u] = v;
                        UiVo[v] = u;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, $"Exception caught trying to Initialize.");
                }
            }
            propertyNode = property;
        }

        public object Vo2Ui(object value)
        {
            object result = null;
            try
            {
                // The lookup key is value.ToString(), so an enum value is matched by its member
                // name. An unknown key or a null value is logged and gives null.
                result = UiVo[value.ToString()];
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Vo2Ui: Exception caught for {{value}}", value);
            }

            return result;
        }

        public object Ui2Vo(object value)
        {
            object result = null;
            try
            {
                // First turns the UI string into the name of a vo constant, then searches for a
                // field with exactly that name.
                string voConstant = VoUi[value.ToString()];

                // The type is looked up by name in this class's assembly only. If it is not found,
                // GetType returns null, the exception is caught and the result is null.
                IReflect T = typeof(MapEnumConvertor).GetTypeInfo().Assembly.GetType(propertyNode.DomainModelNamespace);

                foreach (FieldInfo fieldInfo in T.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (fieldInfo.Name.Equals(voConstant))
                    {
                        // For a const or enum field this is the underlying literal, so an enum
                        // member comes back as its integral value rather than typed as the enum.
                        // If no field name matches, the result stays null.
                        result = fieldInfo.GetRawConstantValue();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Ui2Vo: Exception caught for {value}", value);
            }

            return result;
        }
    }

    /// <summary>
    /// Uses the same pair loading as MapEnumConvertor but keeps the vo value as a string instead of
    /// resolving a field. It ignores the property argument.
    /// </summary>
    internal class MapStringConvertor : IPropertyConvertor
    {
        private Dictionary<string, string> VoUi = new Dictionary<string, string>();
        private Dictionary<string, string> UiVo = new Dictionary<string, string>();

        private static readonly ILogger<MapStringConvertor> _logger = Logger.Create<MapStringConvertor>();

        public void Initialize(List<XmlNode> rNodeList, KmwsProperty property)
        {
            for (int i = 0; i < rNodeList.Count; i++)
            {
                try
                {
                    XmlNode n = rNodeList[i];

                    // A node with no attributes or a missing attribute throws here. The exception
                    // is logged and that node is skipped.
                    String v = n.Attributes.GetNamedItem("vo").Value;
                    String u = n.Attributes.GetNamedItem("ui").Value;

                    VoUi[u] = v;
                    UiVo[v] = u;
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Initialize(): Exception caught while initializing MapStringConvertor:", ex);
                }

            }
        }

        public object Vo2Ui(object value)
        {
            try
            {
                // Looks up by vo string and returns the ui string, or null if the key is unknown.
                return UiVo[value.ToString()];
            }
            catch (Exception ex)
            {
                _logger.LogError($"Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        public object Ui2Vo(object value)
        {
            try
            {
                // Looks up by ui string and returns the vo string, or null if the key is unknown.
                return VoUi[value.ToString()];
            }
            catch (Exception ex)
            {
                _logger.LogError($"Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }
    }
}
