namespace OBROVIK.Utility.Common.Email
{
    /// <summary>
    /// Why sending an e-mail ended as it did.
    /// </summary>
    public enum Reason
    {
        /// <summary>
        /// The SMTP server accepted the e-mail.
        /// </summary>
        Success,

        /// <summary>
        /// Nothing was sent (the e-mail has no recipient).
        /// </summary>
        Failed,
    }
}
