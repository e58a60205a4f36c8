/*
 * Offers login, logout and status calls whose bodies do no device work: every login method returns
 * a new empty USERTOKEN_ENTRY whatever the arguments, the status is always LOGOUT, GetLastError
 * always returns 0, and the constructor and Logout ignore what they receive.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    public class IndvAuthenticationController
    {
        public IndvAuthenticationController(string ip, string modelname)
        {

        }

        public USERTOKEN_ENTRY Login(string user, string password)
        {
            return new USERTOKEN_ENTRY();
        }

        public USERTOKEN_ENTRY LoginAsLocal(string user, string password)
        {
            return new USERTOKEN_ENTRY();
        }

        public USERTOKEN_ENTRY LoginAsNetwork(string user, string password)
        {
            return new USERTOKEN_ENTRY();
        }

        public AUTHENTICATION_STATUS_TYPE GetCurrentAuthenticationStatusType()
        {
            return AUTHENTICATION_STATUS_TYPE.LOGOUT;
        }

        public void Logout(USERTOKEN_ENTRY token)
        {

        }

        public int GetLastError()
        {
            return 0;
        }
    }
}
