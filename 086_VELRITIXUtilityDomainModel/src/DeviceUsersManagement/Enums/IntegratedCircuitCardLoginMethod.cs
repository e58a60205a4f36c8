/*
 * How an IC card login is confirmed: none, password or PIN.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums
{
    public enum IntegratedCircuitCardLoginMethod
    {
        Off = 0,
        UsePassword = 1,
        UsePin = 2
    }
}
