/*
 * Records whether a setting is a password and whether it is a file password; both flags default to
 * false and are fixed after construction.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class PasswordPropertyInfo
    {
        #region Constructors

        public PasswordPropertyInfo(bool isPassword = false, bool isFilePassword = false)
        {
            IsPassword = isPassword;
            IsFilePassword = isFilePassword;
        }

        #endregion

        #region Publics

        public bool IsPassword { get; private set; }
        public bool IsFilePassword { get; private set; }

        #endregion
    }
}
