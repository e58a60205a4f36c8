using System.IO;

namespace OBROVIK.Utility.DomainModel.Email
{
    /// <summary>
    /// A file attached to an e-mail: the name shown to the recipient and its content.
    /// </summary>
    public class EmailAttachment
    {
        public EmailAttachment()
        {
        }

        public EmailAttachment(string fileName, Stream content)
        {
            FileName = fileName;
            Content = content;
        }

        public string FileName { get; set; }

        public Stream Content { get; set; }
    }
}
