using OBROVIK.Utility.DomainModel.Validation.RegexUtilities;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.FieldChecker
{
    /// <summary>
    /// Checks an e-mail field: empty passes (the e-mail is optional), anything else must be one
    /// address.
    /// </summary>
    internal class MailTextBoxCheker : ITextChecker
    {
        private static readonly EmailValidator Validator = new EmailValidator();

        public bool Check(string value)
        {
            return string.IsNullOrEmpty(value) || Validator.IsValidEmail(value);
        }
    }
}
