/*
 * Shows the last wizard step: a read-only grid previewing the records the chosen copier is about
 * to import, then starts the import when Next is pressed. On load, one data set is chosen by
 * copier name, with the address book first, then document boxes, and user accounts otherwise.
 * Address-book entries are bound as typed objects, while boxes and users are flattened by
 * reflection into string tables. Column visibility and header localization are then applied to the
 * bound grid. The preview and the import both take their copier from GetCurrentCopier, and group
 * ids gathered during the address-book load are read later by the binding-complete handler to bold
 * group rows.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Controllers.DeviceAddressBookController;
using Fenvevo.Device.Controllers.DeviceAddressBookController.ValueObjects;
using Fenvevo.Device.Controllers.DocumentBoxController.ValueObjects;
using Fenvevo.Device.Controllers.UserController.ValueObjects;
using Fenvevo.Device.Services.DeviceMultiSetService.Services;
using System.Reflection;
using System.Collections.Generic;
using Fenvevo.Device.Applications.CommonMultiSet;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Applications.CommonMultiSet.Gui;
using Fenvevo.Device.Applications.CommonMultiSet.InterfacesImplementations;
using System;
using Fenvevo.Device.Applications.MultiSet.Gui.WizardSteps;

namespace MSTE.MultisetTemplateEditorUtilites.Gui.WizardSteps
{
    public partial class CofirmationStep : UserControl, IBaseStep
    {
        /// <summary>
        /// Wizard state set by the host through Parameters; every method below casts its Copier and
        /// WizardAttachedData, so it must be assigned before the control loads.
        /// </summary>
        private WizardParams parameters;
        /// <summary>
        /// Property and column names handled specially: SendKeisyou holds a numeric index that is
        /// shown through UiSendKeisyou, and the three password-like properties are masked in
        /// UIPersonalAddressValue.
        /// </summary>
        private const string SEND_KEISYOU = "SendKeisyou";
        private const string UI_SEND_KEISYOU = "UiSendKeisyou";
        private const string FAX_PASSWORD = "FaxPassword";
        private const string SMB_LOGIN = "SmbLoginPasswd";
        private const string FTP_LOGIN = "FtpLoginPasswd";
        /// <summary>
        /// Ids of group entries added to the address-book preview; filled by LoadAddressBookData
        /// before the grid is bound, and read by the binding-complete handler to bold those rows.
        /// </summary>
        private List<int> groupIds;

        /// <summary>
        /// Copier names compared against IMultiSetCopier.Name in the load dispatch, plus the name
        /// of the id column.
        /// </summary>
        private string AddressBook = "AddressBook";
        private string DocumentBox = "Device Document Box";
        private string ID = "Id";

        /// <summary>
        /// Whitelist of user columns to keep visible, matched against raw property names before
        /// headers are localized.
        /// </summary>
        private List<string> visibleUserRowList = new List<string>() { "UserName", "UserLogin", "UserIdCardInformation", "UserEmail",
            "UserAccountCode", "UserAuthority"};
        /// <summary>
        /// Whitelist of document-box columns to keep visible, matched against raw property names
        /// before headers are localized.
        /// </summary>
        private List<string> visibleDocBoxRowList = new List<string>() { "BoxNumber", "BoxName", "BoxType", "BoxOwner", "BoxOwnerType", "BoxPermission", "BoxPassword",
            "BoxPasswordRequired", "BoxUsage", "BoxCapacity", "BoxFileDeletion", "BoxSendDocDelete", "OverWrite", "SubAddress", "BoxDeleteAfterPrint", "BoxDeleteAfterPrintSpecified", "Domain"};
        #region Конструкторы и инициализация
        public CofirmationStep()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns no next step type.
        /// </summary>
        public Type NextStep
        {
            get
            {
                return null;
            }
        }

        public WizardParams Parameters
        {
            get { return parameters; }
            set { this.parameters = value; }
        }

        /// <summary>
        /// Going back leads to ConfigurationStep when the attached wizard parameters flag the file
        /// type as correct, and to MappingStep otherwise.
        /// </summary>
        public Type PreviousStep
        {
            get
            {
                if ((parameters.WizardAttachedData as WizardParameters).IsCorrectFileType) return typeof(ConfigurationStep);
                else return typeof(MappingStep);
            }
        }


        #endregion
        public void ParentFormBackClick()
        {
        }
        public void ParentFormClose()
        {
        }

        /// <summary>
        /// Hands the same copier used for the preview to the main form's import, together with the
        /// device group and device id selected earlier in the wizard; a second argument of null is
        /// passed, and the method always returns true.
        /// </summary>
        public bool ParentFormNextClick()
        {
            MainForm.Instance.importTemplateFile(GetCurrentCopier(), null, (parameters.WizardAttachedData as WizardParameters).SelectedDeviceGroup, (parameters.WizardAttachedData as WizardParameters).SelectedDeviceId);
            return true;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns false for an empty list.
        /// </summary>
        private bool ContainsType(List<IMultiSetCopier> list, string copierName)
        {
            foreach (IMultiSetCopier copier in list)
            {
                if (copier.Name.Equals(copierName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only one data set is shown: if the address-book copier is selected it wins, even when
        /// the document-box or user copiers are selected too.
        /// </summary>
        private void CofirmationStep_Load(object sender, EventArgs e)
        {
            if (ContainsType((parameters.Copier as MultiSetCompositeCopier).SelectedCopiers, AddressBook))
            {
                LoadAddressBookData();
            }
            else
            {
                if (ContainsType((parameters.Copier as MultiSetCompositeCopier).SelectedCopiers, DocumentBox))
                {
                    LoadDocumentBox();
                }
                else
                {
                    LoadUserLIst();
                }
            }
        }

        /// <summary>
        /// Display texts for the keisyou index: positions 0 to 3 map to localized keys keisyou_0 to
        /// keisyou_3.
        /// </summary>
        internal static List<string> GetKeisyouValuesList()
        {
            return new List<string>()
			{
            	LocalizeManager.GetLocalized("keisyou_0"),
            	LocalizeManager.GetLocalized("keisyou_1"),
            	LocalizeManager.GetLocalized("keisyou_2"),
            	LocalizeManager.GetLocalized("keisyou_3")
			};
        }

        /// <summary>
        /// Builds the address-book preview from the copier's source controller: personal entries
        /// and groups are merged into one list, sorted by id, wrapped for display and bound.
        /// </summary>
        private void LoadAddressBookData()
        {
            IMultiSetCopier copierLocal = GetCurrentCopier();
            MultiSetAddressBookController multiSetController = ((copierLocal as MultiSetCopier).MultiSetService
                                                                            as AddressBookService).SourceController;
            //Количество индивидуальных записей
            int personalCount = multiSetController.GetPersonalRecordsCountFromDevice();

            List<PersonalAddressValue> personalRecord = new List<PersonalAddressValue>();
            // Personal entries are fetched one at a time by a 1-based position, so a count of 3
            // requests entries 1, 2 and 3; a count of zero fetches none.
            for (int i = 1; i <= personalCount; i++)
            {
                //Получени индивидуальной записи
                PersonalAddressValue record = multiSetController.GetPersonalTOCRecord(i);
                personalRecord.Add(record);
            }

            List<GroupAddressValue> groupRecord = multiSetController.GetGroupTOC();
            groupIds = new List<int>();

            // Groups are shown as personal entries that carry only the group id and display names,
            // and their ids are remembered so the grid can tell them apart later.
            foreach (GroupAddressValue item in groupRecord)
            {
                PersonalAddressValue record = new PersonalAddressValue(item.Id);
                record.DisplayName = item.DisplayName;
                record.DisplayNameKana = item.DisplayNameKana;

                groupIds.Add(item.Id);
                personalRecord.Add(record);
            }

            // Sorting by id interleaves groups and personal entries; for example ids 5, 2 and 9
            // are shown as 2, 5, 9.
            var comparer = new Comparer(SortOrder.Ascending);
            personalRecord.Sort(comparer);

            BindingList<UIPersonalAddressValue> personalRecordsList = new BindingList<UIPersonalAddressValue>();
            foreach (PersonalAddressValue item in personalRecord)
            {
                UIPersonalAddressValue record = new UIPersonalAddressValue(item);
                personalRecordsList.Add(record);
            }

            // Binding auto-generates one column per public property of UIPersonalAddressValue,
            // with header text equal to the property name, which is what the loop below tests.
            dgwImportResult.DataSource = personalRecordsList;

            bool enabled = false;

            // A column is hidden if the copier reports its header as an invisible property, except
            // the Id column, or if it is the raw SendKeisyou index; all others get localized
            // headers.
            for (int i = 0; i < dgwImportResult.ColumnCount; i++)
            {
                if (((copierLocal as IMapper).InvisibleProperties.Contains(dgwImportResult.Columns[i].HeaderText) && dgwImportResult.Columns[i].HeaderText != ID) ||
                    dgwImportResult.Columns[i].Name == SEND_KEISYOU)
                {
                    dgwImportResult.Columns[i].Visible = enabled;
                }
                else
                {
                    dgwImportResult.Columns[i].HeaderText = LocalizeManager.GetLocalized(dgwImportResult.Columns[i].HeaderText);
                    try
                    {
                        // The try block swallows any exception from setting the size mode, so a
                        // column that rejects it keeps its current sizing.
                        dgwImportResult.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                    }
                    catch (Exception) { }//костыль
                }
            }

            // The display text for the keisyou value takes the SendKeisyou header and is moved to
            // the fourth visible position.
            if (dgwImportResult.Columns.Contains(UI_SEND_KEISYOU))
            {
                dgwImportResult.Columns[UI_SEND_KEISYOU].HeaderText = LocalizeManager.GetLocalized(SEND_KEISYOU);
                dgwImportResult.Columns[UI_SEND_KEISYOU].DisplayIndex = 3;
            }
            // The keisyou column is shown only when LocaleChecker reports a Japanese locale.
            dgwImportResult.Columns[UI_SEND_KEISYOU].Visible = LocaleChecker.IsJapan ? true : false;

        }

        /// <summary>
        /// Maps the boolean authority flag, once turned into an int, to a localized label: 1 is the
        /// administrator label and 0 the user label.
        /// </summary>
        public Dictionary<int, string> GetAccessLevelList()
        {
            Dictionary<int, string> accessLevelList = new Dictionary<int, string>();
            accessLevelList.Add(1, LocalizeManager.GetLocalized("acl_admin"));
            accessLevelList.Add(0, LocalizeManager.GetLocalized("acl_user"));
            return accessLevelList;
        }
        /// <summary>
        /// Flattens every BoxValue held by the copier's fake box controller into a string DataTable
        /// whose columns are BoxValue's public property names, in reflection order.
        /// </summary>
        private void LoadDocumentBox()
        {
            IMultiSetCopier copier = GetCurrentCopier();
            FakeDocBoxController boxesController = (((copier as MultiSetCopier).MultiSetService) as DocumentBoxService).FakeBoxController;
            List<BoxValue> boxRecords = new List<BoxValue>();
            foreach (BoxValue boxVal in boxesController.Boxes.Boxes)
            {
                boxRecords.Add(boxVal); //add box in list from server if it has been got
            }

            System.Data.DataTable docBoxTable = new System.Data.DataTable();
            BoxValue box = new BoxValue();
            PropertyInfo[] propertyInfos = box.GetType().GetProperties();
            for (int i = 0; i < propertyInfos.Length; i++)
            {
                docBoxTable.Columns.Add(propertyInfos[i].Name);
            }
            // With no boxes the table keeps its columns but has no rows, so the grid shows only
            // headers.
            if (boxRecords.Count > 0)
            {
                List<string> rowValues = new List<string>();
                string value = "";
                foreach (BoxValue boxRecord in boxRecords)
                {
                    string propertyName = "";
                    for (int i = 0; i < propertyInfos.Length; i++)
                    {
                        propertyName = propertyInfos[i].Name;
                        boxRecord.GetType().GetProperty(propertyName);
                        // Box type and owner type are shown as localized text; other properties
                        // use ToString, and null values become empty strings.
                        if (propertyName == "BoxType" || propertyName == "BoxOwnerType")
                        {
                            object propertyValue = boxRecord.GetType().GetProperty(propertyName).GetValue(boxRecord, null);
                            value = propertyValue == null ? string.Empty : getLocalizedBoxType(propertyValue.ToString());
                        }
                        else
                        {
                            object propertyValue = boxRecord.GetType().GetProperty(propertyName).GetValue(boxRecord, null);
                            value = propertyValue == null ? string.Empty : propertyValue.ToString();
                        }

                        rowValues.Add(value);
                    }
                    // Row values are added in the same order as the columns were created, so each
                    // value lands under its property's column.
                    docBoxTable.Rows.Add(rowValues.ToArray());

                    value = "";
                    rowValues.Clear();
                }
            }

            dgwImportResult.DataSource = docBoxTable;

            // Columns not named in visibleDocBoxRowList are hidden; the rest get localized headers
            // and header-based sizing.
            for (int i = 0; i < dgwImportResult.ColumnCount; i++)
            {
                if (!visibleDocBoxRowList.Contains(dgwImportResult.Columns[i].HeaderText))
                {
                    dgwImportResult.Columns[i].Visible = false;
                }
                else
                {
                    dgwImportResult.Columns[i].HeaderText = LocalizeManager.GetLocalized(dgwImportResult.Columns[i].HeaderText);
                    try
                    {
                        dgwImportResult.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                    }
                    catch (Exception) { }//костыль
                }
            }
        }

        /// <summary>
        /// Looks up the lowercased value as a localization key; if the lookup throws, the original,
        /// not lowercased, value is returned.
        /// </summary>
        private string getLocalizedBoxType(string value)
        {
            try
            {
                return value = LocalizeManager.GetLocalized(value.ToLower());
            }
            catch (Exception) { };
            return value;
        }

        /// <summary>
        /// Same flattening as the document-box preview, but for UserValue records from the fake
        /// user controller; a null controller or a zero user count leaves the table with columns
        /// and no rows.
        /// </summary>
        private void LoadUserLIst()
        {
            IMultiSetCopier copier = GetCurrentCopier();
            FakeUserController userController = (((copier as MultiSetCopier).MultiSetService) as UserListService).FakeUserController;
            List<UserValue> userRecords = new List<UserValue>();
            if (userController != null)
            {
                if (userController.GetUsersCount() > 0)
                {
                    foreach (UserValue userVal in userController.GetUserList().Users)
                    {
                        userRecords.Add(userVal); //add user in list from server if it has been got
                    }
                }
            }
            Dictionary<int, string> accesLevelList = GetAccessLevelList();
            System.Data.DataTable userTable = new System.Data.DataTable();
            UserValue user = new UserValue();
            PropertyInfo[] propertyInfos = user.GetType().GetProperties();
            for (int i = 0; i < propertyInfos.Length; i++)
            {
                userTable.Columns.Add(propertyInfos[i].Name);
            }
            if (userRecords.Count > 0)
            {
                List<string> rowValues = new List<string>();
                string value = "";
                foreach (UserValue userRecord in userRecords)
                {
                    string propertyName = "";
                    for (int i = 0; i < propertyInfos.Length; i++)
                    {
                        object propertyValue;
                        propertyName = propertyInfos[i].Name;
                        userRecord.GetType().GetProperty(propertyName);
                        switch (propertyName)
                        {
                            // The authority value is read as a boolean, turned into 1 or 0, and
                            // used as a key in the access-level labels: true gives the
                            // administrator label, false the user label, and any conversion or
                            // lookup failure gives an empty string.
                            case "UserAuthority":
                                try
                                {
                                    value = accesLevelList[Convert.ToInt32(Convert.ToBoolean(userRecord.GetType().GetProperty(propertyName).GetValue(userRecord, null)))];
                                }
                                catch (Exception)
                                {
                                    value = string.Empty;
                                }
                                break;
                            default:
                                propertyValue = userRecord.GetType().GetProperty(propertyName).GetValue(userRecord, null);
                                value = propertyValue != null ? propertyValue.ToString() : string.Empty;
                                break;
                        }
                        rowValues.Add(value);
                    }
                    userTable.Rows.Add(rowValues.ToArray());

                    value = "";
                    rowValues.Clear();
                }
            }

            dgwImportResult.DataSource = userTable;

            // Columns not named in visibleUserRowList are hidden; the rest get localized headers
            // and header-based sizing.
            for (int i = 0; i < dgwImportResult.ColumnCount; i++)
            {
                if (!visibleUserRowList.Contains(dgwImportResult.Columns[i].HeaderText))
                {
                    dgwImportResult.Columns[i].Visible = false;
                }
                else
                {
                    dgwImportResult.Columns[i].HeaderText = LocalizeManager.GetLocalized(dgwImportResult.Columns[i].HeaderText);
                    try
                    {
                        dgwImportResult.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                    }
                    catch (Exception) { }//костыль
                }
            }
        }

        /// <summary>
        /// This step shows no custom buttons, and their handlers below do nothing.
        /// </summary>
        public bool CustomButton1Visible
        {
            get { return false; }
        }

        public bool CustomButtonVisible
        {
            get { return false; }
        }

        public string CustumButton1Title
        {
            get { return null; }
        }

        public string CustumButtonTitle
        {
            get { return null; }
        }

        public void ParentFormCustomButton1Click()
        {
        }

        public void ParentFormCustomButtonClick()
        {
        }

        public string SubTitle
        {
            get { return null; }
        }

        /// <summary>
        /// The step title is the localized text for confirm_page_title; there is no subtitle.
        /// </summary>
        public string Title
        {
            get
            {
                return LocalizeManager.GetLocalized("confirm_page_title");
            }
        }

        private IMultiSetCopier GetCurrentCopier()
        {
            Dictionary<string, List<IMultiSetCopier>>.ValueCollection values = (parameters.Copier as MultiSetCompositeCopier).GroupsCopiers.Values;
            // Takes the first copier of the first list in GroupsCopiers, and both the preview and
            // the import use that one copier. The one-slot array needs exactly one group: CopyTo
            // throws if there are more, and copierGroups[0] stays null if there are none.
            List<IMultiSetCopier>[] copierGroups = new List<IMultiSetCopier>[1];
            values.CopyTo(copierGroups, 0);
            return copierGroups[0][0];
        }

        /// <summary>
        /// When the bound data has an Id column, rows whose id was recorded in groupIds are drawn
        /// in bold, and all columns are then sized to fit their cells.
        /// </summary>
        private void dgwImportResult_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (dgwImportResult.Columns.Contains(ID))
            {
                int selectedId;
                int IDindex = -1;

                foreach (DataGridViewColumn col in dgwImportResult.Columns)
                {
                    if (ID == col.Name)
                    {
                        IDindex = col.Index;
                        break;
                    }
                }

                if (IDindex > 0)
                {
                    foreach (DataGridViewRow row in dgwImportResult.Rows)
                    {
                        // Rows are matched by parsing the Id cell as an int, so an entry with id 7
                        // is bolded only if 7 was added to groupIds as a group id.
                        if (int.TryParse(row.Cells[ID].Value.ToString(), out selectedId) && groupIds.Contains(selectedId))
                        {
                            row.DefaultCellStyle.Font = new Font(dgwImportResult.DefaultCellStyle.Font.FontFamily, dgwImportResult.DefaultCellStyle.Font.Size,
                                                                FontStyle.Bold);
                        }
                    }
                }
                dgwImportResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
        }

        /// <summary>
        /// Orders address entries by numeric Id; the modifier flips the sign, so descending order
        /// returns 1 where ascending returns -1.
        /// </summary>
        private class Comparer : IComparer<PersonalAddressValue>
        {
            private static int sortOrderModifier = 1;

            public Comparer(SortOrder sortOrder)
            {
                if (sortOrder == SortOrder.Descending)
                {
                    sortOrderModifier = -1;
                }
                else if (sortOrder == SortOrder.Ascending)
                {
                    sortOrderModifier = 1;
                }
            }

            int IComparer<PersonalAddressValue>.Compare(PersonalAddressValue x, PersonalAddressValue y)
            {

                if (x.Id > y.Id)
                    return 1 * sortOrderModifier;

                else if (x.Id < y.Id)
                    return -1 * sortOrderModifier;

                else
                    return 0;
            }
        }

        /// <summary>
        /// Display copy of an address entry that adds UiSendKeisyou, the localized text for the
        /// numeric SendKeisyou value.
        /// </summary>
        private class UIPersonalAddressValue : PersonalAddressValue
        {
            private string uiSendKeisyou;

            public string UiSendKeisyou
            {
                get { return uiSendKeisyou; }
                set { uiSendKeisyou = value; }
            }

            /// <summary>
            /// Copies each public property of the source entry onto this instance by reflection,
            /// except that SendKeisyou is translated into UiSendKeisyou and the fax password and
            /// SMB and FTP login values are replaced by a fixed mask.
            /// </summary>
            public UIPersonalAddressValue(PersonalAddressValue personalAddressValue)
            {
                string stringValue = string.Empty;
                object propertyValue = null;
                List<string> keisyouList = CofirmationStep.GetKeisyouValuesList();
                PropertyInfo[] propertyInfos = personalAddressValue.GetType().GetProperties();
                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    switch (propertyInfo.Name)
                    {
                        case SEND_KEISYOU:
                            try
                            {
                                // The stored value is used as an index into the keisyou list; for
                                // example 2 shows the keisyou_2 text, and a value that cannot be
                                // converted or is outside 0 to 3 shows an empty string.
                                stringValue = keisyouList[Convert.ToInt32(personalAddressValue.GetType().GetProperty(propertyInfo.Name).GetValue(personalAddressValue, null))];
                            }
                            catch
                            {
                                stringValue = string.Empty;
                            }
                            this.GetType().GetProperty(UI_SEND_KEISYOU).SetValue(this, stringValue, null);
                            break;
                        case FAX_PASSWORD:
                        case SMB_LOGIN:
                        case FTP_LOGIN:
                            stringValue = "****************";
                            this.GetType().GetProperty(propertyInfo.Name).SetValue(this, stringValue, null);
                            break;
                        default:
                            propertyValue = personalAddressValue.GetType().GetProperty(propertyInfo.Name).GetValue(personalAddressValue, null);
                            this.GetType().GetProperty(propertyInfo.Name).SetValue(this, propertyValue, null);
                            break;
                    }
                }
            }
        }
    }
}
