/*
 * A user control that shows one multiset template, with its file path, device group and either one
 * setting or a combo list of features, and lets the user add, import, delete and open features for
 * editing. The constructor wraps the given copiers into editedFeatures and the supported ones into
 * supportedFeatures, then picks the single or multiple layout. Each change handler edits
 * editedFeatures, calls FillFeatureList to rebind the combo, and calls
 * MainForm.Instance.UpdateControls. The first change to an unmodified template appends "*" to
 * page.Header and raises page.RefreshHandler; wasModified records this and is cleared again when
 * FilePath is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Services.MultiSetService;
using System.IO;
using log4net;
using MSTE;
using Fenvevo.Device.Applications.CommonMultiSet;


namespace MSTE.MultisetTemplateEditorUtilites {
    public partial class MainTemplateInformation : UserControl {

        /// <summary>
        /// Every feature the selected device can carry; UpdateControls compares its count with
        /// editedFeatures to enable or disable the add buttons.
        /// </summary>
        private List<FeatureValue> supportedFeatures;
        /// <summary>
        /// Features currently in the template and the source copied into the combo by
        /// FillFeatureList.
        /// </summary>
        private List<FeatureValue> editedFeatures;

        private string selectedDevice;
        /// <summary>
        /// Set while a copier's editor runs, so a second click on either edit button returns at
        /// once instead of opening another editor.
        /// </summary>
        private bool isWindowOpen = false;
        private IMultiSetCopier copier;
        private string filePath;
        /// <summary>
        /// True for a template with no file yet or after any edit; the FilePath setter clears it.
        /// </summary>
        private bool wasModified;
        private MainForm.TemplateListDataSource page;
        private ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>
        /// Chooses the combo panel (pnlSettings) over the single-setting panel (panel2).
        /// </summary>
        internal bool isMultiplieFile = false;
        private CompositeSettingsService css;

        /// <summary>
        /// Passes a null file path, so the template starts as modified and, unless copiers is null,
        /// shows the "Newly Created" label.
        /// </summary>
        public MainTemplateInformation(List<MultiSetCopier> copiers, string deviceGroup, string selectedModelName, List<IMultiSetCopier> supportedFeatureList, MainForm.TemplateListDataSource page, bool isMultipleSettings)
            : this(copiers, null, deviceGroup, selectedModelName, supportedFeatureList, page, isMultipleSettings) { }
            
              

        /// <summary>
        /// Passes false for multiple settings, so the layout depends on the file extension when
        /// filePath is non-empty, otherwise on the copier count.
        /// </summary>
        public MainTemplateInformation(List<MultiSetCopier> copiers, string filePath, string deviceGroup, string selectedModelName, List<IMultiSetCopier> supportedFeatureList, MainForm.TemplateListDataSource page)
            : this(copiers, filePath, deviceGroup, selectedModelName, supportedFeatureList, page, false) { }


        /// <summary>
        /// supportedFeatureList must hold at least one copier when copiers is null, since its first
        /// element then seeds the template.
        /// </summary>
        private MainTemplateInformation(List<MultiSetCopier> copiers,string filePath, string deviceGroup,string selectedModelName, List<IMultiSetCopier> supportedFeatureList, MainForm.TemplateListDataSource page, bool isMultipleSettings)
        {
            InitializeComponent();

            bool isNewlyCreated = false;


            // With no copiers, the template starts from the first supported copier and is labelled
            // as newly imported; the as cast gives a null entry if that copier is not a
            // MultiSetCopier.
            if (copiers == null) {
                copiers = new List<MultiSetCopier>();

                copiers.Add(supportedFeatureList[0] as MultiSetCopier);
                isNewlyCreated = true;
            }

            // A path decides by extension alone, compared case-sensitively: "a.zip" gives true,
            // "a.xml" gives false even with several copiers. Without a path, two or more copiers
            // or the flag select the multiple layout.
            if (!String.IsNullOrEmpty(filePath)) {
                isMultiplieFile = Path.GetExtension(filePath).Equals(".zip");
            } else if (copiers.Count > 1 | isMultipleSettings) {
                this.isMultiplieFile = true;
            }
            this.SelectedDevice = selectedModelName;
            this.supportedFeatures = new List<FeatureValue>();
            this.editedFeatures = new List<FeatureValue>();

            // Each copier is shown under its localized name.
            foreach (IMultiSetCopier copier in copiers) {
                FeatureValue value = new FeatureValue(LocalizeManager.GetLocalized(copier.Name), copier);
                editedFeatures.Add(value);
            }

            supportedFeatures = new List<FeatureValue>();
            foreach (IMultiSetCopier copier in supportedFeatureList)
            {
                FeatureValue value = new FeatureValue(LocalizeManager.GetLocalized(copier.Name), copier);
                supportedFeatures.Add(value);
            }
            
            if (!isNewlyCreated)
            {
                tbxFilePath.Text = filePath == null ? LocalizeManager.GetLocalized("Newly Created") : filePath;
            }
            
            
            else{
                tbxFilePath.Text = LocalizeManager.GetLocalized("newly_imported");
            }


            // A template without a path counts as modified from the start, so the handlers never
            // add a "*" to its header.
            this.wasModified = (filePath == null);
            this.filePath = filePath;
            this.tbxDeviceGroup.Text = deviceGroup;
            this.page = page;
            
            
            // Only the multiple layout calls UpdateControls here; in the single layout just the
            // text box is filled from the first feature.
            if (isMultiplieFile) {
                FillFeatureList();
            } else {
                tbxSettings.Text = editedFeatures[0].Display;
            }
        }

        /// <summary>
        /// Setting the copier also shows its localized name in tbxSettings; this field is separate
        /// from editedFeatures.
        /// </summary>
        internal IMultiSetCopier Copier
        {
            get
            {
                return this.copier;
            }
            set
            {
                this.copier = value;
                this.tbxSettings.Text = LocalizeManager.GetLocalized(copier.Name);
                
            }

        }

       

        /// <summary>
        /// Returns the multiple-layout flag, which is also true for a template with several copiers
        /// and no .zip path.
        /// </summary>
        public bool isZipFile()
        {
            return isMultiplieFile;
        }

        /// <summary>
        /// Counts combo items, which match editedFeatures only after FillFeatureList has run.
        /// </summary>
        public int getFeatureCount()
        {
            return this.cmbSettings.Items.Count;
        }

        /// <summary>
        /// Setting a path shows it and marks the template unmodified.
        /// </summary>
        internal string FilePath
        {
            get { return this.filePath; }
            set
            {
                this.tbxFilePath.Text = value;
                this.filePath = value;
                this.wasModified = false;
            }

        }

        internal bool WasModified
        {
            get { return this.wasModified; }
        }

        internal string SelectedDevice
        {
            get { return this.selectedDevice; }
            set { this.selectedDevice = value; }
        }

        internal List<FeatureValue> EditedFeatures
        {
            get { return this.editedFeatures; }
            set
            {
                this.editedFeatures = value;
            }

        }

        /// <summary>
        /// Edit button of the single-setting panel; btnMEdit does the same for the combo panel.
        /// </summary>
        private void btnViewAndEdit_Click(object sender, EventArgs e) {
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.btnViewAndEdit_Click: Devices: " + this.tbxDeviceGroup.Text);
            if (isWindowOpen)
                return;

            ViewAndEdit();
        }

        /// <summary>
        /// The dialog receives the current features and device; when it yields a copier that is
        /// appended, and the list is rebuilt either way.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e) {
            AddNewFeatureDlg dlg = new AddNewFeatureDlg();
            dlg.InitializeSelectedFeatures(editedFeatures, SelectedDevice);

            if (dlg.Copier != null) {

                // Only the first change marks the header, so it gets one "*" however many edits
                // follow.
                if (!this.wasModified) {
                    page.Header = page.Header + "*";
                    if (page.RefreshHandler != null) {
                        page.RefreshHandler(this, new System.EventArgs());
                    }

                }
                // Lets pending window messages, such as the header refresh, be processed before
                // the list changes.
                Application.DoEvents();

                this.wasModified = true;
                this.editedFeatures.Add(dlg.Copier);
            }
            FillFeatureList();
            MainForm.Instance.UpdateControls();

        }

        /// <summary>
        /// Removes the selected entry by reference after confirmation; with nothing selected,
        /// nothing is removed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {

            if (MessageBox.Show(LocalizeManager.GetLocalized("mste_delete_feature"), "Multi-Set Template Editor", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                logger.Debug("MSTE.MultisetTemplateEditorUtilites.btnDelete_Click: Devices: " + this.tbxDeviceGroup.Text);
                if (!wasModified) {
                    page.Header = page.Header + "*";
                    if (page.RefreshHandler != null) {
                        page.RefreshHandler(this, new System.EventArgs());
                    }


                }
                Application.DoEvents();

                this.wasModified = true;
                this.editedFeatures.Remove(cmbSettings.SelectedItem as FeatureValue);
                FillFeatureList();

            }
            // Runs whether or not the user confirmed.
            MainForm.Instance.UpdateControls();
        }

        private void btnMEdit_Click(object sender, EventArgs e) {
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.btnMEdit_Click: Devices: " + this.tbxDeviceGroup.Text);
            if (isWindowOpen)
                return;

            ViewAndEdit();
        }

        /// <summary>
        /// Imports a feature from a chosen file into this template.
        /// </summary>
        private void btnAddExisting_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = LocalizeManager.GetLocalized("MsXmlFileFilter");

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            string filePath = openFileDialog.FileName;
            // A null copier means the file matched no known template type.
            IMultiSetCopier copier = CoperUtilites.GetTemplateType(filePath);

            if (copier == null)
            {
                MessageBox.Show(LocalizeManager.GetLocalized("xmlFileIsInvalid"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // A template holds one feature per copier type, matched by exact runtime type.
                foreach (FeatureValue featureValue in this.editedFeatures)
                {
                    if (featureValue.Value.GetType().Equals(copier.GetType()))
                    {
                        MessageBox.Show(LocalizeManager.GetLocalized("msFeatureExists"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                MultiSetCopier mscopier = copier as MultiSetCopier;
                // A fresh service of the copier's service type loads the file, so the copier's
                // current service is only replaced once loading succeeds.
                IMultiSetService service = System.Activator.CreateInstance(mscopier.MultiSetService.GetType()) as IMultiSetService;
                CompositeSettingsService css = new CompositeSettingsService();

                // The composite service is given one device group, keyed by the selected device,
                // holding that single service, and the same device as destination.
                var map = new Dictionary<string, List<IMultiSetService>>();
                var services = new List<IMultiSetService>();
                services.Add(service);
                map.Add(SelectedDevice, services);
                css.SetDeviceGroupsAndCopiers(map);
                css.SetDestinationType(SelectedDevice);

                // The finish event starts unsignalled and is set once SetSourceFile has returned.
                var progress = new UpdateProgressParams(new ServiceMessageSaver(), new System.Threading.ManualResetEvent(false), false);
                css.SetSourceFile(filePath, progress);
                progress.FinishEvent.Set();

                // Load failures are reported through the progress result rather than thrown.
                if (progress.ProgresssSender.Result is SourceCommunicationException || progress.ProgresssSender.Result is NoSuitableFilesException) {
                    MessageBox.Show(LocalizeManager.GetLocalized("msNoAppropriateFiles"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The first loaded service becomes the copier's service.
                mscopier.SetMultiSetService((progress.Result as List<IMultiSetService>)[0]);

                if (copier.IsSupportedByDestination)
                {
                    logger.Debug("MSTE.MultisetTemplateEditorUtilites.btnAddExisting_Click: Devices: " + this.tbxDeviceGroup.Text);

                    if (!this.wasModified)
                    {
                        page.Header = page.Header + "*";
                        if (page.RefreshHandler != null)
                        {
                            page.RefreshHandler(this, new System.EventArgs());
                        }

                    }
                    Application.DoEvents();
                    
                    this.wasModified = true;
                    this.editedFeatures.Add(new FeatureValue(LocalizeManager.GetLocalized(copier.Name), copier));
                }
                else
                {
                    MessageBox.Show(LocalizeManager.GetLocalized("msNotSupportedFeature"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception)
            {
                return;
            }


            FillFeatureList();
            MainForm.Instance.UpdateControls();

        }

        /// <summary>
        /// populate the combo with the current MultiSet list
        /// </summary>
        private void FillFeatureList() {
            // Copies every edited feature into a new list each time, so the combo is bound to a
            // fresh list object.
            List<FeatureValue> uniqueEditedFeatures = new List<FeatureValue>();

            foreach (FeatureValue value in this.editedFeatures)
            uniqueEditedFeatures.Add(value);

            cmbSettings.DataSource = uniqueEditedFeatures;
            cmbSettings.DisplayMember = "Display";
            cmbSettings.ValueMember = "Value";
            UpdateControls();
        }

        /// <summary>
        /// Selects the first item when there is one. Example: 5 supported and 3 edited features
        /// enable both add buttons; 5 and 5 disable them.
        /// </summary>
        private void UpdateControls() {
            if (cmbSettings.Items.Count != 0) {
                cmbSettings.SelectedIndex = 0;
                btnDelete.Enabled = btnMEdit.Enabled = cmbSettings.Enabled = true;
            } else {
                btnDelete.Enabled = btnMEdit.Enabled = cmbSettings.Enabled = false;
                cmbSettings.Text = String.Empty;
            }
            if (this.isMultiplieFile) {
                pnlSettings.Visible = true;
                panel2.Visible = false;

                btnCreateNew.Enabled = btnAddExisting.Enabled = !(supportedFeatures.Count.Equals(editedFeatures.Count));
            } else {
                pnlSettings.Visible = false;
                panel2.Visible = !this.isMultiplieFile;
            }

        }

        /// <summary>
        /// Opens the editor for the selected combo feature in the multiple layout, or the first
        /// feature otherwise, and folds its isDataChanged into wasModified.
        /// </summary>
        public void ViewAndEdit() { 
            logger.Debug("MSTE.MultisetTemplateEditorUtilites.ViewAndEdit: Devices: " + this.tbxDeviceGroup.Text);
            // Captured before editing so the header is marked only on a change from unmodified to
            // modified.
            bool wasNotModified = !this.wasModified;
            Application.DoEvents();

            try
            {

                isWindowOpen = true;

                if (this.isMultiplieFile)
                {

                    (cmbSettings.SelectedItem as FeatureValue).Value.ViewAndEdit();

                    this.wasModified = this.wasModified || (cmbSettings.SelectedItem as FeatureValue).Value.isDataChanged;
                }
                else
                {

                    this.editedFeatures[0].Value.ViewAndEdit();

                    this.wasModified = this.wasModified || this.editedFeatures[0].Value.isDataChanged;
                }

            }
            catch (Exception e)
            {
                // Clears the reentry guard before rethrowing so later edit clicks still work.
                isWindowOpen = false;
                logger.Error(e.Message);
                throw;
            }
          
            isWindowOpen = false;


            // Example: unmodified before and data changed in the editor gives one "*" and a
            // refresh.
            if ((wasNotModified) && (this.wasModified)) {

                page.Header = page.Header + "*";
                if (page.RefreshHandler != null) {
                    page.RefreshHandler(this, new System.EventArgs());
                }

            }
            MainForm.Instance.UpdateControls();
            

            
            
        }

        /// <summary>
        /// False for a template that has never had a path.
        /// </summary>
        public bool isFilePathSet() {
            return (filePath != null);
        }

        public bool isModified() {
            return this.wasModified;
        }
    }
}
