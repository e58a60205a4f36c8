namespace OBROVIK.Utility.Common.Email
{
    /// <summary>
    /// Outcome of sending an e-mail; a failure of the SMTP server is thrown instead.
    /// </summary>
    public class EmailSendResult
    {
        public Reason Reason { get; set; }
    }
}
