/*
 * Plain data holder: every member is an auto-property with a public getter and setter, so it runs
 * no logic. Unset members stay at their defaults, which are null for each FieldDescription and 0
 * for the three ints, and whoever fills the object decides which fields are set.
 */
namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    /// <summary>
    /// Field descriptions for one contact of the common address book across e-mail, FTP, SMB, fax
    /// and internet fax destinations. The capability flags are 0 and the fields null when the
    /// catalogue has no personal-list for the device.
    /// </summary>
    public class PersonalModel
    {
        /// <summary>
        /// Name through Keisyou describe the contact itself rather than a destination; the groups
        /// that follow are e-mail, FTP, SMB, fax and internet fax, in that order.
        /// </summary>
        public FieldDescription Name { get; set; }
        public FieldDescription Subname { get; set; }
        public FieldDescription Recipient { get; set; }
        public FieldDescription Company { get; set; }
        public FieldDescription Department { get; set; }
        public FieldDescription Keisyou { get; set; }
        public FieldDescription Email { get; set; }
        /// <summary>
        /// FTP and SMB each get the same five fields: host name, path, login, password and port.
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
        /// Plain ints with no named values shown; never setting them leaves 0, which is the
        /// no-personal-list case.
        /// </summary>
        public int FaxCapability { get; set; }
        public int IFaxCapability { get; set; }
        public int FaxIndependent { get; set; }
    }
}
