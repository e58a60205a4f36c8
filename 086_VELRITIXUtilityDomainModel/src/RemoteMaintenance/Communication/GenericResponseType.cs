using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("response", Namespace = "", IsNullable = false)]

    [System.Xml.Serialization.XmlInclude(typeof(GetTaskResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(POST_TASK_RESPONSE_ENTRY))]
    [System.Xml.Serialization.XmlInclude(typeof(GET_PACKAGES_RESPONSE_ENTRY))]
    [System.Xml.Serialization.XmlInclude(typeof(AccessCodeRequest))]
    [System.Xml.Serialization.XmlInclude(typeof(XMPP_RESPONSE_ENTRY))]
    [System.Xml.Serialization.XmlInclude(typeof(PostMaintenanceModeSettingResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(PostDeviceConsumableResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(PostDeviceCountersResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(GetDeviceLogsResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(GetSnapshotResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(GetPanelScreenResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(PostDigitalNoteResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(GetDigitalNoteResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(GetDevicesResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(PostDevicesResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(GetAgentResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(PostAgentsResponse))]
    [System.Xml.Serialization.XmlInclude(typeof(GetTokenResponse))]
    public abstract class GenericResponseType
    {
    }
}
