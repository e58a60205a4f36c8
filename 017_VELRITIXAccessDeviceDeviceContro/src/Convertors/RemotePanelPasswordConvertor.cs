using System;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    using Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using Core.Services.Soap.DeviceAuthentication;
    using DelegateVoUi;
    using Exceptions;
    using Resources;
    using Resources.Strings;

    /// <summary>
    /// uiConvertor for RemotePanelPasswordConvertor
    /// </summary>
    internal class RemotePanelPasswordConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Not read or written by any member shown here.
        /// </summary>
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        #region IPropertyConvertor Members
        /// <summary>
        /// Initializes this instance
        /// </summary>
        /// <param name="lstNodes">List of nodes</param>
        /// <param name="torlelinProperty">KmwsProperty</param>
        public void Initialize(System.Collections.Generic.List<XmlNode> lstNodes, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// This is used for initializing property with ChildNodes
        /// </summary>
        /// <param name="childNodes">child XmlNodeList</param>
        /// <param name="torlelinProperty">KmwsProperty to which child nodes to be added</param>
        public void InitializeChildNodes(XmlNodeList childNodes, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Vo2Ui converter 
        /// </summary>
        /// <param name="voValue">Value from VO</param>
        /// <returns>Returns the trimmed value</returns>
        public object Vo2Ui(object voValue)
        {
            return voValue.ToString().Trim();
        }

        /// <summary>
        /// Ui2Vo converter 
        /// </summary>
        /// <param name="uiValue">Value from UI</param>
        /// <returns>Returns the trimmed value</returns>
        public object Ui2Vo(object uiValue)
        {
            return uiValue.ToString().Trim();
        }
        #endregion
    }
}
