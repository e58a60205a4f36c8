/*
 * Three direct-login outcomes, including that no login was needed.
 */
namespace VELRITIX.AccessDevice.DeviceController.LoginController
{
    public enum DirectLoginResult
    {
        LoginNotRequired,

        Success,

        Failed
    }
}
