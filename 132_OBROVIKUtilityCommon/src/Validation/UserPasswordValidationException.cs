namespace OBROVIK.Utility.Common.Validation
{
    /// <summary>
    /// A user password is not acceptable (for example empty); the message is the text key shown
    /// to the user.
    /// </summary>
    public class UserPasswordValidationException : Exception
    {
        public UserPasswordValidationException(string message)
            : base(message)
        {
        }

        public UserPasswordValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
