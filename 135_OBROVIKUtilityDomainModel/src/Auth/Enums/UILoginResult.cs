namespace OBROVIK.Utility.DomainModel.Auth.Enums
{
    /// <summary>
    /// The outcome of a login, as the sign-in page shows it.
    /// </summary>
    public enum UILoginResult
    {
        /// <summary>Signed in.</summary>
        Success,

        /// <summary>Unknown login or wrong password.</summary>
        AccessDenied,

        /// <summary>The account is locked; an administrator unlocks it.</summary>
        UserLocked,

        /// <summary>Too many failed logins in a row; the login is refused for a while.</summary>
        TooManyAttempts,

        /// <summary>A new password is required and none was given: the login is to be repeated with one.</summary>
        LoginCancelled,

        /// <summary>The new password breaks the password policy.</summary>
        PasswordPolicyNotSatisfied,
    }
}
