/*
 * Builds an AddressBookModel for a named device model from the XML that BaseHandler.Init loads, so
 * Init must run before CheckModel or an uncached GetABModel, which otherwise throw
 * HandlerNotInitedException. On a cache miss GetABModel finds the model element by its name
 * attribute, climbs to its device element, and reads that device's limits plus its personal-list,
 * group-list and bravalia-list children. Every value is an attribute read through GetValue, which
 * converts the text with Convert.ChangeType and falls back to a default when absent. Results are
 * cached per name in _models, and each personal-list parse overwrites the shared A4Model field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;

namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    public class AddressBookModelGroupHandler : BaseHandler
    {

        #region NameConst

        /// <summary>
        /// Whether named XATT or XELE, every constant is read as an attribute through GetValue:
        /// max-persons through max-onetouchkeys on the device element, and fax-capability,
        /// ifax-capability, fax-independent and A4 on personal-list.
        /// </summary>
        const string XATT_ID = "id";
        const string XELE_MAX_PERSONS = "max-persons";
        const string XELE_MAX_GROUPS = "max-groups";
        const string XELE_MAX_PERSONS_IN_GROUP = "max-persons-in-group";
        const string XELE_MAX_ONETOUCHKEYS = "max-onetouchkeys";
        const string XELE_FAX_CAPABILITY = "fax-capability";
        const string XELE_IFAX_CAPABILITY = "ifax-capability";
        const string XELE_FAX_INDEPENDENT = "fax-independent";
        /// <summary>
        /// Read into the public A4Model field rather than into PersonalModel, so it reflects
        /// whichever personal-list was parsed last.
        /// </summary>
        const string ATT_IS_40PAGES_PERSONAL = "A4";

        #region PersonalModel
        /// <summary>
        /// Matched against the name attribute of each child of personal-list; a child whose name
        /// equals one of these fills the PersonalModel property chosen by the matching case in
        /// GetPersonalModel.
        /// </summary>
        const string XATT_NAME = "name";
        const string XATT_SUBNAME = "subname";
        const string XATT_RECIPIENT = "recipient";
        const string XATT_COMPANY = "company";
        const string XATT_DEPARTMENT = "department";
        const string XATT_KEISYOU = "keisyou";
        const string XATT_EMAIL = "email";
        const string XATT_FTP_HOSTNAME = "ftp_hostname";
        const string XATT_FTP_PATH = "ftp_path";
        const string XATT_FTP_LOGIN = "ftp_login";
        const string XATT_FTP_PASSWORD = "ftp_password";
        const string XATT_FTP_PORT = "ftp_port";
        const string XATT_SMB_HOSTNAME = "smb_hostname";
        const string XATT_SMB_PATH = "smb_path";
        const string XATT_SMB_LOGIN = "smb_login";
        const string XATT_SMB_PASSWORD = "smb_password";
        const string XATT_SMB_PORT = "smb_port";
        const string XATT_FAX_NUMBER = "fax_number";
        const string XATT_FAX_SPEED = "fax_startspeed";
        const string XATT_FAX_ECM = "fax_ecm";
        const string XATT_FAX_SUBADDRESS = "fax_subaddress";
        const string XATT_FAX_PASSWORD = "fax_password";
        const string XATT_FAX_ENCKEY = "fax_encryptkey";
        const string XATT_FAX_ENCBOX = "fax_encryptbox";
        const string XATT_FAX_ENCBOXNUM = "fax_encryptboxnum";
        const string XATT_IFAX_ADDRESS = "ifax_address";
        const string XATT_IFAX_MODE = "ifax_mode";
        const string XATT_IFAX_FILEFORMAT = "ifax_fileformat";
        const string XATT_IFAX_SENDRESOLUTION = "ifax_sendresolution";
        const string XATT_IFAX_PAPERSIZE = "ifax_papersize";
        const string XATT_IFAX_SENDTYPE = "ifax_sending_modetype";
        #endregion

        #region GroupModel
        /// <summary>
        /// The max-* and fax-independent names are attributes of group-list itself, while name,
        /// subname and membername are matched against the name attribute of group-list's children.
        /// </summary>
        const string XELE_MAX_EMAIL = "max-email";
        const string XELE_MAX_FTPSMB = "max-ftp-smb";
        const string XELE_MAX_FAX = "max-fax";
        const string XELE_MAX_IFAX = "max-ifax";
        const string XELE_FAXINDEPENDENT = "fax-independent";
        const string GXATT_NAME = "name";
        const string GXATT_SUBNAME = "subname";
        const string GXATT_MEMBERNAME = "membername";
        #endregion

        #region BravaliaModel
        /// <summary>
        /// All are attributes of bravalia-list; support-onetouchkeys and show-onetouchkey-name are
        /// converted to bool, the rest to int.
        /// </summary>
        const string XATT_READ_CONTACTS = "read-contacts";
        const string XATT_READ_GROUPS = "read-groups";
        const string XATT_ADD_CONTACTS = "add-contacts";
        const string XATT_ADD_GROUPS = "add-groups";
        const string XATT_EDIT_CONTACTS = "edit-contacts";
        const string XATT_EDIT_GROUPS = "edit-groups";
        const string XATT_DEL_CONTACTS = "del-contacts";
        const string XATT_DEL_GROUPS = "del-groups";
        const string XATT_SUPPORT_ONETOUCHKEY = "support-onetouchkeys";
        const string XATT_READ_ONETOUCHKEYS = "read-onetouchkeys";
        const string XATT_ADD_ONETOUCHKEYS = "add-onetouchkeys";
        const string XATT_EDIT_ONETOUCHKEYS = "edit-onetouchkeys";
        const string XATT_DEL_ONETOUCHKEYS = "del-onetouchkeys";
        const string XATT_SHOW_ONETOUCHKEYNAME = "show-onetouchkey-name";
        #endregion

        /// <summary>
        /// Model elements are searched anywhere below the root, while the three list elements must
        /// be direct children of the device element.
        /// </summary>
        const string MODEL = "model";
        const string PERSONAL_LIST = "personal-list";
        const string GROUP_LIST = "group-list";
        const string BRAVALIA_LIST = "bravalia-list";
        const string XATT_MODEL_NAME = "name";
        /// <summary>
        /// Attributes of each field element, read by GetFieldDescription into Length, CharacterSet
        /// and JapChKorCharacterSet.
        /// </summary>
        const string LEN = "len";
        const string CHARS = "chars";
        const string JCHCHARS = "jckchars";
        #endregion
        /// <summary>
        /// Keyed by model name with the default case-sensitive comparer; a name that matched no
        /// model element is stored with a null value, so later lookups return null without
        /// searching the document again.
        /// </summary>
        readonly Dictionary<string, AddressBookModel> _models;
        /// <summary>
        /// Not reset per model: a model without personal-list leaves the previous value in place,
        /// and a cached GetABModel hit does not touch it.
        /// </summary>
        public int A4Model;

        /// <summary>
        /// HANDLER_FILENAME has to be set here because BaseHandler.Init, called afterwards by the
        /// owner, builds the configuration path from it.
        /// </summary>
        public AddressBookModelGroupHandler()
        {
            _models = new Dictionary<string, AddressBookModel>();
            HANDLER_FILENAME = "AddressModelGroup.xml";
        }

        /// <summary>
        /// Answers whether any model element carries exactly this name, searching the document
        /// rather than _models, so it also works for names never passed to GetABModel.
        /// </summary>
        public bool CheckModel(string modeName)
        {
            // ThrowNotInitedException always throws, so the document access below is never reached
            // with a null document.
            if(document==null)
            {
                ThrowNotInitedException(this);
            }
            // A model element without a name attribute yields null through ?. and so never matches
            // a non-null modeName.
            return document.Elements().Descendants(MODEL).Any(e => e.Attribute(XATT_MODEL_NAME)?.Value == modeName);
        }
        /// <summary>
        /// Returns the cached model or parses it once; the result is null when no model element has
        /// this name, and a null name makes the dictionary lookup throw ArgumentNullException.
        /// </summary>
        public AddressBookModel GetABModel(string pBasedModelName)
        {
            if (!_models.ContainsKey(pBasedModelName))
            {
                // If GetModelFromXfile throws (document not loaded, unknown id, unparsable
                // number), nothing is stored, so the next call tries the parse again.
                _models[pBasedModelName] = GetModelFromXfile(pBasedModelName);
            }
            return _models[pBasedModelName];
        }

        /// <summary>
        /// When the file lists the same name more than once, only the first matching model element
        /// is used.
        /// </summary>
        private AddressBookModel GetModelFromXfile(string pBasedModelName)
        {
            AddressBookModel pmodel = null;
            if (document == null)
            {
                ThrowNotInitedException(this);
            }
            // Descendants starts from the root's children, so the root element itself is never
            // taken as a model even if it is named model.
            var modelEle =
                document.Elements().Descendants(MODEL).FirstOrDefault(e => e.Attribute(XATT_MODEL_NAME)?.Value == pBasedModelName);

            if (modelEle != null)
            {
                // The device element is taken as the model element's grandparent, so each model
                // element is expected to sit one wrapper element below its device; all limits and
                // lists are read from that ancestor.
                var deviceEle = modelEle.Parent.Parent;
                pmodel = new AddressBookModel();
                pmodel.BasedModelName = pBasedModelName;
                // An absent id leaves DeviceGeneration at its initial value; a present one must
                // match a DeviceGenerations member name (case-sensitive) or numeric value,
                // otherwise Enum.Parse throws ArgumentException.
                var xAttribute = deviceEle.Attribute(XATT_ID)?.Value;
                if (xAttribute != null)
                {
                    pmodel.DeviceGeneration = (AddressBookModel.DeviceGenerations)Enum.Parse(typeof(AddressBookModel.DeviceGenerations), xAttribute);
                }
                // An absent limit reads as 0; for example max-persons="500" gives MaxPersons 500,
                // while non-numeric text makes GetValue throw FormatException.
                pmodel.MaxPersons = GetValue<int>(deviceEle, XELE_MAX_PERSONS);
                pmodel.MaxGroups = GetValue<int>(deviceEle, XELE_MAX_GROUPS);
                pmodel.MaxPersonsInGroup = GetValue<int>(deviceEle, XELE_MAX_PERSONS_IN_GROUP);
                pmodel.MaxOneTouchKeys = GetValue<int>(deviceEle, XELE_MAX_ONETOUCHKEYS);
                // Each of the three sub-models comes back as a new object even when its list
                // element is missing.
                pmodel.PersonalModel = GetPersonalModel(deviceEle);
                pmodel.GroupModel = GetGroupModel(deviceEle);
                pmodel.BravaliaModel = GetBravaliaModel(deviceEle);
            }
            return pmodel;
        }

        /// <summary>
        /// When personal-list is absent, returns a fresh PersonalModel without setting any property
        /// and leaves A4Model unchanged.
        /// </summary>
        private PersonalModel GetPersonalModel(XElement deviceEle)
        {
            // Element returns only a direct child, so a personal-list nested deeper is treated as
            // missing.
            var perEle = deviceEle.Element(PERSONAL_LIST);
            var model = new PersonalModel();
            if (perEle != null)
            {
                model.FaxCapability = GetValue<int>(perEle, XELE_FAX_CAPABILITY);
                model.IFaxCapability = GetValue<int>(perEle, XELE_IFAX_CAPABILITY);
                model.FaxIndependent = GetValue<int>(perEle, XELE_FAX_INDEPENDENT);
                // Written to the handler rather than to the returned model; with no A4 attribute
                // this stores 0.
                A4Model = GetValue<int>(perEle, ATT_IS_40PAGES_PERSONAL);
                // Each child is dispatched on its name attribute; children with no name or an
                // unlisted one are skipped, and if two children share a name the later one
                // overwrites the earlier.
                foreach (var e in perEle.Elements())
                {
                    switch (e.Attribute(XATT_NAME)?.Value)
                    {
                        case XATT_NAME:
                            model.Name = GetFieldDescription(e);
                            break;
                        case XATT_SUBNAME:
                            model.Subname = GetFieldDescription(e);
                            break;
                        case XATT_RECIPIENT:
                            model.Recipient = GetFieldDescription(e);
                            break;
                        case XATT_COMPANY:
                            model.Company = GetFieldDescription(e);
                            break;
                        case XATT_DEPARTMENT:
                            model.Department = GetFieldDescription(e);
                            break;
                        case XATT_KEISYOU:
                            model.Keisyou = GetFieldDescription(e);
                            break;
                        case XATT_EMAIL:
                            model.Email = GetFieldDescription(e);
                            break;
                        case XATT_FTP_HOSTNAME:
                            model.FtpHostname = GetFieldDescription(e);
                            break;
                        case XATT_FTP_PATH:
                            model.FtpPath = GetFieldDescription(e);
                            break;
                        case XATT_FTP_LOGIN:
                            model.FtpLogin = GetFieldDescription(e);
                            break;
                        case XATT_FTP_PASSWORD:
                            model.FtpPassword = GetFieldDescription(e);
                            break;
                        case XATT_FTP_PORT:
                            model.FtpPort = GetFieldDescription(e);
                            break;
                        case XATT_SMB_HOSTNAME:
                            model.SmbHostname = GetFieldDescription(e);
                            break;
                        case XATT_SMB_PATH:
                            model.SmbPath = GetFieldDescription(e);
                            break;
                        case XATT_SMB_LOGIN:
                            model.SmbLogin = GetFieldDescription(e);
                            break;
                        case XATT_SMB_PASSWORD:
                            model.SmbPassword = GetFieldDescription(e);
                            break;
                        case XATT_SMB_PORT:
                            model.SmbPort = GetFieldDescription(e);
                            break;
                        case XATT_FAX_NUMBER:
                            model.FaxNumber = GetFieldDescription(e);
                            break;
                        case XATT_FAX_SPEED:
                            model.FaxSpeed = GetFieldDescription(e);
                            break;
                        case XATT_FAX_ECM:
                            model.FaxECM = GetFieldDescription(e);
                            break;
                        case XATT_FAX_SUBADDRESS:
                            model.FaxSubaddress = GetFieldDescription(e);
                            break;
                        case XATT_FAX_PASSWORD:
                            model.FaxPassword = GetFieldDescription(e);
                            break;
                        case XATT_FAX_ENCKEY:
                            model.FaxEncKey = GetFieldDescription(e);
                            break;
                        case XATT_FAX_ENCBOX:
                            model.FaxEncBox = GetFieldDescription(e);
                            break;
                        case XATT_FAX_ENCBOXNUM:
                            model.FaxEncBoxNumber = GetFieldDescription(e);
                            break;
                        case XATT_IFAX_ADDRESS:
                            model.IFaxAddress = GetFieldDescription(e);
                            break;
                        case XATT_IFAX_MODE:
                            model.IFaxMode = GetFieldDescription(e);
                            break;
                        case XATT_IFAX_FILEFORMAT:
                            model.IFaxFileFormat = GetFieldDescription(e);
                            break;
                        case XATT_IFAX_SENDRESOLUTION:
                            model.IFaxSendResolution = GetFieldDescription(e);
                            break;
                        case XATT_IFAX_PAPERSIZE:
                            model.IFaxPapersize = GetFieldDescription(e);
                            break;
                        case XATT_IFAX_SENDTYPE:
                            model.IFaxSendType = GetFieldDescription(e);
                            break;
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Same pattern as GetPersonalModel: properties are set only when group-list exists, and
        /// only children named name, subname or membername produce field descriptions.
        /// </summary>
        private GroupModel GetGroupModel(XElement deviceEle)
        {
            var groupEle = deviceEle.Element(GROUP_LIST);
            var model = new GroupModel();
            if (groupEle != null)
            {

                // These come from attributes of group-list itself; each absent one becomes 0.
                model.MaxEmail = GetValue<int>(groupEle, XELE_MAX_EMAIL);
                model.MaxFtpSmb = GetValue<int>(groupEle, XELE_MAX_FTPSMB);
                model.MaxFax = GetValue<int>(groupEle, XELE_MAX_FAX);
                model.MaxIFax = GetValue<int>(groupEle, XELE_MAX_IFAX);
                model.FaxIndependent = GetValue<int>(groupEle, XELE_FAXINDEPENDENT);

                // Unmatched children are ignored, and a repeated name keeps its last occurrence.
                foreach (var e in groupEle.Elements())
                {
                    switch (e.Attribute(GXATT_NAME)?.Value)
                    {
                        case GXATT_NAME:
                            model.Name = GetFieldDescription(e);
                            break;
                        case GXATT_SUBNAME:
                            model.Subname = GetFieldDescription(e);
                            break;
                        case GXATT_MEMBERNAME:
                            model.MemberName = GetFieldDescription(e);
                            break;
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// When the bravalia-list element is missing, the property defaults of BRAVALIAModel (10, 2,
        /// true) stand; when it is present, any absent attribute becomes 0 or false instead.
        /// </summary>
        private BRAVALIAModel GetBravaliaModel(XElement deviceEle)
        {
            // Looked up only among direct children of the device element, so a bravalia-list
            // nested deeper counts as missing and the property defaults stay.
            var bravaliaEle = deviceEle.Element(BRAVALIA_LIST);
            var model = new BRAVALIAModel();

            if (bravaliaEle != null)
            {
                model.ReadContacts = GetValue<int>(bravaliaEle, XATT_READ_CONTACTS);
                model.ReadGroups = GetValue<int>(bravaliaEle, XATT_READ_GROUPS);
                model.AddContacts = GetValue<int>(bravaliaEle, XATT_ADD_CONTACTS);
                model.AddGroups = GetValue<int>(bravaliaEle, XATT_ADD_GROUPS);
                model.EditContacts = GetValue<int>(bravaliaEle, XATT_EDIT_CONTACTS);
                model.EditGroups = GetValue<int>(bravaliaEle, XATT_EDIT_GROUPS);
                model.DelContacts = GetValue<int>(bravaliaEle, XATT_DEL_CONTACTS);
                model.DelGroups = GetValue<int>(bravaliaEle, XATT_DEL_GROUPS);
                // The text must satisfy Boolean.Parse, so "true" or "False" work but "1" throws
                // FormatException; an absent attribute gives false.
                model.IsSupportOneTouchKey = GetValue<bool>(bravaliaEle, XATT_SUPPORT_ONETOUCHKEY);
                model.ReadOneTouchKeys = GetValue<int>(bravaliaEle, XATT_READ_ONETOUCHKEYS);
                model.AddOneTouchKeys = GetValue<int>(bravaliaEle, XATT_ADD_ONETOUCHKEYS);
                model.EditOneTouchKeys = GetValue<int>(bravaliaEle, XATT_EDIT_ONETOUCHKEYS);
                model.DelOneTouchKeys = GetValue<int>(bravaliaEle, XATT_DEL_ONETOUCHKEYS);
                // This overload falls back to true, so an absent show-onetouchkey-name stays true
                // even though bravalia-list exists.
                model.ShowOneTouchKeyName = GetValue(bravaliaEle, XATT_SHOW_ONETOUCHKEYNAME, true);
            }
            return model;
        }

        /// <summary>
        /// Builds one description from an element's len, chars and jckchars attributes; an absent
        /// len gives Length 0 and absent character-set attributes give null.
        /// </summary>
        private FieldDescription GetFieldDescription(XElement el)
        {
            return new FieldDescription()
            {
                Length = GetValue<int>(el, LEN),
                CharacterSet = GetValue<string>(el, CHARS),
                JapChKorCharacterSet = GetValue<string>(el, JCHCHARS),
            };
        }

        /// <summary>
        /// Only a missing attribute falls back to default(T) (0, false or null); a present
        /// attribute is always converted, and for string T its text is returned as is.
        /// </summary>
        private T GetValue<T>(XElement el, string att)
        {
            var xvalue = el.Attribute(att)?.Value;

            if (xvalue != null)
            {
                // Convert.ChangeType parses with the current culture and throws FormatException
                // for text that does not fit T, or OverflowException for out-of-range numbers,
                // e.g. len="3000000000" for int.
                return (T)Convert.ChangeType(xvalue, typeof(T));
            }

            return default(T);

        }
        /// <summary>
        /// Same conversion as the overload above, but a missing attribute yields the caller's
        /// defaultValue instead of default(T).
        /// </summary>
        private T GetValue<T>(XElement el, string att, T defaultValue)
        {
            var xvalue = el.Attribute(att)?.Value;

            if (xvalue != null)
            {
                return (T)Convert.ChangeType(xvalue, typeof(T));
            }

            return defaultValue;
        }
    }
    
}
