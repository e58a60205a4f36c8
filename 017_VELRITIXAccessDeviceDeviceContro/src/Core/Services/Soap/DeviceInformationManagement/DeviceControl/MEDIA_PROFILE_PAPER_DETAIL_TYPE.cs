using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum MEDIA_PROFILE_PAPER_DETAIL_TYPE
    {

        /// <remarks/>
        DETAILS_PLAIN,

        /// <remarks/>
        DETAILS_CARDBOARD,

        /// <remarks/>
        DETAILS_CONTINUOUS_LONG,

        /// <remarks/>
        DETAILS_CONTINUOUS_SHORT,

        /// <remarks/>
        DETAILS_ENVELOPE,

        /// <remarks/>
        DETAILS_ENVELOPE_PLAIN,

        /// <remarks/>
        DETAILS_ENVELOPE_WINDOW,

        /// <remarks/>
        DETAILS_FULL_CUT_TABS,

        /// <remarks/>
        DETAILS_LABELS,

        /// <remarks/>
        DETAILS_LETTERHEAD,

        /// <remarks/>
        DETAILS_MULTI_PART_FORM,

        /// <remarks/>
        DETAILS_PHOTOGRAPHIC,

        /// <remarks/>
        DETAILS_PRECUT_TABS,

        /// <remarks/>
        DETAILS_STATIONERY,

        /// <remarks/>
        DETAILS_TAB_STOCK,
    }
}
