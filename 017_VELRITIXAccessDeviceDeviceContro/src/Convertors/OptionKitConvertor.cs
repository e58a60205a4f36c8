/*
 * Reads the searchable-PDF option kit status out of an engine array of
 * OPTION_KIT_INFORMATION_ENTRY for display, and passes UI values back unchanged. Initialize walks
 * the property's convertor-data nodes. A node with a convertor attribute creates and initializes a
 * nested convertor by reflection, and any other node adds its type attribute to the option list.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Convertor for OPTION_KIT_INFORMATION_ENTRY[]
    /// </summary>
    internal class OptionKitConvertor : IPropertyConvertor
    {
        private static readonly ILogger<OptionKitConvertor> _log = OBROVIK.Utility.Common.Log.Logger.Create<OptionKitConvertor>();

        /// <summary>
        /// Set by each node that carries a convertor attribute, so when several do, the last one
        /// processed is kept.
        /// </summary>
        private IPropertyConvertor _convertor;
          
        private List<string> _options = new List<string>(); 

        #region IPropertyConvertor Members

        public void Initialize(List<XmlNode> convertorDataNodes, KmwsDeviceController.KmwsProperty property)
        {
            for (int i = 0; i < convertorDataNodes.Count; i++)
            {
                try
                {
                    var convertorNode = convertorDataNodes[i];
                    var convertorAttribute = convertorNode.Attributes.GetNamedItem("convertor");
                    if (convertorAttribute != null)
                    {
                        string convertorName = convertorAttribute.Value;
                        // The name is resolved only within this namespace. An unknown name leaves
                        // type null, so CreateInstance throws, and the catch logs it and goes on
                        // with the next node.
                        Type type = Type.GetType(@"VELRITIX.AccessDevice.DeviceController.Convertors." + convertorName);
                        _convertor = (IPropertyConvertor)Activator.CreateInstance(type);
                        _convertor.Initialize(convertorNode.SelectNodesList("convertor-data"), property);
                    }
                    else
                    {
                        var typeAttribute = convertorNode.Attributes.GetNamedItem("type").Value;
                        _options.Add(typeAttribute);
                    }
                }
                catch (Exception ex)
                {
                    _log.LogError("Initialize(): Exception while initializing OptionKitConvertor:", ex);
                }
            }
        }

        public object Vo2Ui(object valueFromEngine)
        {
            // Takes the status of the first entry whose type is SEARCHABLE_PDF_KIT and returns its
            // text form.
            return (valueFromEngine as OPTION_KIT_INFORMATION_ENTRY[]).Where(c => c.type.Equals(OPTION_KIT_TYPE.SEARCHABLE_PDF_KIT)).Select(c => c.status).FirstOrDefault().ToString();
        }

        public object Ui2Vo(object valueFromUI)
        {
            return valueFromUI;
        }

        #endregion
    }
}
