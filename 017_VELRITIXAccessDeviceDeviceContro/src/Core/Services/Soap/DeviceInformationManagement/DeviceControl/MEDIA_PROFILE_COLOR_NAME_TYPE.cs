using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum MEDIA_PROFILE_COLOR_NAME_TYPE
    {

        /// <remarks/>
        WHITE,

        /// <remarks/>
        BLACK,

        /// <remarks/>
        BLUE,

        /// <remarks/>
        BROWN,

        /// <remarks/>
        BUFF,

        /// <remarks/>
        CYAN,

        /// <remarks/>
        GOLD,

        /// <remarks/>
        GOLDENROD,

        /// <remarks/>
        GRAY,

        /// <remarks/>
        GREEN,

        /// <remarks/>
        IVORY,

        /// <remarks/>
        MAGENTA,

        /// <remarks/>
        MULTI_COLOR,

        /// <remarks/>
        MUSTARD,

        /// <remarks/>
        NO_COLOR,

        /// <remarks/>
        ORANGE,

        /// <remarks/>
        PINK,

        /// <remarks/>
        RED,

        /// <remarks/>
        SILVER,

        /// <remarks/>
        TURQUOISE,

        /// <remarks/>
        VIOLET,

        /// <remarks/>
        YELLOW,

        /// <remarks/>
        ANTIQUEGOLD,

        /// <remarks/>
        AQUA,

        /// <remarks/>
        BRICKRED,

        /// <remarks/>
        CANARY,

        /// <remarks/>
        CHERRY,

        /// <remarks/>
        CORALRED,

        /// <remarks/>
        CREAM,

        /// <remarks/>
        DAFFODIL,

        /// <remarks/>
        EMERALD,

        /// <remarks/>
        FLAMINGO,

        /// <remarks/>
        FUCHSIA,

        /// <remarks/>
        GRAPE,

        /// <remarks/>
        ICEBLUE,

        /// <remarks/>
        INTENSIVEYELLOW,

        /// <remarks/>
        LAVENDER,

        /// <remarks/>
        LEMON,

        /// <remarks/>
        LILAC,

        /// <remarks/>
        LIME,

        /// <remarks/>
        MANILLA,

        /// <remarks/>
        MEDIUMBLUE,

        /// <remarks/>
        MEDIUMGREEN,

        /// <remarks/>
        NATURAL,

        /// <remarks/>
        NEONGREEN,

        /// <remarks/>
        NEONORANGE,

        /// <remarks/>
        NEONPINK,

        /// <remarks/>
        NEONYELLOW,

        /// <remarks/>
        OLDGOLD,

        /// <remarks/>
        ORCHID,

        /// <remarks/>
        OTHER,

        /// <remarks/>
        PALEBLUE,

        /// <remarks/>
        PEACH,

        /// <remarks/>
        PAPPERMINT,

        /// <remarks/>
        PERIWINKLE,

        /// <remarks/>
        PUMPKIN,

        /// <remarks/>
        PURPLE,

        /// <remarks/>
        SALMON,

        /// <remarks/>
        SMOKE,

        /// <remarks/>
        SPRINGGREEN,

        /// <remarks/>
        SUNYELLOW,

        /// <remarks/>
        TAN,

        /// <remarks/>
        VANILLA,

        /// <remarks/>
        WATERBLUE,
    }
}
