/*
 * Integer setting read from kmTDRSdeviceAgentConnectionMode as property 60018, with values mapped
 * through ConnectionMode.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class ConnectionModeOp : TemplateIntOp
{
    public ConnectionModeOp()
        : base(60018, "kmTDRSdeviceAgentConnectionMode", 1, typeof(ConnectionMode))
    {
    }
}
