namespace OBROVIK.Utility.Common.Validation.Enums
{
    /// <summary>
    /// Rule of the password policy that a password breaks.
    /// </summary>
    public enum PasswordValidationError
    {
        UnsupportedCharacters,
        MissingUppercase,
        MissingLowercase,
        MissingNumbers,
        MissingSymbols,
    }
}
