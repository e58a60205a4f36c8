/*
 * Stores a base address string handed to the constructor in a private field.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpsServer
{
    public class BaseParamsHTTPS
    {
        string _baseAddress;

        public BaseParamsHTTPS(string baseAddress)
        {
            _baseAddress = baseAddress;
        }
    }
}
