/*
 * Reads per-model address book limits from an XML configuration file and turns them into
 * AddressBookIndividualModel objects. BaseHandler.Init loads the file, which is resolved next to
 * the executing assembly, into a shared XmlDocument once. CheckModel and GetDABModel both need
 * that document and throw through ThrowNotInitedException when Init has not run. GetDABModel finds
 * a model element by its name attribute, climbs to the element two levels above it, and copies
 * that element's attributes and its personal, group, individual and bravalia lists into a new
 * model and its sub-models. Each built model is cached by name in the handler, so a given name is
 * parsed into a model only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling
{
    // ***************************************************************
    // Address Book Individual Model Group Handler
    // ***************************************************************

    [System.Runtime.Serialization.DataContract(Name = "AddressBookIndividualConstraints")]
    public class AddressBookIndividualModel
    {
        /// <summary>
        /// Holds the generation read from the id attribute of the element above the matched model.
        /// Enum.Parse accepts either a member name or its number: Unknown is 0 and the rest count
        /// up in order, so both "WC2" and "3" give WC2. A model whose element has no id stays
        /// Unknown.
        /// </summary>
        public enum DeviceGenerations
        {
            Unknown = 0,
            SF,
            WC1,
            WC2,
            WC3,
            GDI2,
            GDI3
        }

        /// <summary>
        /// These fields hold the limits and flags of one device model. This handler fills only the
        /// Max* limits, BasedModelName, DeviceGeneration and the four sub-models. The Count*
        /// values, SupportSubname and the fax, iFax, encryption-key and keisyou flags are never set
        /// here and keep their defaults.
        /// </summary>
        private int _maxIndivAddress;
        private int _countIndivAddress;
        private int _maxCommonAddbooks;
        private int _maxPersons;
        private int _countPersonalAddress;
        private int _maxGroups;
        private int _maxPersonsInGroup;
        private int _countGroupAddress;
        private string _basedModelName;
        private DeviceGenerations _deviceGeneration;

        private PersonalModel _personalModel;
        private GroupModel _groupModel;
        private BRAVALIAModel _bravaliaModel;
        private IndividualAddressModel _individualAddressModel;

        private int _maxOneTouchKeys;
        private int _maxSpecifiedUsers;
        private bool _supportSubname;
        private bool _isFaxSupported;
        private bool _isIFaxActivated;
        private bool _isFaxEncryptionKeySupported;
        private bool _isKeisyouSupported;

        /// <summary>
        /// Creates empty personal, group and individual sub-models so that InflateDABModel can fill
        /// their properties without null checks. BravaliaModel is not created here and stays null
        /// until it is assigned. Serializers that skip constructors, such as
        /// DataContractSerializer, leave all four sub-models as whatever the data supplies.
        /// </summary>
        public AddressBookIndividualModel()
        {
            PersonalModel = new PersonalModel();
            GroupModel = new GroupModel();
            IndividualAddressModel = new IndividualAddressModel();
        }

        /// <summary>
        /// DataMember names fix the serialized key of each property independently of its C# name.
        /// Most keys are the camel-case property name, but PersonalModel is written as
        /// contactsModel.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "maxIndivAddress")]
        public int MaxIndivAddress
        {
            get => _maxIndivAddress;
            set => _maxIndivAddress = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "countIndivAddress")]
        public int CountIndivAddress
        {
            get => _countIndivAddress;
            set => _countIndivAddress = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "maxCommonAddbooks")]
        public int MaxCommonAddbooks
        {
            get => _maxCommonAddbooks;
            set => _maxCommonAddbooks = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "maxPersons")]
        public int MaxPersons
        {
            get => _maxPersons;
            set => _maxPersons = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "countPersonalAddress")]
        public int CountPersonalAddress
        {
            get => _countPersonalAddress;
            set => _countPersonalAddress = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "maxGroups")]
        public int MaxGroups
        {
            get => _maxGroups;
            set => _maxGroups = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "maxPersonsInGroup")]
        public int MaxPersonsInGroup
        {
            get => _maxPersonsInGroup;
            set => _maxPersonsInGroup = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "countGroupAddress")]
        public int CountGroupAddress
        {
            get => _countGroupAddress;
            set => _countGroupAddress = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "basedModelName")]
        public string BasedModelName
        {
            get => _basedModelName;
            set => _basedModelName = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "deviceGeneration")]
        public DeviceGenerations DeviceGeneration
        {
            get => _deviceGeneration;
            set => _deviceGeneration = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "contactsModel")]
        public PersonalModel PersonalModel
        {
            get => _personalModel;
            set => _personalModel = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "groupModel")]
        public GroupModel GroupModel
        {
            get => _groupModel;
            set => _groupModel = value;
        }

        /// <summary>
        /// This is the only sub-model that the constructor does not create, so it is null on a
        /// freshly constructed instance.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "bravaliaModel")]
        public BRAVALIAModel BravaliaModel
        {
            get => _bravaliaModel;
            set => _bravaliaModel = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "individualAddressModel")]
        public IndividualAddressModel IndividualAddressModel
        {
            get => _individualAddressModel;
            set => _individualAddressModel = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "maxOneTouchKeys")]
        public int MaxOneTouchKeys
        {
            get => _maxOneTouchKeys;
            set => _maxOneTouchKeys = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "maxSpecifiedUsers")]
        public int MaxSpecifiedUsers
        {
            get => _maxSpecifiedUsers;
            set => _maxSpecifiedUsers = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "supportSubname")]
        public bool SupportSubname
        {
            get => _supportSubname;
            set => _supportSubname = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "isFaxSupported")]
        public bool IsFaxSupported
        {
            get => _isFaxSupported;
            set => _isFaxSupported = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "isIFaxActivated")]
        public bool IsIFaxActivated
        {
            get => _isIFaxActivated;
            set => _isIFaxActivated = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "isFaxEncryptionKeySupported")]
        public bool IsFaxEncryptionKeySupported
        {
            get => _isFaxEncryptionKeySupported;
            set => _isFaxEncryptionKeySupported = value;
        }

        [System.Runtime.Serialization.DataMember(Name = "isKeisyouSupported")]
        public bool IsKeisyouSupported
        {
            get => _isKeisyouSupported;
            set => _isKeisyouSupported = value;
        }
    }

    /// <summary>
    /// Gets file loading and the shared XmlDocument from BaseHandler and adds the file name, the
    /// model lookups and the cache. Calls must come after Init, and the document is never reloaded,
    /// so models reflect the file as it was read by the first Init.
    /// </summary>
    public class AddressBookIndividualModelGroupHandler : BaseHandler
    {
        #region constants

        // Constants
        private const string TAG_PERSONAL_LIST = "personal-list";
        /// <summary>
        /// These are child element names looked up directly under the element two levels above a
        /// matched model. A missing list leaves the matching sub-model at its default.
        /// </summary>
        private const string TAG_GROUP_LIST = "group-list";
        private const string TAG_INDIVIDUAL_LIST = "individual-list";
        private const string TAG_BRAVALIA_LIST = "bravalia-list";

        private const string ATTR_NAME = "name";
        /// <summary>
        /// This attribute on the generation element holds the DeviceGenerations member name or
        /// number.
        /// </summary>
        private const string ATTR_MODEL_ID = "id";
        /// <summary>
        /// GetFieldDescription reads these attributes from each field element: len becomes an
        /// integer length, while chars and jckchars are kept as raw strings.
        /// </summary>
        private const string ATTR_LENGTH = "len";
        private const string ATTR_CHARACTERS = "chars";
        private const string ATTR_JCHKLOCALE_CHARACTERS = "jckchars";

        // Model attributes
        private const string ATTR_MODEL_GROUP_INDIVIDUAL_LENGTH = "max-indv-address-books";
        /// <summary>
        /// These are attributes on the generation element, each parsed as an integer.
        /// max-local-users fills MaxSpecifiedUsers and max-indv-address-books fills
        /// MaxIndivAddress. The fax-capability, ifax-capability, fax-independent, smime-certificate
        /// and A4 keys are read from personal-list instead.
        /// </summary>
        private const string ATTR_MODEL_GROUP_COMMON_LENGTH = "max-common-address-books";
        private const string ATTR_MODEL_GROUP_USERS_LENGTH = "max-local-users";
        private const string ATTR_MODEL_GROUP_PERSONAL_LENGTH = "max-persons";
        private const string ATTR_MODEL_GROUP_GROUP_LENGTH = "max-groups";
        private const string ATTR_MODEL_GROUP_PERSONGROUP_LENGTH = "max-persons-in-group";
        private const string ATTR_MODEL_GROUP_ONETOUCH_LENGTH = "max-onetouchkeys";
        private const string ATTR_MODEL_GROUP_FAX = "fax-capability";
        private const string ATTR_MODEL_GROUP_IFAX = "ifax-capability";
        private const string ATTR_MODEL_GROUP_FAX_INDEPENDENT = "fax-independent";
        private const string ATTR_MODEL_GROUP_SMIME_CERTIFICATE = "smime-certificate";
        private const string ATTR_MODEL_GROUP_A4 = "A4";

        // Personal model attributes
        private const string ATTR_MODEL_PERSONAL_NAME = "name";
        /// <summary>
        /// These are values of the name attribute on children of personal-list, and each one is
        /// routed to a single PersonalModel property. ATTR_MODEL_PERSONAL_NAME also serves as the
        /// attribute key itself, so a child with name="name" fills PersonalModel.Name.
        /// </summary>
        private const string ATTR_MODEL_PERSONAL_SUBNAME = "subname";
        private const string ATTR_MODEL_PERSONAL_RECIPIENT = "recipient";
        private const string ATTR_MODEL_PERSONAL_COMPANY = "company";
        private const string ATTR_MODEL_PERSONAL_DEPARTMENT = "department";
        private const string ATTR_MODEL_PERSONAL_KEISYOU = "keisyou";
        private const string ATTR_MODEL_PERSONAL_EMAIL = "email";
        private const string ATTR_MODEL_PERSONAL_FTP_SERVER = "ftp_hostname";
        private const string ATTR_MODEL_PERSONAL_FTP_PATH = "ftp_path";
        private const string ATTR_MODEL_PERSONAL_FTP_LOGIN = "ftp_login";
        private const string ATTR_MODEL_PERSONAL_FTP_PASSWORD = "ftp_password";
        private const string ATTR_MODEL_PERSONAL_FTP_PORT = "ftp_port";
        private const string ATTR_MODEL_PERSONAL_SMB_SERVER = "smb_hostname";
        private const string ATTR_MODEL_PERSONAL_SMB_PATH = "smb_path";
        private const string ATTR_MODEL_PERSONAL_SMB_LOGIN = "smb_login";
        private const string ATTR_MODEL_PERSONAL_SMB_PASSWORD = "smb_password";
        private const string ATTR_MODEL_PERSONAL_SMB_PORT = "smb_port";
        private const string ATTR_MODEL_PERSONAL_FAX_NUMBER = "fax_number";
        private const string ATTR_MODEL_PERSONAL_FAX_SPEED = "fax_startspeed";
        private const string ATTR_MODEL_PERSONAL_FAX_ECM = "fax_ecm";
        private const string ATTR_MODEL_PERSONAL_FAX_SUBADDRESS = "fax_subaddress";
        private const string ATTR_MODEL_PERSONAL_FAX_PASSWORD = "fax_password";
        private const string ATTR_MODEL_PERSONAL_FAX_ENCKEY = "fax_encryptkey";
        private const string ATTR_MODEL_PERSONAL_FAX_ENCBOX = "fax_encryptbox";
        private const string ATTR_MODEL_PERSONAL_FAX_ENCBOX_NUMBER = "fax_encryptboxnum";
        private const string ATTR_MODEL_PERSONAL_IFAX_ADDRESS = "ifax_address";
        private const string ATTR_MODEL_PERSONAL_IFAX_MODE = "ifax_mode";
        private const string ATTR_MODEL_PERSONAL_IFAX_FILEFORMAT = "ifax_fileformat";
        private const string ATTR_MODEL_PERSONAL_IFAX_SENDRESOLUTION = "ifax_sendresolution";
        private const string ATTR_MODEL_PERSONAL_IFAX_PAPERSIZE = "ifax_papersize";
        private const string ATTR_MODEL_PERSONAL_IFAX_SENDTYPE = "ifax_sending_modetype";

        // Group model attributes
        private const string ATTR_MODEL_GROUP_MAX_EMAIL = "max-email";
        /// <summary>
        /// The max-* values and fax-independent are attributes of group-list itself. name, subname
        /// and membername are name values of its children.
        /// </summary>
        private const string ATTR_MODEL_GROUP_MAX_FTP_SMB = "max-ftp-smb";
        private const string ATTR_MODEL_GROUP_MAX_FAX = "max-fax";
        private const string ATTR_MODEL_GROUP_MAX_IFAX = "max-ifax";
        private const string ATTR_MODEL_GROUPLIST_FAX_INDEPENDENT = "fax-independent";
        private const string ATTR_MODEL_GROUP_NAME = "name";
        private const string ATTR_MODEL_GROUP_SUBNAME = "subname";
        private const string ATTR_MODEL_GROUP_RELATED_NAME = "membername";

        // Individual model attributes
        private const string ATTR_MODEL_INDIVIDUAL_SUPPORT = "support";
        /// <summary>
        /// These are name values of children of individual-list. The sharing child also has its own
        /// child values collected into AllSharingTypes.
        /// </summary>
        private const string ATTR_MODEL_INDIVIDUAL_NAME = "name";
        private const string ATTR_MODEL_INDIVIDUAL_SUBNAME = "subname";
        private const string ATTR_MODEL_INDIVIDUAL_SHARING = "sharing";

        // Bravalia model attributes
        private const string ATTR_MODEL_BRAVALIA_READ_CONTACTS = "read-contacts";
        /// <summary>
        /// These are attributes of bravalia-list. The read, add, edit and del keys are parsed as
        /// integers, while support-onetouchkeys and show-onetouchkey-name are parsed as booleans.
        /// </summary>
        private const string ATTR_MODEL_BRAVALIA_READ_GROUPS = "read-groups";
        private const string ATTR_MODEL_BRAVALIA_ADD_CONTACTS = "add-contacts";
        private const string ATTR_MODEL_BRAVALIA_ADD_GROUPS = "add-groups";
        private const string ATTR_MODEL_BRAVALIA_EDIT_CONTACTS = "edit-contacts";
        private const string ATTR_MODEL_BRAVALIA_EDIT_GROUPS = "edit-groups";
        private const string ATTR_MODEL_BRAVALIA_DEL_CONTACTS = "del-contacts";
        private const string ATTR_MODEL_BRAVALIA_DEL_GROUPS = "del-groups";
        private const string ATTR_MODEL_BRAVALIA_SUPPORT_ONETOUCH = "support-onetouchkeys";
        private const string ATTR_MODEL_BRAVALIA_READ_ONETOUCH = "read-onetouchkeys";
        private const string ATTR_MODEL_BRAVALIA_ADD_ONETOUCH = "add-onetouchkeys";
        private const string ATTR_MODEL_BRAVALIA_EDIT_ONETOUCH = "edit-onetouchkeys";
        private const string ATTR_MODEL_BRAVALIA_DEL_ONETOUCH = "del-onetouchkeys";
        private const string ATTR_MODEL_BRAVALIA_SHOW_ONETOUCH_NAME = "show-onetouchkey-name";

        // XPath expressions
        private const string XPATH_MODEL_FORMAT = "//model[@name='{0}']";

        #endregion

        /// <summary>
        /// Caches inflated models keyed by the requested name, compared case-sensitively. Entries
        /// are never removed. A name with no matching model is stored with a null value, so later
        /// lookups for it return null without searching the document again.
        /// </summary>
        private Dictionary<string, AddressBookIndividualModel> _abmodels;
        /// <summary>
        /// Set from the A4 attribute of personal-list during inflation and stored on the handler
        /// rather than on the model. It holds the value from the most recent inflation that had the
        /// attribute and is 0 before any such inflation. It is not touched when GetDABModel returns
        /// a cached model.
        /// </summary>
        public int A4Model;

        /// <summary>
        /// Only names the configuration file. The document stays null until Init is called, and
        /// every lookup made before that throws.
        /// </summary>
        public AddressBookIndividualModelGroupHandler()
        {
            _abmodels = new Dictionary<string, AddressBookIndividualModel>();
            HANDLER_FILENAME = @"Conf\AddressBookIndividual\IndividualAddressModelGroup.xml";
        }

        /// <summary>
        /// Answers whether any model element with this name attribute exists anywhere in the
        /// document. It neither inflates nor caches the model, so each call runs one XPath search.
        /// </summary>
        public bool CheckModel(String modeName)
        {
            if (null == document)
                ThrowNotInitedException(this);

            // String.Format places the name between the quotes of the pattern, so "ABC" becomes
            // //model[@name='ABC']. The leading // lets the match sit at any depth.
            XmlNode e = document.SelectSingleNode(String.Format(XPATH_MODEL_FORMAT, modeName));
            return (e != null);
        }

        /// <summary>
        /// Returns the cached model for the name, inflating it on the first request. All callers
        /// share the same instance, so changes made by one caller are seen by later ones. A null
        /// name throws ArgumentNullException from the dictionary lookup, and an unknown name yields
        /// null, which is also cached.
        /// </summary>
        public AddressBookIndividualModel GetDABModel(string pBasedModelName)
        {
            if (!_abmodels.ContainsKey(pBasedModelName))
                _abmodels[pBasedModelName] = InflateDABModel(pBasedModelName);
            return _abmodels[pBasedModelName];
        }

        /// <summary>
        /// Builds a model from the first model element whose name attribute matches, or returns
        /// null when nothing matches. A parse error in any attribute throws out of this method
        /// before GetDABModel stores anything, so that name stays uncached and a later call tries
        /// again.
        /// </summary>
        private AddressBookIndividualModel InflateDABModel(string pBasedModelName)
        {
            AddressBookIndividualModel model = null;
            if (null == document)
                ThrowNotInitedException(this);

            // If several model elements share a name, SelectSingleNode returns the first in
            // document order and the others are never read.
            XmlNode o = document.SelectSingleNode(String.Format(XPATH_MODEL_FORMAT, pBasedModelName));
            if (o != null)
            {
                model = new AddressBookIndividualModel();
                model.BasedModelName = pBasedModelName;

                // Limits live on the element two levels above the matched model. Every model under
                // the same ancestor therefore gets identical limits and sub-models, and only
                // BasedModelName differs between them.
                XmlNode eModel = o.ParentNode.ParentNode;

                /* BaseModel */
                XmlAttribute attrBaseId = eModel.Attributes[ATTR_MODEL_ID];
                if (attrBaseId != null)
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // outside DeviceGenerations, such as "wc2".
                    AddressBookIndividualModel.DeviceGenerations v = (AddressBookIndividualModel.DeviceGenerations)Enum.Parse(typeof(AddressBookIndividualModel.DeviceGenerations), attrBaseId.Value);
                    model.DeviceGeneration = v;
                }

                /* Model Group object Settings */
                XmlAttribute attrGroupIndiv = eModel.Attributes[ATTR_MODEL_GROUP_INDIVIDUAL_LENGTH];
                if (attrGroupIndiv != null)
                {
                    // Every limit below follows the same pattern. A missing attribute leaves the
                    // property at 0, while a present but non-numeric value such as "ten" throws
                    // FormatException and aborts the whole inflation.
                    model.MaxIndivAddress = Convert.ToInt32(attrGroupIndiv.Value);
                }

                XmlAttribute attrGroupCommon = eModel.Attributes[ATTR_MODEL_GROUP_COMMON_LENGTH];
                if (attrGroupCommon != null)
                {
                    model.MaxCommonAddbooks = Convert.ToInt32(attrGroupCommon.Value);
                }

                XmlAttribute attrGroupPersons = eModel.Attributes[ATTR_MODEL_GROUP_PERSONAL_LENGTH];
                if (attrGroupPersons != null)
                {
                    model.MaxPersons = Convert.ToInt32(attrGroupPersons.Value);
                }

                XmlAttribute attrGroupGroups = eModel.Attributes[ATTR_MODEL_GROUP_GROUP_LENGTH];
                if (attrGroupGroups != null)
                {
                    model.MaxGroups = Convert.ToInt32(attrGroupGroups.Value);
                }

                XmlAttribute attrGroupPersongroup = eModel.Attributes[ATTR_MODEL_GROUP_PERSONGROUP_LENGTH];
                if (attrGroupPersongroup != null)
                {
                    model.MaxPersonsInGroup = Convert.ToInt32(attrGroupPersongroup.Value);
                }

                XmlAttribute attrGroupOneTouch = eModel.Attributes[ATTR_MODEL_GROUP_ONETOUCH_LENGTH];
                if (attrGroupOneTouch != null)
                {
                    model.MaxOneTouchKeys = Convert.ToInt32(attrGroupOneTouch.Value);
                }

                XmlAttribute attrMaxLocalUser = eModel.Attributes[ATTR_MODEL_GROUP_USERS_LENGTH];
                if (attrMaxLocalUser != null)
                {
                    model.MaxSpecifiedUsers = Convert.ToInt32(attrMaxLocalUser.Value);
                }

                /* Model Individual Address Settings */
                XmlNode eIndv = eModel.SelectSingleNode(TAG_INDIVIDUAL_LIST);
                // With a bare element name, SelectSingleNode matches only direct children of
                // eModel and uses the first one. The same holds for the other three lists.
                if (eIndv != null)
                {
                    // Replaces the constructor's empty instance. Any field without a matching
                    // child stays null rather than holding an empty FieldDescription.
                    model.IndividualAddressModel = new IndividualAddressModel();

                    foreach (XmlNode element in eIndv.ChildNodes)
                    {
                        // Children are told apart by their name attribute. Children without one,
                        // and names other than the handled ones, are skipped, here and in the
                        // loops below. A repeated name overwrites the earlier entry because later
                        // children are read after it.
                        XmlAttribute name = element.Attributes[ATTR_MODEL_INDIVIDUAL_NAME];
                        if (name != null)
                        {
                            switch (name.Value)
                            {
                                case ATTR_MODEL_INDIVIDUAL_NAME:
                                    model.IndividualAddressModel.Name = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_INDIVIDUAL_SUBNAME:
                                    model.IndividualAddressModel.Subname = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_INDIVIDUAL_SHARING:
                                    model.IndividualAddressModel.Sharing = GetFieldDescription(element);
                                    // The sharing child supplies its own length and character
                                    // limits, and through its child elements it also supplies the
                                    // list of allowed sharing values.
                                    model.IndividualAddressModel.AllSharingTypes = GetSharingTypeValues(element);
                                    break;
                            }
                        }
                    }
                }

                /* Model Personal Address Settings */
                XmlNode ePersonal = eModel.SelectSingleNode(TAG_PERSONAL_LIST);
                if (ePersonal != null)
                {
                    // These capability values are attributes of personal-list itself, not of its
                    // children, and are stored as integers. The constructor's PersonalModel is
                    // kept and filled in place, so when personal-list is missing all of its fields
                    // stay at their defaults.
                    XmlAttribute attrPersonalFaxCapability = ePersonal.Attributes[ATTR_MODEL_GROUP_FAX];
                    if (attrPersonalFaxCapability != null)
                    {
                        model.PersonalModel.FaxCapability = Convert.ToInt32(attrPersonalFaxCapability.Value);
                    }

                    XmlAttribute attrPersonalInternetFaxCapability = ePersonal.Attributes[ATTR_MODEL_GROUP_IFAX];
                    if (attrPersonalInternetFaxCapability != null)
                    {
                        model.PersonalModel.IFaxCapability = Convert.ToInt32(attrPersonalInternetFaxCapability.Value);
                    }

                    XmlAttribute attrPersonalFaxIndependent = ePersonal.Attributes[ATTR_MODEL_GROUP_FAX_INDEPENDENT];
                    if (attrPersonalFaxIndependent != null)
                    {
                        model.PersonalModel.FaxIndependent = Convert.ToInt32(attrPersonalFaxIndependent.Value);
                    }

                    XmlAttribute attrPersonalSMIMECertificate = ePersonal.Attributes[ATTR_MODEL_GROUP_SMIME_CERTIFICATE];
                    if (attrPersonalSMIMECertificate != null)
                    {
                        model.PersonalModel.SmimeCertificate = Convert.ToInt32(attrPersonalSMIMECertificate.Value);
                    }

                    XmlAttribute attrA4Model = ePersonal.Attributes[ATTR_MODEL_GROUP_A4];
                    if (attrA4Model != null)
                    {
                        // Written to the handler rather than the model, so a model inflated later
                        // with its own A4 value replaces this one.
                        this.A4Model = Convert.ToInt32(attrA4Model.Value);
                    }

                    foreach (XmlNode element in ePersonal.ChildNodes)
                    {
                        // For example, a child with name="fax_number" and len="40" sets
                        // PersonalModel.FaxNumber.Length to 40. Its character sets stay null when
                        // chars and jckchars are absent.
                        XmlAttribute name = element.Attributes[ATTR_MODEL_PERSONAL_NAME];
                        if (name != null)
                        {
                            switch (name.Value)
                            {
                                case ATTR_MODEL_PERSONAL_NAME:
                                    model.PersonalModel.Name = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_SUBNAME:
                                    model.PersonalModel.Subname = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_RECIPIENT:
                                    model.PersonalModel.Recipient = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_COMPANY:
                                    model.PersonalModel.Company = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_DEPARTMENT:
                                    model.PersonalModel.Department = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_KEISYOU:
                                    model.PersonalModel.Keisyou = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_EMAIL:
                                    model.PersonalModel.Email = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FTP_SERVER:
                                    model.PersonalModel.FtpHostname = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FTP_PATH:
                                    model.PersonalModel.FtpPath = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FTP_LOGIN:
                                    model.PersonalModel.FtpLogin = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FTP_PASSWORD:
                                    model.PersonalModel.FtpPassword = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FTP_PORT:
                                    model.PersonalModel.FtpPort = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_SMB_SERVER:
                                    model.PersonalModel.SmbHostname = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_SMB_PATH:
                                    model.PersonalModel.SmbPath = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_SMB_LOGIN:
                                    model.PersonalModel.SmbLogin = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_SMB_PASSWORD:
                                    model.PersonalModel.SmbPassword = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_SMB_PORT:
                                    model.PersonalModel.SmbPort = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_NUMBER:
                                    model.PersonalModel.FaxNumber = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_SPEED:
                                    model.PersonalModel.FaxSpeed = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_ECM:
                                    model.PersonalModel.FaxECM = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_SUBADDRESS:
                                    model.PersonalModel.FaxSubaddress = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_PASSWORD:
                                    model.PersonalModel.FaxPassword = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_ENCKEY:
                                    model.PersonalModel.FaxEncKey = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_ENCBOX:
                                    model.PersonalModel.FaxEncBox = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_FAX_ENCBOX_NUMBER:
                                    model.PersonalModel.FaxEncBoxNumber = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_IFAX_ADDRESS:
                                    model.PersonalModel.IFaxAddress = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_IFAX_MODE:
                                    model.PersonalModel.IFaxMode = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_IFAX_FILEFORMAT:
                                    model.PersonalModel.IFaxFileFormat = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_IFAX_SENDRESOLUTION:
                                    model.PersonalModel.IFaxSendResolution = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_IFAX_PAPERSIZE:
                                    model.PersonalModel.IFaxPapersize = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_PERSONAL_IFAX_SENDTYPE:
                                    model.PersonalModel.IFaxSendType = GetFieldDescription(element);
                                    break;
                            }
                        }
                    }
                }

                /* Model Group Settings */
                XmlNode eGroup = eModel.SelectSingleNode(TAG_GROUP_LIST);
                if (eGroup != null)
                {
                    // Unlike PersonalModel, the group sub-model is recreated here. The
                    // constructor's instance is kept only when group-list is missing.
                    model.GroupModel = new GroupModel();

                    // The per-group limits for each destination kind are attributes of group-list,
                    // parsed as integers, and any that are missing stay 0.
                    XmlAttribute attrGroupMaxEmail = eGroup.Attributes[ATTR_MODEL_GROUP_MAX_EMAIL];
                    if (attrGroupMaxEmail != null)
                    {
                        model.GroupModel.MaxEmail = Convert.ToInt32(attrGroupMaxEmail.Value);
                    }

                    XmlAttribute attrGroupMaxFtpSmb = eGroup.Attributes[ATTR_MODEL_GROUP_MAX_FTP_SMB];
                    if (attrGroupMaxFtpSmb != null)
                    {
                        model.GroupModel.MaxFtpSmb = Convert.ToInt32(attrGroupMaxFtpSmb.Value);
                    }

                    XmlAttribute attrGroupMaxFax = eGroup.Attributes[ATTR_MODEL_GROUP_MAX_FAX];
                    if (attrGroupMaxFax != null)
                    {
                        model.GroupModel.MaxFax = Convert.ToInt32(attrGroupMaxFax.Value);
                    }

                    XmlAttribute attrGroupMaxIFax = eGroup.Attributes[ATTR_MODEL_GROUP_MAX_IFAX];
                    if (attrGroupMaxIFax != null)
                    {
                        model.GroupModel.MaxIFax = Convert.ToInt32(attrGroupMaxIFax.Value);
                    }

                    // This uses the same attribute name as the one read from personal-list, but
                    // the value goes to GroupModel.FaxIndependent. The two lists are read
                    // independently of each other.
                    XmlAttribute attrGroupFaxIndependent = eGroup.Attributes[ATTR_MODEL_GROUPLIST_FAX_INDEPENDENT];
                    if (attrGroupFaxIndependent != null)
                    {
                        model.GroupModel.FaxIndependent = Convert.ToInt32(attrGroupFaxIndependent.Value);
                    }

                    foreach (XmlNode element in eGroup.ChildNodes)
                    {
                        XmlAttribute name = element.Attributes[ATTR_MODEL_GROUP_NAME];
                        if (name != null)
                        {
                            switch (name.Value)
                            {
                                case ATTR_MODEL_GROUP_NAME:
                                    model.GroupModel.Name = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_GROUP_SUBNAME:
                                    model.GroupModel.Subname = GetFieldDescription(element);
                                    break;
                                case ATTR_MODEL_GROUP_RELATED_NAME:
                                    model.GroupModel.MemberName = GetFieldDescription(element);
                                    break;
                            }
                        }
                    }
                }

                /* Bravalia model settings */
                XmlNode eBravalia = eModel.SelectSingleNode(TAG_BRAVALIA_LIST);
                // The constructor does not create this object, so it is created here before the
                // list check. That way BravaliaModel is never null, even when bravalia-list is
                // missing.
                model.BravaliaModel = new BRAVALIAModel();
                if (eBravalia != null)
                {
                    model.BravaliaModel = new BRAVALIAModel();
                    XmlAttribute attrReadContact = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_READ_CONTACTS];
                    if (attrReadContact != null)
                    {
                        // Each bravalia permission is an integer attribute. A missing one stays 0,
                        // and a non-numeric one throws FormatException just like the limits above.
                        model.BravaliaModel.ReadContacts = Convert.ToInt32(attrReadContact.Value);
                    }

                    XmlAttribute attrReadGroup = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_READ_GROUPS];
                    if (attrReadGroup != null)
                    {
                        model.BravaliaModel.ReadGroups = Convert.ToInt32(attrReadGroup.Value);
                    }

                    XmlAttribute attrAddContact = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_ADD_CONTACTS];
                    if (attrAddContact != null)
                    {
                        model.BravaliaModel.AddContacts = Convert.ToInt32(attrAddContact.Value);
                    }

                    XmlAttribute attrAddGroup = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_ADD_GROUPS];
                    if (attrAddGroup != null)
                    {
                        model.BravaliaModel.AddGroups = Convert.ToInt32(attrAddGroup.Value);
                    }

                    XmlAttribute attrEditContact = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_EDIT_CONTACTS];
                    if (attrEditContact != null)
                    {
                        model.BravaliaModel.EditContacts = Convert.ToInt32(attrEditContact.Value);
                    }

                    XmlAttribute attrEditGroup = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_EDIT_GROUPS];
                    if (attrEditGroup != null)
                    {
                        model.BravaliaModel.EditGroups = Convert.ToInt32(attrEditGroup.Value);
                    }

                    XmlAttribute attrDelContact = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_DEL_CONTACTS];
                    if (attrDelContact != null)
                    {
                        model.BravaliaModel.DelContacts = Convert.ToInt32(attrDelContact.Value);
                    }

                    XmlAttribute attrDelGroup = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_DEL_GROUPS];
                    if (attrDelGroup != null)
                    {
                        model.BravaliaModel.DelGroups = Convert.ToInt32(attrDelGroup.Value);
                    }

                    XmlAttribute attrIsSupportOneTouch = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_SUPPORT_ONETOUCH];
                    if (attrIsSupportOneTouch != null)
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any letter case, while a
                        // value such as "1" or "yes" throws FormatException.
                        model.BravaliaModel.IsSupportOneTouchKey = Convert.ToBoolean(attrIsSupportOneTouch.Value);
                    }

                    XmlAttribute attrReadOneTouch = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_READ_ONETOUCH];
                    if (attrReadOneTouch != null)
                    {
                        model.BravaliaModel.ReadOneTouchKeys = Convert.ToInt32(attrReadOneTouch.Value);
                    }

                    XmlAttribute attrAddOneTouch = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_ADD_ONETOUCH];
                    if (attrAddOneTouch != null)
                    {
                        model.BravaliaModel.AddOneTouchKeys = Convert.ToInt32(attrAddOneTouch.Value);
                    }

                    XmlAttribute attrEditOneTouch = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_EDIT_ONETOUCH];
                    if (attrEditOneTouch != null)
                    {
                        model.BravaliaModel.EditOneTouchKeys = Convert.ToInt32(attrEditOneTouch.Value);
                    }

                    XmlAttribute attrDelOneTouch = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_DEL_ONETOUCH];
                    if (attrDelOneTouch != null)
                    {
                        model.BravaliaModel.DelOneTouchKeys = Convert.ToInt32(attrDelOneTouch.Value);
                    }

                    XmlAttribute attrShowOneTouchName = eBravalia.Attributes[ATTR_MODEL_BRAVALIA_SHOW_ONETOUCH_NAME];
                    if (attrShowOneTouchName != null)
                    {
                        model.BravaliaModel.ShowOneTouchKeyName = Convert.ToBoolean(attrShowOneTouchName.Value);
                    }
                }
            }

            // This is null when no model element matched, and GetDABModel caches that null.
            return model;
        }

        /// <summary>
        /// Reads one field element into a FieldDescription. Only len is parsed, so len="32" gives
        /// Length 32, while chars and jckchars are copied as they are. Missing attributes leave
        /// Length at 0 and the character sets null, and a non-numeric len throws FormatException.
        /// </summary>
        private static FieldDescription GetFieldDescription(XmlNode o)
        {
            FieldDescription d = new FieldDescription();
            XmlAttribute attrLength = o.Attributes[ATTR_LENGTH];
            XmlAttribute attrCharacters = o.Attributes[ATTR_CHARACTERS];
            XmlAttribute attrJChKorCharacters = o.Attributes[ATTR_JCHKLOCALE_CHARACTERS];

            if (attrLength != null)
            {
                d.Length = Convert.ToInt32(attrLength.Value);
            }
            if (attrCharacters != null)
            {
                d.CharacterSet = attrCharacters.Value;
            }
            if (attrJChKorCharacters != null)
            {
                d.JapChKorCharacterSet = attrJChKorCharacters.Value;
            }
            return d;
        }

        /// <summary>
        /// Collects the val attribute of every child in document order, so children with val "a"
        /// and then "b" give ["a", "b"]. A field with no children gives an empty list. Each child
        /// is expected to carry a val attribute.
        /// </summary>
        private List<string> GetSharingTypeValues(XmlNode o)
        {
            List<string> l = new List<string>();
            if (o.HasChildNodes)
            {
                foreach (XmlNode element in o.ChildNodes)
                {
                    l.Add(element.Attributes["val"].Value);
                }
            }
            return l;
        }
    }
    // ***************************************************************
    // Base handler
    // ***************************************************************
    public class BaseHandler
    {
        /// <summary>
        /// Init loads this once, and afterwards it is only read. A null value means Init has not
        /// run, which is what derived lookups test before calling ThrowNotInitedException.
        /// </summary>
        protected XmlDocument document;
        /// <summary>
        /// Empty by default, so a derived constructor has to set it. With the empty value, Init
        /// would point at the assembly directory itself, which FileInfo does not report as an
        /// existing file, and Init would throw FileNotFoundException.
        /// </summary>
        protected string HANDLER_FILENAME = string.Empty;

        /// <summary>
        /// Always throws, so the callers' null checks never fall through to the XPath query.
        /// </summary>
        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions.IndvHandlerNotInitedException(string.Format("ab_handler_not_inited", handler.GetType()));
        }

        /// <summary>
        /// Returns true on every path that completes, so failure shows up only as an exception.
        /// Examples are FileNotFoundException for a missing file and XmlException from
        /// XmlDocument.Load for malformed XML.
        /// </summary>
        public bool Init()
        {
            bool r = false;
            // Later calls find a document and return without rereading the file, so edits made to
            // the file after the first Init have no effect on this handler.
            if (document == null)
            {
                // Init config file              
                FileInfo configAsmLocation = new FileInfo(Assembly.GetExecutingAssembly().Location);
                // The path is resolved from the directory of the executing assembly, with the
                // platform's separator in place of the backslashes written into the file name.
                FileInfo fi = new FileInfo(Path.Combine(configAsmLocation.Directory.FullName, HANDLER_FILENAME.Replace('\\', Path.DirectorySeparatorChar)));
                if (!fi.Exists)
                {
                    throw new FileNotFoundException(String.Format("ab_models_file_not_found", fi.FullName));
                }
                document = new XmlDocument();
                document.Load(fi.FullName);
                r = true;
            }
            else
                r = true;

            return r;
        }
    }
    // ***************************************************************
    // Field Description
    // ***************************************************************
    public class FieldDescription
    {
        /// <summary>
        /// These hold the length and character-set limits of one address field. All three stay at
        /// their defaults (0 or null) when the source element lacks the matching attribute.
        /// </summary>
        private int _length;
        private string _charSet;
        private string _jckCharSet;

        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public string CharacterSet
        {
            get { return _charSet; }
            set { _charSet = value; }
        }

        public string JapChKorCharacterSet
        {
            get { return _jckCharSet; }
            set { _jckCharSet = value; }
        }


    }
    // ***************************************************************
    // Group Model
    // ***************************************************************
    public class GroupModel
    {
        /// <summary>
        /// These hold the limits for group entries: a FieldDescription for each text field and a
        /// maximum for each destination kind. Values that group-list does not supply stay null or
        /// 0.
        /// </summary>
        private FieldDescription _name;
        private FieldDescription _subname;
        private FieldDescription _memberName;
        private int _maxEmail;
        private int _maxFtpSmb;
        private int _maxFax;
        private int _maxIFax;
        private int _faxIndependent;

        //Name
        public FieldDescription Name
        {
            get { return _name; }
            set { _name = value; }
        }

        //Subname
        public FieldDescription Subname
        {
            get { return _subname; }
            set { _subname = value; }
        }

        //MemberName
        public FieldDescription MemberName
        {
            get { return _memberName; }
            set { _memberName = value; }
        }

        //MaxEmail
        public int MaxEmail
        {
            get { return _maxEmail; }
            set { _maxEmail = value; }
        }

        //MaxFax
        public int MaxFax
        {
            get { return _maxFax; }
            set { _maxFax = value; }
        }

        //MaxFtpSmb
        public int MaxFtpSmb
        {
            get { return _maxFtpSmb; }
            set { _maxFtpSmb = value; }
        }

        //MaxIFax
        public int MaxIFax
        {
            get { return _maxIFax; }
            set { _maxIFax = value; }
        }

        //FaxIndependent
        public int FaxIndependent
        {
            get { return _faxIndependent; }
            set { _faxIndependent = value; }
        }
    }
}
