using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum MEDIA_PROFILE_HOLE_TYPE
    {

        /// <remarks/>
        NONE,

        /// <remarks/>
        S_GENERIC,

        /// <remarks/>
        GENERIC_2HOLE,

        /// <remarks/>
        DIN_2HOLE,

        /// <remarks/>
        ISO_2HOLE,

        /// <remarks/>
        US_2HOLE_A,

        /// <remarks/>
        US_2HOLE_B,

        /// <remarks/>
        GENERIC_3HOLE,

        /// <remarks/>
        US_3HOLE,

        /// <remarks/>
        GENERIC_4HOLE,

        /// <remarks/>
        DIN_4HOLE_A4,

        /// <remarks/>
        DIN_4HOLE_A5,

        /// <remarks/>
        SWEDISH_4HOLE,

        /// <remarks/>
        US_4HOLE,

        /// <remarks/>
        GENERIC_5HOLE,

        /// <remarks/>
        US_5HOLE_A,

        /// <remarks/>
        US_5HOLE_B,

        /// <remarks/>
        US_5HOLE_C,

        /// <remarks/>
        GENERIC_6HOLE,

        /// <remarks/>
        NORWEGIAN_4ROUND,

        /// <remarks/>
        DIN_6HOLE_A5,

        /// <remarks/>
        GENERIC_7HOLE,

        /// <remarks/>
        US_7HOLE_A,

        /// <remarks/>
        US_7HOLE_B,

        /// <remarks/>
        US_7HOLE_C,

        /// <remarks/>
        _7ROUND,

        /// <remarks/>
        US_PLASTIC_COMB,

        /// <remarks/>
        EUROPEAN_PLASTIC_COMB,

        /// <remarks/>
        WIRE_COMB_ROUND,

        /// <remarks/>
        WIRE_COMB_SQUARE,

        /// <remarks/>
        WIRE_COMB_SQUARE_SMALL,

        /// <remarks/>
        SPIRAL_BINDING,
    }
}
