namespace OBROVIK.Utility.Common.Security.Abstract
{
    /// <summary>
    /// Reversible encryption of text, used for passwords and keys stored by the program.
    /// </summary>
    public interface IEncryption
    {
        /// <summary>
        /// Null stays null.
        /// </summary>
        string Encrypt(string plainText);

        /// <summary>
        /// Null stays null; text that was not made by <see cref="Encrypt"/> throws.
        /// </summary>
        string Decrypt(string cipherText);
    }
}
