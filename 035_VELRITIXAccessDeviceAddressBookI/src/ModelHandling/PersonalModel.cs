/*
 * Groups the field descriptions for one personal address entry: name and subname, recipient,
 * company, department, Keisyou, e-mail, FTP and SMB connection fields, fax fields including
 * encryption settings, and Internet fax options, followed by four integer settings. All members
 * are auto-properties, so each FieldDescription stays null and each int stays 0 until a caller
 * sets it. The class does no validation and does not link one member to another.
 */
using VELRITIX.AccessDevice.AddressBookController.Common;
using VELRITIX.Utility.DomainModel.Field;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling
{
    public class PersonalModel
    {
        public FieldDescription Name { get; set; }
        public FieldDescription Subname { get; set; }
        public FieldDescription Recipient { get; set; }
        public FieldDescription Company { get; set; }
        public FieldDescription Department { get; set; }
        public FieldDescription Keisyou { get; set; }
        public FieldDescription Email { get; set; }
        /// <summary>
        /// FTP and SMB each carry their own hostname, path, login, password and port descriptions,
        /// so the two sets are filled separately.
        /// </summary>
        public FieldDescription FtpHostname { get; set; }
        public FieldDescription FtpPath { get; set; }
        public FieldDescription FtpLogin { get; set; }
        public FieldDescription FtpPassword { get; set; }
        public FieldDescription FtpPort { get; set; }
        public FieldDescription SmbHostname { get; set; }
        public FieldDescription SmbPath { get; set; }
        public FieldDescription SmbLogin { get; set; }
        public FieldDescription SmbPassword { get; set; }
        public FieldDescription SmbPort { get; set; }
        public FieldDescription FaxNumber { get; set; }
        public FieldDescription FaxSpeed { get; set; }
        public FieldDescription FaxECM { get; set; }
        public FieldDescription FaxSubaddress { get; set; }
        public FieldDescription FaxPassword { get; set; }
        public FieldDescription FaxEncKey { get; set; }
        public FieldDescription FaxEncBox { get; set; }
        public FieldDescription FaxEncBoxNumber { get; set; }
        public FieldDescription IFaxAddress { get; set; }
        public FieldDescription IFaxMode { get; set; }
        public FieldDescription IFaxFileFormat { get; set; }
        public FieldDescription IFaxSendResolution { get; set; }
        public FieldDescription IFaxPapersize { get; set; }
        public FieldDescription IFaxSendType { get; set; }
        /// <summary>
        /// These integers sit beside the field descriptions rather than inside them; FaxIndependent
        /// also appears on IndividualAddressModel, and nothing here keeps the two in step.
        /// </summary>
        public int FaxCapability { get; set; }
        public int IFaxCapability { get; set; }
        public int FaxIndependent { get; set; }
        public int SmimeCertificate { get; set; }
    }
}
