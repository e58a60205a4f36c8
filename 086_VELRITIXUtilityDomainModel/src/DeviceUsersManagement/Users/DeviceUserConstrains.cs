/*
 * Holds default language, keyboard and screen strings plus device capability flags, on top of
 * whatever DefaultDeviceUserConstrains holds. Unlike DeviceUser, its properties carry no
 * DataMember or FromForm names of their own.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    public class DeviceUserConstrains: DefaultDeviceUserConstrains
    {
        //Screen list             
        public string DefaultLanguage { get; set; }
        public string DefaultKeyboardLanguage { get; set; }
        public string DefaultScreen { get; set; }
        public string DefaultScreenForFavAppl { get; set; }

        //Constrains user
        public string DefaultScreenForSendFax { get; set; }
        public bool SupportFaxTxByDevice { get; set; }
        public bool SupportFaxMemoryReception { get; set; }
        public bool SupportStoreInBoxByDevice { get; set; }

        public bool IsCloudAccessModeOn { get; set; }
    }
}
