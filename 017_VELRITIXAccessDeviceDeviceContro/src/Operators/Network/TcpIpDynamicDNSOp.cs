using VELRITIX.AccessDevice.DeviceController.Core.Properties;

namespace VELRITIX.AccessDevice.DeviceController.Operators.Network
{
    /// <summary>
    /// This template class will get and set the dynamic DNS setting
    /// according to PropId.
    /// </summary>
    public class TcpIpDynamicDNSOp : TemplateIntOp
    {
        const int kmNetworkIndex = 1;

        /// <summary>
        /// Property 10320 is read on network index 1 with an empty key, and its value is mapped
        /// through ON3OFF4.
        /// </summary>
        public TcpIpDynamicDNSOp() :
            base(10320, "", kmNetworkIndex, typeof(ON3OFF4))
        {

        }
    }
}
