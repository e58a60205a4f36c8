using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <remarks/>
    public enum MEDIA_PROFILE_FEED_DIRECTION_TYPE
    {

        /// <remarks/>
        LEF,

        /// <remarks/>
        SEF,
    }
}
