/*
 * Mutable description of the device to register: id, IsCcrx flag, WSDL credentials and adaptor
 * parameters, each a plain get/set over a private field.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.Utility.DomainModel.Device;

public class RegistrationDevice
{
    private string id;
    private bool isCcrx;
    private RegistrationCredentials wsdlCredentials;
    private DeviceAdaptorParams adaptorParams;

    public string Id
    {
        get => this.id;
        set => this.id = value;
    }

    /// <summary>
    /// HttpDeviceRegistrationController's constructor overwrites this from its login controller;
    /// its worker and probe choices read it back.
    /// </summary>
    public bool IsCcrx
    {
        get => this.isCcrx;
        set => this.isCcrx = value;
    }

    public RegistrationCredentials WsdlCredentials
    {
        get => this.wsdlCredentials;
        set => this.wsdlCredentials = value;
    }

    public DeviceAdaptorParams AdaptorParams
    {
        get => this.adaptorParams;
        set => this.adaptorParams = value;
    }
}
