namespace OBROVIK.Utility.DomainModel.Auth.Enums
{
    /// <summary>
    /// Why a user has to change the password at the next login.
    /// </summary>
    public enum PasswordChangeReason
    {
        NoChanges,
        PasswordPolicySettingsChanged,
        PasswordExpired,
    }
}
