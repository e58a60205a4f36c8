using OBROVIK.Utility.Common.Validation.Enums;

namespace OBROVIK.Utility.Common.Validation
{
    /// <summary>
    /// A user password breaks a rule of the password policy.
    /// </summary>
    public class PasswordPolicyNotSatisfiedException : UserPasswordValidationException
    {
        public PasswordPolicyNotSatisfiedException(PasswordValidationError error, string message)
            : base(message)
        {
            Error = error;
        }

        public PasswordPolicyNotSatisfiedException(string message, PasswordValidationError error)
            : this(error, message)
        {
        }

        /// <summary>
        /// The rule broken.
        /// </summary>
        public PasswordValidationError Error { get; private set; }
    }
}
