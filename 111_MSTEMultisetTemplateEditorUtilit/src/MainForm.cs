/*
 * A single main window lets the user create, open, import, save and close multiset templates, each
 * shown as an entry in a list box whose selected entry's editor control fills the side panel.
 * Opening a file parses it on a worker thread through a CompositeSettingsService, validates it
 * against XSD schemas, and keeps only the copiers the destination supports. Saving rebuilds the
 * service-to-copier map from the edited features and runs the copy on a thread driven by a modal
 * loading window. The fields fileName, css and _copiersAndServices are shared between these flows
 * and the worker threads, so each flow must set them before it starts its thread. Closing walks
 * the entries one by one and asks to save any that were modified; a cancel at any point stops the
 * close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using log4net;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Services.MultiSetService;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
using MSTE.MultisetTemplateEditorUtilites.Gui;
using System.Threading;
using System.Drawing;
using Fenvevo.Device.Applications.CommonMultiSet;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using MSTE.MultisetTemplateEditorUtilites.Gui.WizardSteps;
using Fenvevo.Device.Applications.MultiSet.Gui.WizardSteps;

namespace MSTE.MultisetTemplateEditorUtilites
{
    /// <summary>
    /// Only one instance exists: the constructor is private and the form is reached through
    /// Instance.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Matches GetInfoControl so that GetCurrentInfoControl can pass it to Invoke when it is
        /// called off the UI thread.
        /// </summary>
        private delegate MainTemplateInformation CurrentControl();

        /// <summary>
        /// Created lazily by Instance on first access.
        /// </summary>
        private static MainForm instance;
        private ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>
        /// One row of the template list: the text shown in the list box, the editor control behind
        /// it, and a handler it can use to ask the form to rebind the list.
        /// </summary>
        public class TemplateListDataSource
        {
            /// <summary>
            /// These two strings must match the property names Header and Control, because the list
            /// box finds the bound members by name; renaming either property without changing these
            /// breaks the display.
            /// </summary>
            public const string DisplayMember = "Header";
            public const string ValueMember = "Control";
            private string header;
            private MainTemplateInformation control;
            private EventHandler refreshHandler;
            public TemplateListDataSource() { }
            /// <summary>
            /// The parameterless constructor plus setters is what the form itself uses; this
            /// overload fills both values at once.
            /// </summary>
            public TemplateListDataSource(string header, MainTemplateInformation control)
            {
                this.header = header;
                this.control = control; 
            }

            public string Header
            {
                get { return header; }
                set { header = value; }
            }
            public MainTemplateInformation Control
            {
                get { return control; }
                set { control = value; }
            }
            /// <summary>
            /// The form always stores RefreshDataSource here, so whoever holds the row can make the
            /// list redraw after changing Header.
            /// </summary>
            public EventHandler RefreshHandler
            {
                get { return refreshHandler; }
                set { refreshHandler = value; }
            }
        }
        // A BindingList tells the list's binding of each entry added or removed: Mono's list box
        // keeps the old position of a plain list that shrank, and closing a template threw.
        BindingList<TemplateListDataSource> dataSource = new BindingList<TemplateListDataSource>();
        /// <summary>
        /// Path chosen in the open dialog; the worker thread in SetSourceFileStart reads it, so it
        /// must be set before that thread starts.
        /// </summary>
        string fileName;
        /// <summary>
        /// Maps each service to the copier it came from, rebuilt by InitCopiersAndServices before
        /// every open and every save; OpenTemlateFile later looks copiers up by the services the
        /// parse returns.
        /// </summary>
        Dictionary<IMultiSetService,IMultiSetCopier> _copiersAndServices;
        /// <summary>
        /// Replaced with a new CompositeSettingsService on each open and again inside StartCopy on
        /// each save; no instance is reused across operations.
        /// </summary>
        CompositeSettingsService css;
        /// <summary>
        /// Feature name that selects the address-book file filter in the Save As dialog.
        /// </summary>
        string AddressBook = "AddressBook";
        /// <summary>
        /// Set when a save ended with an UnauthorizedAccessException; read and cleared by the
        /// parameterless SaveCurrentToFile.
        /// </summary>
        private bool _fileSaveErrors;
        /// <summary>
        /// Reset to false at the start of SaveCurrentToCurrentFile and set to true only after a
        /// completed save, so CloseCurrentPage can tell whether the save it triggered went through.
        /// </summary>
        private bool _lastSaveSucceeded;

        /// <summary>
        /// Returns a fresh list each call, a snapshot of the map's keys in the dictionary's
        /// enumeration order; changing the list does not change the map.
        /// </summary>
        private List<IMultiSetService> Services
        {
            get
            {
                IMultiSetService[] serviceArray = new IMultiSetService[_copiersAndServices.Count];
                _copiersAndServices.Keys.CopyTo(serviceArray, 0);
                List<IMultiSetService> servicesList = new List<IMultiSetService>(serviceArray.Length);
                servicesList.AddRange(serviceArray);
                return servicesList;
            }
        }

        #region Events

        /// <summary>
        /// OnClick event handler for createNewTemToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createNewTemToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            // Opens the device-group dialog and, if confirmed with features, adds a new unsaved
            // template.
            CreateNewSettingTemplate();
       
        }

        /// <summary>
        /// OnClick event handler for openTemplateToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the open dialog, checks for duplicates, parses and validates the file, then
            // lists it.
            OpenTemlateFile();
        }

        /// <summary>
        /// OnClick event handler for closeToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu item and the Template menu item both close only the selected
            // template.
            CloseCurrentPage();
        }

        /// <summary>
        /// OnClick event handler for closeTemplateToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseCurrentPage();
        }

        /// <summary>
        /// OnClick event handler for closeAllToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Its result is ignored here; only MainForm_FormClosing acts on a cancel.
            CloseAllTemplates();
        }

        /// <summary>
        /// OnClick event handler for exitToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Raising Close runs MainForm_FormClosing, which can still cancel the exit if the user
            // cancels a save prompt.
            Close();
        }

        /// <summary>
        /// OnClick event handler for helpToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new, never-shown form serves as the parent of the help window; the help file path
            // comes from Utilites.HelpFilePath.
            Help.ShowHelp(new Form(),Utilites.HelpFilePath,HelpNavigator.TableOfContents);
        }

        private void aboutStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about dialog is modal and disposed as soon as it closes.
            using (var aboutForm = new AboutDlg())
            {
                aboutForm.ShowDialog();
            }
        }

        /// <summary>
        /// OnClick event handler for saveTemplateToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // Saves to the template's own path, or falls back to Save As when it has none.
            SaveCurrentToCurrentFile();
        }

        /// <summary>
        /// OnClick event handler for saveTemplateAsToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveTemplateAsToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // Always asks for a path, even when the template already has one.
            SaveCurrentToFile();
        }        

        /// <summary>
        /// OnLoad event handler 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs once after layout so the menu items start disabled while the list is empty.
            UpdateControls();
        }

        /// <summary>
        /// OnClosing event handler 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling any single save prompt keeps the window open; templates already closed
            // before that prompt stay closed.
            if (CloseAllTemplates() == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// OnSelectedValueChanged event handler for lbxTemplateList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The panel holds at most one editor at a time; clearing first removes the previous
            // template's control before the new one is added.
            pnlTemplate.Controls.Clear();
            MainTemplateInformation infoControl = GetCurrentInfoControl();
            // With no selection, for example after the last template was closed, the panel stays
            // empty and the menus are not refreshed here.
            if (infoControl == null)
                return;
            // Each editor is resized to the panel on every switch, since the same control is moved
            // in and out of the panel.
            infoControl.Size = pnlTemplate.Size;
            pnlTemplate.Controls.Add(infoControl);
            UpdateControls();
        }

        /// <summary>
        /// DataSourceChanged event Handler for lbxTemplateList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxTemplateList_DataSourceChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebinds the list so a changed Header shows, keeping the current selection; detaching the
        /// source first makes the list box rebuild its items instead of keeping cached text.
        /// </summary>
        private void RefreshDataSource(object sender, EventArgs e)
        {
            object selectedItem = lbxTemplateList.SelectedItem;
            lbxTemplateList.DataSource = null; //Надо обнулить сначала !!!
            lbxTemplateList.DataSource = dataSource;
            lbxTemplateList.DisplayMember = TemplateListDataSource.DisplayMember;
            lbxTemplateList.ValueMember = TemplateListDataSource.ValueMember;
            lbxTemplateList.SelectedItem = selectedItem;

            // Invalidate, Update and DoEvents force the repaint to happen now rather than after
            // the caller returns.
            Invalidate();
            Update();
            Application.DoEvents();
        }

        /// <summary>
        /// Handle the set extension event of the SaveFileDialog control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            // Forces the saved name to carry the extension of the chosen filter when the user
            // typed a different one or none.
            SaveFileDialog sfd = (SaveFileDialog)sender;
            string pathExtention = Path.GetExtension(sfd.FileName);    
            // Filter strings alternate description and pattern, and FilterIndex is 1-based, so the
            // pattern of filter n sits at index 2n-1; for "Xml|*.xml|Zip|*.zip" and FilterIndex 2
            // this gives index 3, "*.zip", which becomes ".zip".
            string extention = sfd.Filter.Split('|')[2 * (sfd.FilterIndex - 1) + 1]; //get extention from filter
            extention = extention.Replace("*", "");
            //compare GivePathExt to FilterExt
            if (!pathExtention.ToUpper().Equals(extention.ToUpper()))
            {
                //if different- set to the path correct extention
                sfd.FileName += extention;
            }
        }

        /// <summary>
        /// Replaces the whole map; only copiers that are MultiSetCopier instances and whose service
        /// type can be created with a parameterless constructor are added.
        /// </summary>
        private void InitCopiersAndServices(List<IMultiSetCopier> copiers)
        {
            _copiersAndServices = new Dictionary<IMultiSetService, IMultiSetCopier>();
            foreach (IMultiSetCopier copier in copiers)
            {
                try
                {
                    var multiSetCopier = copier as MultiSetCopier;
                    // The created instance is only a probe and is thrown away; the copier's
                    // existing service object is the one used as the key.
                    if (System.Activator.CreateInstance(multiSetCopier.MultiSetService.GetType()) is IMultiSetService)
                    {
                        _copiersAndServices.Add(multiSetCopier.MultiSetService, copier);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Constructions

        /// <summary>
        /// The first caller creates the form; every later call returns that same object.
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainForm();
                }
                return instance;
            }
        }

        private MainForm()
        {
            // Setting the UI culture before InitializeComponent makes the resource lookups in
            // ApplyResources and LocalizeManager follow the user's regional culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            WindowManager.SetFormIcon(this);//设置标题栏图标...

            // Both the F1 help provider and the Help menu open the same help file.
            helpProvider.HelpNamespace = Utilites.HelpFilePath;
            // The open and save dialogs get their filters from localized strings;
            // SaveCurrentToFile later replaces the save filter depending on the template type.
            openFileDialog.Filter = LocalizeManager.GetLocalized("MsMultiSetCompositeCopierFileFilter");
            saveFileDialog.Filter = LocalizeManager.GetLocalized("MsXmlFileFilter");

            // Set here as well as on every rebind, because resetting DataSource to null and back
            // is done throughout the form.
            lbxTemplateList.DisplayMember = TemplateListDataSource.DisplayMember;
            lbxTemplateList.ValueMember = TemplateListDataSource.ValueMember;
        }
        #endregion Constructions

        /// <summary>
        /// Private wrapper around _fileSaveErrors with no extra logic.
        /// </summary>
        private bool fileSaveErrors
        {
            get { return _fileSaveErrors; }
            set { _fileSaveErrors = value; }
        }

        /// <summary>
        /// Adds a template built from one imported copier; it has no copier list of its own yet,
        /// and the starred localized header marks it as unsaved until it is saved.
        /// </summary>
        public void importTemplateFile(IMultiSetCopier copier, string filename,string deviceGroup,String selectedModelName)
        {
            List<IMultiSetCopier> selectedFeatureList = new List<IMultiSetCopier>();
            selectedFeatureList.Add(copier);
            TemplateListDataSource templateListDataSource = new TemplateListDataSource();
            templateListDataSource.Header = LocalizeManager.GetLocalized("newly_imported") + "*";
            templateListDataSource.RefreshHandler = RefreshDataSource;
            MainTemplateInformation infoControl = new MainTemplateInformation(null, filename, deviceGroup,selectedModelName, selectedFeatureList, templateListDataSource);
            templateListDataSource.Control = infoControl;
            dataSource.Add(templateListDataSource);
            // Detach, reattach and reselect is the rebinding pattern used after every change to
            // dataSource in this form; selecting the new row raises SelectedIndexChanged, which
            // places its control in the panel.
            lbxTemplateList.DataSource = null; //Надо обнулить сначала !!!
            lbxTemplateList.DataSource = dataSource;
            lbxTemplateList.DisplayMember = TemplateListDataSource.DisplayMember;
            lbxTemplateList.ValueMember = TemplateListDataSource.ValueMember;
            lbxTemplateList.SelectedItem = templateListDataSource;
            // Sizing the control again covers the case where the selection did not change and the
            // handler did not run.
            infoControl.Size = pnlTemplate.Size;
            UpdateControls();
        }

        /// <summary>
        /// Открывает файл шаблона, проверяет его по XSD и добавляет в список шаблонов.
        /// </summary>
        private void OpenTemlateFile()
        {
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.MainForm: OpenTemlateFile called");
            // Cancelling the file dialog leaves everything unchanged.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            fileName = openFileDialog.FileName;
            //Проверка наличия уже открытого файла         
            foreach (TemplateListDataSource d in dataSource)
            {
                // Paths are compared exactly, so the same file reached through a differently cased
                // or relative path is not treated as already open.
                if (d.Control.FilePath == fileName)
                {
                    logger.DebugFormat("MSTE.MultisetTemplateEditorUtilites.MainForm: OpenTemlateFile: File already oppened: {0}", fileName);
                    MessageBox.Show(string.Format(LocalizeManager.GetLocalized("fileIsOpen"), 
                            Path.GetFileName(fileName)), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Selecting the existing row brings its editor to the front instead of opening
                    // a second copy.
                    lbxTemplateList.SelectedItem = d;
                    return;//File was already oppened;
                }
            }            
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.MainForm: OpenTemlateFile: Get multiset feature.");
            Cursor.Current = Cursors.WaitCursor;
            SelectDeviceGroupDlg dlg = new SelectDeviceGroupDlg(fileName);
            // The device-group dialog is used here only to pick the group and model; feature
            // selection is hidden because the features come from the file.
            dlg.HideFeatureList();
            Cursor.Current = Cursors.Default;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The file can vanish while the dialog is open; the method then starts over from
                // the file dialog by calling itself.
                if (!File.Exists(fileName))
                {
                    MessageBox.Show(string.Format(LocalizeManager.GetLocalized("fileNotFoundError"), fileName), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OpenTemlateFile();
                    return;
                }

                // Rebuilds the map from the features the chosen model supports, which Services
                // then hands to the composite service below.
                InitCopiersAndServices(dlg.SupportedFeatureList);


                css = new CompositeSettingsService();//单元配置服务(CompositeSettingsService::XXX)...
                
                Dictionary<string, List<IMultiSetService>> destTypeToMultiSetServicesTable = new Dictionary<string, List<IMultiSetService>>();
                // The composite service maps one destination type, the selected model name, to all
                // services of the supported copiers.
                destTypeToMultiSetServicesTable.Add(dlg.SelectedModelName, Services);
                
                css.SetDeviceGroupsAndCopiers(destTypeToMultiSetServicesTable);//添加项()...
                css.SetDestinationType(dlg.SelectedModelName);//设置目标设备类型(DeviceName = destinationType)...

                // The parse reports through this object: the saver collects messages, the
                // unsignaled event marks completion, and ProgresssSender.Result and Result carry
                // the outcome read later.
                UpdateProgressParams _upp = new UpdateProgressParams(new ServiceMessageSaver(), new ManualResetEvent(false), false);
                // The parse runs on a worker thread but the UI thread waits on FinishEvent right
                // away, so the window does not respond until SetSourceFileStart signals in its
                // finally block.
                Thread th = new Thread(new ParameterizedThreadStart(SetSourceFileStart));//线程创建(target = "配置设置开始")...
                th.Start(_upp);//线程::启动(参数()保存...)...
                _upp.FinishEvent.WaitOne();//.FinisheEvent::WaitOne()::运行(内部事件)...
                Dictionary<AllXSDSchems, List<String>> results;//列表(XSDSchems::所有Schema文件)...
                // Validation runs after the parse and is independent of it; the outcome decides
                // only whether a warning is shown and the open is abandoned.
                if (!XSDValidationHelper.ValidateFile(fileName, out results))//方法i(xml---文件名, results)::XSD检验助手::ValidateFile()...
                {
                    List<String> expectedErrors = new List<string>();
                    // Prefers errors from schemas that belong to the services the parse
                    // initialized, so errors for unrelated file types in a package do not block
                    // the open.
                    foreach (IMultiSetService serv in css.InitializedServices)//foreach(单元集合设置初始化服务)...
                    {
                        foreach(KeyValuePair<AllXSDSchems,List<String>> pair in results)
                            if (XSDSchemsEnumManager.CompareSchemaAndServiceTypes(pair.Key, serv))//XSD检验助手::CompareSchemaAndServiceTypes()...
                            {
                                expectedErrors.AddRange(pair.Value);
                            }
                    }
                    // If no schema matched any initialized service, every reported error counts
                    // instead; if validation failed but reported no messages at all, the open
                    // continues.
                    if (expectedErrors.Count == 0)
                    {
                        foreach (var pair in results)
                            expectedErrors.AddRange(pair.Value);
                    }
                    if (expectedErrors.Count > 0)
                    {
                        // Only the first collected error is shown to the user.
                        MessageBox.Show(String.Format(LocalizeManager.GetLocalized("sourceFileXsdValidationFailedAnyType"),
                                                   expectedErrors[0]),Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // These two exception types in the progress result mean the source held nothing
                // this tool can use, so nothing is added.
                if ((_upp.ProgresssSender.Result is SourceCommunicationException) ||
                    (_upp.ProgresssSender.Result is NoSuitableFilesException))
                {
                    MessageBox.Show(LocalizeManager.GetLocalized("msNoAppropriateFiles"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                List<MultiSetCopier> copiers = new List<MultiSetCopier>();
                //_upp::Result__装箱转换 =>List<IMultiSetService>...
                //_copiersAndServices: Dictionary<IMultiSetService,IMultiSetCopier>
                foreach (IMultiSetService s in _upp.Result as List<IMultiSetService>)//设置单元集合输出配置服务...
                {
                    // Each returned service must be a key of _copiersAndServices, since the
                    // dictionary indexer throws on a missing key; the parsed service then replaces
                    // the copier's current one.
                    MultiSetCopier copier = _copiersAndServices[s] as MultiSetCopier;//类型安全转换...注意Key(s)...
                    copier.SetMultiSetService(s);//设置MultiSetService::_multiSetService = s
                    // Copiers the destination model does not support are dropped, so the editor
                    // sees only usable features.
                    if (copier.IsSupportedByDestination)//如果此拷贝器被目标支持...
                    {
                        copiers.Add(copier);
                    }
                }

                //add template list item for our form
                TemplateListDataSource templateListDataSource = new TemplateListDataSource();
                // The header is the bare file name without a star, because a freshly opened file
                // is unmodified.
                templateListDataSource.Header = Path.GetFileName(fileName);
                templateListDataSource.RefreshHandler = RefreshDataSource;

                //Control(Main------Information)...
                MainTemplateInformation infoControl = new MainTemplateInformation(copiers, fileName, dlg.SelectedDeviceGroup,
                                                                                  dlg.SelectedModelName, dlg.SupportedFeatureList, templateListDataSource);
                templateListDataSource.Control = infoControl;

                // Same rebinding pattern as on import; selecting the new row shows its editor
                // through SelectedIndexChanged.
                dataSource.Add(templateListDataSource);
                lbxTemplateList.DataSource = null;//Надо обнулить сначала !!!
                lbxTemplateList.DataSource = dataSource;
                lbxTemplateList.DisplayMember = TemplateListDataSource.DisplayMember;
                lbxTemplateList.ValueMember = TemplateListDataSource.ValueMember;
                lbxTemplateList.SelectedItem = templateListDataSource;

                infoControl.Size = pnlTemplate.Size;

                UpdateControls();
            }
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.MainForm: OpenTemlateFile finished.");
        }

        /// <summary>
        /// Запуск Thead: css.SetSourceFile(fileName), 分析其中的XML文件...
        /// </summary>
        /// <param name="threadData"></param>
        private void SetSourceFileStart(object threadData)
        {
            //Вызываем в отдельном потоке
            UpdateProgressParams upp = threadData as UpdateProgressParams;
            try
            {
                // Whatever SetSourceFile produces is left in upp for the waiting UI thread to
                // read.
                css.SetSourceFile(fileName, upp);
            }
            finally
            {
                // Signalling in finally means the waiting UI thread wakes even when SetSourceFile
                // throws.
                upp.FinishEvent.Set();//.FinishEvent::ManualResetEvent.Set()...
            }
        }

        /// <summary>
        /// Закрывает текущую открытую страницу
        /// </summary>
        private DialogResult CloseCurrentPage()
        {
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.MainForm: CloseCurrentPage called");
            DialogResult dr = DialogResult.No;//无法保存...
            MainTemplateInformation infoControl = GetCurrentInfoControl();
            if (infoControl.WasModified)
            {
                if (infoControl.isZipFile())//判断是否zip文件..
                {
                    // A zip template with no features has nothing to save, so the user is only
                    // asked whether to close, and OK is turned into No so the common code below
                    // closes without saving.
                    if (infoControl.getFeatureCount() == 0)
                    {
                        dr = MessageBox.Show(this, LocalizeManager.GetLocalized("isCloseWithoutSaving"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);//VB::<提示>请问是否关闭而不保存???...
                        if (dr == DialogResult.OK)//选择"确定"按钮时(进行关闭操作...将dr = No)...
                        {
                            dr = DialogResult.No;//无法保存...直接关闭...
                        }
                        else
                        {
                            return dr;
                        }
                    }
                    else
                    {
                        dr = MessageBox.Show(this, LocalizeManager.GetLocalized("isSaveCurrentTemplate"), this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);//VB::<提示>请问是否保存模板???...
                    }
                }
                else
                {
                    dr = MessageBox.Show(this, LocalizeManager.GetLocalized("isSaveCurrentTemplate"), this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);//VB::<提示>请问是否保存模板???...
                }
                if (dr == DialogResult.Cancel)
                {
                    return dr;//退出函数返回值...
                }
                if (dr == DialogResult.Yes)//选择保存时...
                {
                    // A Save As cancelled by the user or a failed write leaves _lastSaveSucceeded
                    // false, so the template stays open and Cancel is reported upward.
                    SaveCurrentToCurrentFile();//保存文件对应TemplateList...
                    if (!_lastSaveSucceeded)
                    {
                        return DialogResult.Cancel;
                    }
                }
            }
            //Remove selected item
            dataSource.Remove(this.lbxTemplateList.SelectedItem as TemplateListDataSource);
            infoControl.Dispose();
            lbxTemplateList.DataSource = null;//Надо обнулить сначала !!!
            lbxTemplateList.DataSource = dataSource;
            lbxTemplateList.DisplayMember = TemplateListDataSource.DisplayMember;
            lbxTemplateList.ValueMember = TemplateListDataSource.ValueMember;
            // Selecting the first remaining row shows its editor and also keeps CloseAllTemplates
            // going, since that loop stops only when nothing is selected.
            if (lbxTemplateList.Items.Count != 0)
            {
                //为了刷新显示对应的界面...
                lbxTemplateList.SelectedIndex = 0;
            }

            UpdateControls();
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.MainForm: CloseCurrentPage finished.");
            return dr;
        }

        /// <summary>
        /// 关闭所有页面
        /// </summary>
        private DialogResult CloseAllTemplates()
        {
            DialogResult dr = DialogResult.No;
            while (lbxTemplateList.SelectedItem != null)
            {
                dr = CloseCurrentPage();//关闭当前Page...
                if (dr == DialogResult.Cancel)
                {
                    return dr;
                }
            }
            return dr;
        }

        /// <summary>
        /// 创建一个新的шаблон. 
        /// </summary>
        private void CreateNewSettingTemplate()
        {
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.MainForm: CreateNewSettingTemplate called");
            Cursor.Current = Cursors.WaitCursor;
            SelectDeviceGroupDlg dlg = new SelectDeviceGroupDlg(String.Empty);
            Cursor.Current = Cursors.Default;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // With no feature chosen, no template is created even though the dialog returned
                // OK.
                if (dlg.SelectedFeatures.Count <= 0)
                    return;//如果单元数小于0没操作，直接返回...

                TemplateListDataSource templateListDataSource = new TemplateListDataSource();
                // The star marks a template that has never been saved; SaveCurrentToFile strips it
                // to suggest a file name.
                templateListDataSource.Header = LocalizeManager.GetLocalized("Newly Created") + "*";
                templateListDataSource.RefreshHandler = RefreshDataSource;
                logger.DebugFormat("MSTE.MultisetTemplateEditorUtilites.MainForm: CreateNewSettingTemplate: dlg.SelectedDeviceGroup: {0}", dlg.SelectedDeviceGroup);
                
                MainTemplateInformation infoControl = new MainTemplateInformation(dlg.SelectedFeatures, 
                                                              dlg.SelectedDeviceGroup, dlg.SelectedModelName, 
                                                              dlg.SupportedFeatureList, templateListDataSource, dlg.IsMultipleMode);
                templateListDataSource.Control = infoControl;

                dataSource.Add(templateListDataSource);
                lbxTemplateList.DataSource = null;//Надо обнулить сначала !!!
                lbxTemplateList.DataSource = dataSource;
                lbxTemplateList.DisplayMember = TemplateListDataSource.DisplayMember;
                lbxTemplateList.ValueMember = TemplateListDataSource.ValueMember;
                lbxTemplateList.SelectedItem = templateListDataSource;

                infoControl.Size = pnlTemplate.Size;
                // Pending events are processed so the new editor is placed and painted in the
                // panel before editing starts.
                Application.DoEvents();
                UpdateControls();

                infoControl.ViewAndEdit();
            }
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.MainForm: CreateNewSettingTemplate finished.");
        }

        /// <summary>
        /// With an empty list all file actions except create, open and import are disabled.
        /// Otherwise Save is enabled unless the template already has a path and is unmodified,
        /// while Save As is always enabled.
        /// </summary>
        internal void UpdateControls()
        {
            if (lbxTemplateList.Items.Count == 0)
            {
                closeTemplateToolStripMenuItem.Enabled = false;
                saveTemplateAsToolStripMenuItem.Enabled = false;
                saveTemplateToolStripMenuItem.Enabled = false;
                return;
            }
            else
            {
                closeTemplateToolStripMenuItem.Enabled = true;                      
            }
            // Called only after the count check, so a selected control is expected here.
            MainTemplateInformation infoControl = GetCurrentInfoControl();
            if ((infoControl.isFilePathSet()) && (!infoControl.isModified()))
            {
                saveTemplateToolStripMenuItem.Enabled = false;
            }
            else
            {
                saveTemplateToolStripMenuItem.Enabled = true;
            }
            saveTemplateAsToolStripMenuItem.Enabled = true;            
        }

        /// <summary>
        /// Returns null when nothing is selected or the template has never been saved, which
        /// SaveCurrentToCurrentFile takes as the signal to ask for a path.
        /// </summary>
        private string GetCurrentFilePath()
        {
            string relPath = null;
            MainTemplateInformation ic = GetCurrentInfoControl();
            if (ic != null) 
            { 
                relPath = ic.FilePath;
            }
            return relPath;
        }

        /// <summary>
        /// StartCopy runs on a worker thread and calls this, so the list box is read through Invoke
        /// on the UI thread when needed.
        /// </summary>
        private MainTemplateInformation GetCurrentInfoControl()
        {
            if (lbxTemplateList.InvokeRequired)
            {
                return (MainTemplateInformation)Invoke(new CurrentControl(GetInfoControl));
            }
            else
            {
                return GetInfoControl();
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected item is not a TemplateListDataSource.
        /// </summary>
        private MainTemplateInformation GetInfoControl()
        {
            if (lbxTemplateList.SelectedItem != null)
            {
                var tld = lbxTemplateList.SelectedItem as TemplateListDataSource;
                if (tld != null)
                {
                    return tld.Control;
                }
            }
            return null;
        }

        /// <summary>
        /// Rows are compared to the selected item by reference, so every other row is returned,
        /// including ones with no path yet.
        /// </summary>
        private List<MainTemplateInformation> GetAllInfoConrolsExceptCurrent()
        {
            List<MainTemplateInformation> ic = new List<MainTemplateInformation>();
            foreach (object o in lbxTemplateList.Items)
            {
                var tld = o as TemplateListDataSource;
                if (o != lbxTemplateList.SelectedItem && tld != null)
                {
                    ic.Add(tld.Control); 
                }
            }
            return ic;
        }

        private void SaveCurrentToCurrentFile()
        {   
            // Cleared first so a save that never reaches the success point, such as a cancelled
            // dialog, reads as failed.
            _lastSaveSucceeded = false;
            string relPath = GetCurrentFilePath();
            if (relPath == null)
            {
                SaveCurrentToFile();
                return;
            }

            SaveCurrentToFile(relPath);
        }

        /// <summary>
        /// Asks for a path and saves there; the suggested name is the row header without its
        /// trailing star, so "Report*" suggests "Report".
        /// </summary>
        private void SaveCurrentToFile()  //伙伴： void SaveCurrentToFile(string fileName)
        {
            string tabHeader = string.Empty;
            try
            {
                tabHeader = ((TemplateListDataSource)lbxTemplateList.SelectedItems[0]).Header;
                if (tabHeader.EndsWith("*"))
                {
                    tabHeader = tabHeader.Remove(tabHeader.LastIndexOf('*'));
                }
            }
            catch (Exception)
            {
            }
            //无法确定名称, 采用通用文件名称...
            saveFileDialog.FileName = tabHeader;
            // Picks the save filter from the template's type: zip for multiple-file templates, the
            // address-book filter when the first edited feature is the address book, XML
            // otherwise. The FileOk handler later reads this filter to fix the extension.
            if (GetCurrentInfoControl().isMultiplieFile)
            {
                saveFileDialog.Filter = LocalizeManager.GetLocalized("MsZipFileFilter");
            }else if (GetCurrentInfoControl().EditedFeatures[0].Value.Name.Equals(AddressBook))
            {
                saveFileDialog.Filter = LocalizeManager.GetLocalized("MsXCFileFilter");
            }else 
            {
                saveFileDialog.Filter = LocalizeManager.GetLocalized("MsXmlFileFilter");
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveCurrentToFile(saveFileDialog.FileName);
            }
            // After a failed write, a star is appended to the dialog's file name; the flag is then
            // cleared for the next save.
            if (fileSaveErrors)
            {
                saveFileDialog.FileName += "*";
            }
            fileSaveErrors = false;
        }

        /// <summary>
        /// Writes the selected template to the given path. An empty or null path falls back to the
        /// dialog's last file name; a path already held by another open template sends the user
        /// back to Save As.
        /// </summary>
        private void SaveCurrentToFile(string fileName )
        {
            MainTemplateInformation infoControl = GetCurrentInfoControl();
            if (infoControl != null)
            {
                var relPath = fileName;
                if (relPath == null || "".Equals(relPath))
                {
                    relPath = saveFileDialog.FileName;
                }
                if ( IsFileOpenInOtherControl(relPath))
                {
                    MessageBox.Show(string.Format(LocalizeManager.GetLocalized("fileIsOpenForSave"), 
                                 Path.GetFileName(fileName)), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SaveCurrentToFile();
                    return;
                }
                

                // Each edited feature gets a service if it has none, and the map is rebuilt from
                // these copiers so that Services, read by StartCopy, covers exactly the features
                // being saved.
                List<IMultiSetCopier> copiers = new List<IMultiSetCopier>();
                foreach (FeatureValue item in infoControl.EditedFeatures)
                {
                    item.Value.CreateEmptyServiceIfNotExist();
                    copiers.Add(item.Value);
                }                
                InitCopiersAndServices(copiers);

                // FilePath is set before the copy thread starts because StartCopy reads the
                // destination from it.
                GetCurrentInfoControl().FilePath = fileName;
                LoadingWindow loadingWindow = new LoadingWindow();
                loadingWindow.SetWindowCaption(LocalizeManager.GetLocalized("settingDataToFile"));
                InitCopyLoadingWindow(loadingWindow);
                loadingWindow.EnanleDetails = true;

                // The loading window owns the copy thread; ShowDialog is modal, so Result below is
                // read only after the window closes.
                loadingWindow.ProcessTread =
                    new Thread(new ParameterizedThreadStart(StartCopy));
                loadingWindow.ShowDialog();
                // Only an access-denied error counts as a failed save here; the header is then
                // left unchanged and _lastSaveSucceeded stays false.
                fileSaveErrors = loadingWindow.Result is UnauthorizedAccessException;
                if (fileSaveErrors)
                {
                    return;
                }

                ((TemplateListDataSource)lbxTemplateList.SelectedItem).Header = Path.GetFileName(fileName);
                _lastSaveSucceeded = true;
                object selectedItem = lbxTemplateList.SelectedItem;
                lbxTemplateList.DataSource = null; //Надо обнулить сначала !!!
                lbxTemplateList.DataSource = dataSource;
                lbxTemplateList.DisplayMember = TemplateListDataSource.DisplayMember;
                lbxTemplateList.ValueMember = TemplateListDataSource.ValueMember;
                lbxTemplateList.SelectedItem = selectedItem;
            }
        }

        /// <summary>
        /// Prepares the loading window used for saving: header text, block-style progress, and
        /// closing the window when the user cancels.
        /// </summary>
        protected void InitCopyLoadingWindow(LoadingWindow loadingWindow)
        {
            loadingWindow.SetHeaderText(LocalizeManager.GetLocalized("initializing"));
            loadingWindow.SetProgressType(ProgressBarStyle.Blocks);
            loadingWindow.IsCloseOnCancel(true);
            //需要注意要先于SetProgressFileColumns执行, 否则消息ListView不出现(原因未知)..
            loadingWindow.Text = LocalizeManager.GetLocalized("settingDataToFile");//加载窗体Text...

            CoperUtilites.SetProgressFileColumns(loadingWindow);//<>消息ListView...
        }

        /// <summary>
        /// Runs on the loading window's thread and expects a Hashtable holding an IProgressSender
        /// under "progress-sender"; with null data nothing is copied.
        /// </summary>
        private void StartCopy(object threadData)
        {
            if (threadData != null)
            {
                UpdateProgressParams upp = new UpdateProgressParams();
                upp.ProgresssSender = (IProgressSender)((Hashtable)threadData)["progress-sender"];
                upp.FinishEvent = new ManualResetEvent(false);
                // Unlike the open path, this progress object has no message saver and updates the
                // sender's header as the copy proceeds.
                upp.UpdateProgressSenderHeader = true;

                Dictionary<String, List<IMultiSetService>> destTypeToMultiSetServicesTable = new Dictionary<string, List<IMultiSetService>>();
                //(添加结果)
                destTypeToMultiSetServicesTable.Add(GetCurrentInfoControl().SelectedDevice, Services);

                // A new composite service replaces the field, keyed by the selected device and
                // loaded with the services of the map just rebuilt by SaveCurrentToFile.
                css = new CompositeSettingsService();
                //配置单元应用的对应ModelName以及对应的IMultiSetService数据...
                css.SetDeviceGroupsAndCopiers(destTypeToMultiSetServicesTable);

                //将编辑结果保存到相应的File中...
                css.SetDestinationFile(GetCurrentInfoControl().FilePath);

                //开始拷贝文件...
                css.Copy(upp);
            }
        }
        
        /// <summary>
        /// Uses the static object.Equals, which handles a null FilePath and compares strings
        /// exactly, including case.
        /// </summary>
        private bool IsFileOpenInOtherControl(string fileName)
        {
            foreach (MainTemplateInformation ic in GetAllInfoConrolsExceptCurrent())
            {
                if (Equals(fileName, ic.FilePath))
                {
                    return true;
                }
            }
            return false;
        }

        #region Import

        private void importTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportCSV();
        }

        /// <summary>
        /// Runs the CSV import wizard as a modal dialog with its own copiers path, first step,
        /// mapping step, file destination and help topic; the dialog is disposed when it closes.
        /// </summary>
        private void ImportCSV()
        {
            var wp = new WizardParams();
            wp.CopiersPath = "/Fenvevo/DeviceMultiSet/Copiers/ForMste/CSVImport";//添加(用于MSTE...)...
            wp.FirstWizardStep = typeof(ConfigurationStep);//首个WizardStep...可多步向导...
            wp.MultiSetDestinationType = MultiSetDestinationType.File;//设置输出类型(设置为File)...
            wp.MappingWizardStep = typeof(MappingStep);
            wp.HelpTopic = "106701.html";//帮助信息对应保存文件...

            using (MultiSetDlg dlg = new MultiSetDlg(wp))
            {
                dlg.Text = Text;//dlg的标题名称采用Form的名称...(vs自动生成Text)...
                dlg.ShowDialog();//MultiSetDlg(Form)...
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container that holds components such as the context menu; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip mainMenu;
        private ToolStripMenuItem templateToolStripMenuItem;
        private ToolStripMenuItem createNewTemToolStripMenuItem;
        private ToolStripMenuItem openTemplateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem saveTemplateToolStripMenuItem;
        private ToolStripMenuItem saveTemplateAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem closeTemplateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;
        private ContextMenuStrip tabContexMenu;
        private ToolStripMenuItem closeToolStripMenuItem;
        private Panel pnlTemplate;
        /// <summary>
        /// The list of open templates; its SelectedIndexChanged drives which editor the panel
        /// shows.
        /// </summary>
        private ListBox lbxTemplateList;
        private HelpProvider helpProvider;
        private ToolStripMenuItem importTemplateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem aboutMultiSetTemplateEditorToolStripMenuItem;

        /// <summary>
        /// Releases designer components when disposing; the editors of open templates are disposed
        /// only when each template is closed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus and dialogs, wires every handler used above, and applies localized text
        /// and layout from resources; the form has a fixed border and no maximize button, and both
        /// dialogs here get their filters in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new MenuStrip();
            this.templateToolStripMenuItem = new ToolStripMenuItem();
            this.createNewTemToolStripMenuItem = new ToolStripMenuItem();
            this.openTemplateToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.importTemplateToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.saveTemplateToolStripMenuItem = new ToolStripMenuItem();
            this.saveTemplateAsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.closeTemplateToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.aboutMultiSetTemplateEditorToolStripMenuItem = new ToolStripMenuItem();
            this.tabContexMenu = new ContextMenuStrip(this.components);
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.saveFileDialog = new SaveFileDialog();
            this.openFileDialog = new OpenFileDialog();
            this.pnlTemplate = new Panel();
            this.lbxTemplateList = new ListBox();
            this.helpProvider = new HelpProvider();
            this.mainMenu.SuspendLayout();
            this.tabContexMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.BackColor = SystemColors.Control;
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
                this.templateToolStripMenuItem,
                this.helpToolStripMenuItem});
            resources.ApplyResources(this.mainMenu, "mainMenu");
            this.mainMenu.Name = "mainMenu";
            // 
            // templateToolStripMenuItem
            // 
            this.templateToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.createNewTemToolStripMenuItem,
                this.openTemplateToolStripMenuItem,
                this.toolStripSeparator2,
                this.importTemplateToolStripMenuItem,
                this.toolStripSeparator4,
                this.saveTemplateToolStripMenuItem,
                this.saveTemplateAsToolStripMenuItem,
                this.toolStripSeparator3,
                this.closeTemplateToolStripMenuItem,
                this.toolStripSeparator1,
                this.exitToolStripMenuItem});
            this.templateToolStripMenuItem.Name = "templateToolStripMenuItem";
            resources.ApplyResources(this.templateToolStripMenuItem, "templateToolStripMenuItem");
            // 
            // createNewTemToolStripMenuItem
            // 
            this.createNewTemToolStripMenuItem.Name = "createNewTemToolStripMenuItem";
            resources.ApplyResources(this.createNewTemToolStripMenuItem, "createNewTemToolStripMenuItem");
            this.createNewTemToolStripMenuItem.Click += new EventHandler(this.createNewTemToolStripMenuItem_Click);
            // 
            // openTemplateToolStripMenuItem
            // 
            this.openTemplateToolStripMenuItem.Name = "openTemplateToolStripMenuItem";
            resources.ApplyResources(this.openTemplateToolStripMenuItem, "openTemplateToolStripMenuItem");
            this.openTemplateToolStripMenuItem.Click += new EventHandler(this.openTemplateToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // importTemplateToolStripMenuItem
            // 
            this.importTemplateToolStripMenuItem.Name = "importTemplateToolStripMenuItem";
            resources.ApplyResources(this.importTemplateToolStripMenuItem, "importTemplateToolStripMenuItem");
            this.importTemplateToolStripMenuItem.Click += new EventHandler(this.importTemplateToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // saveTemplateToolStripMenuItem
            // 
            this.saveTemplateToolStripMenuItem.Name = "saveTemplateToolStripMenuItem";
            resources.ApplyResources(this.saveTemplateToolStripMenuItem, "saveTemplateToolStripMenuItem");
            this.saveTemplateToolStripMenuItem.Click += new EventHandler(this.saveTemplateToolStripMenuItem_Click);
            // 
            // saveTemplateAsToolStripMenuItem
            // 
            this.saveTemplateAsToolStripMenuItem.Name = "saveTemplateAsToolStripMenuItem";
            resources.ApplyResources(this.saveTemplateAsToolStripMenuItem, "saveTemplateAsToolStripMenuItem");
            this.saveTemplateAsToolStripMenuItem.Click += new EventHandler(this.saveTemplateAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // closeTemplateToolStripMenuItem
            // 
            this.closeTemplateToolStripMenuItem.Name = "closeTemplateToolStripMenuItem";
            resources.ApplyResources(this.closeTemplateToolStripMenuItem, "closeTemplateToolStripMenuItem");
            this.closeTemplateToolStripMenuItem.Click += new EventHandler(this.closeTemplateToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem1,
                this.aboutMultiSetTemplateEditorToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutMultiSetTemplateEditorToolStripMenuItem
            // 
            this.aboutMultiSetTemplateEditorToolStripMenuItem.Name = "aboutMultiSetTemplateEditorToolStripMenuItem";
            resources.ApplyResources(this.aboutMultiSetTemplateEditorToolStripMenuItem, "aboutMultiSetTemplateEditorToolStripMenuItem");
            this.aboutMultiSetTemplateEditorToolStripMenuItem.Click += new EventHandler(this.aboutStripMenuItem_Click);
            // 
            // tabContexMenu
            // 
            this.tabContexMenu.Items.AddRange(new ToolStripItem[] {
                this.closeToolStripMenuItem});
            this.tabContexMenu.Name = "tabContexMenu";
            resources.ApplyResources(this.tabContexMenu, "tabContexMenu");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.SupportMultiDottedExtensions = true;
            this.saveFileDialog.FileOk += new CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // pnlTemplate
            // 
            resources.ApplyResources(this.pnlTemplate, "pnlTemplate");
            this.pnlTemplate.BackColor = Color.Transparent;
            this.pnlTemplate.Name = "pnlTemplate";
            // 
            // lbxTemplateList
            // 
            resources.ApplyResources(this.lbxTemplateList, "lbxTemplateList");
            this.lbxTemplateList.Name = "lbxTemplateList";
            this.lbxTemplateList.SelectedIndexChanged += new EventHandler(this.lbxTemplateList_SelectedIndexChanged);
            this.lbxTemplateList.DataSourceChanged += new EventHandler(this.lbxTemplateList_DataSourceChanged);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // MainForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbxTemplateList);
            this.Controls.Add(this.pnlTemplate);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new EventHandler(this.MainForm_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.tabContexMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
