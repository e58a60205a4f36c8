/*
 * Describes one email: recipients, reply-to addresses, subject, body and attachments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Email
{
    /// <summary>
    /// Email model.
    /// </summary>
    [DataContract(Name = "emailModel")]
    public class EmailModel
    {
        /// <summary>
        /// Addresses are plain string arrays that are null when not set; nothing here checks their
        /// format.
        /// </summary>
        [DataMember(Name = "sendToAddresses")]
        public string[] SendToAddresses { get; set; }

        [DataMember(Name = "replyToAddresses")]
        public string[] ReplyToAddresses { get; set; }

        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Name = "body")]
        public string Body { get; set; }

        /// <summary>
        /// Tells whether Body should be treated as HTML rather than plain text.
        /// </summary>
        [DataMember(Name = "isBodyHtml")]
        public bool IsBodyHtml { get; set; }

        [DataMember(Name = "attachments")]
        public EmailAttachment[] Attachments { get; set; }
    }
}
