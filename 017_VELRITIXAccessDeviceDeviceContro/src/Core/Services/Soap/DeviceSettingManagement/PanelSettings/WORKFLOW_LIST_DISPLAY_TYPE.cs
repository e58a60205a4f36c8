namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    /// <summary>
    /// The list a workflow is shown in on the panel (the copy list holds programs).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum WORKFLOW_LIST_DISPLAY_TYPE
    {
        /// <remarks/>
        WORKFLOWS_LIST_FOR_COPY,
    }
}
