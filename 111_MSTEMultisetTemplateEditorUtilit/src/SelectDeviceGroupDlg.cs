/*
 * Shows a modal dialog where the user picks a device model and one or more multiset copiers
 * (features) for it. On Load, loadModelGroups rebuilds the static modelGroups map from
 * ModelHandler, FillModelGroups turns it into sorted DeviceGroupsValue entries bound to cbxGroups,
 * and FillFeatureList binds the copiers that support the selected model. The file-name constructor
 * loads copiers from the add-in tree and may filter models by the opened template's copier. The
 * copier constructor filters models by that copier and hides the feature panel. After OK, callers
 * read SelectedModelName, SelectedDeviceGroup, SelectedFeatures and IsMultipleMode.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Fenvevo.Core.Adaptors;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Controllers.DeviceController;
using ICSharpCode.Core;
using log4net;


namespace MSTE.MultisetTemplateEditorUtilites
{
    public partial class SelectDeviceGroupDlg : Form
    {
        #region DeviceGroupsValue
        /// <summary>
        /// This private class contains the setting from combobox with groups
        /// </summary>
        private class DeviceGroupsValue
        {
            public const string DisplayProperty = "Display";
            public const string ValueProperty = "Value";

            private string display;
            private string allDevice;
            private string value;

            /// <summary>
            /// Tracing "A, B, C, D": Display becomes "A, B, C..." and allDevice becomes "A, B, C,"
            /// then a line break, then "D". The display field starts as null, and appending to null
            /// in C# yields just the appended text.
            /// </summary>
            public DeviceGroupsValue(string display, string value)
            {
                this.value = value;
                //We cut to 3 model names with comma from the rest model names
                string[] deviceArray = display.Split(',');

                allDevice = string.Empty;

                // Takes at most three trimmed names, each followed by ", "; the trailing ", " is
                // cut off afterwards.
                int i = 0;
                foreach (string modelName in deviceArray)
                {
                    if (i == 3)
                        break;
                    this.display += modelName.Trim() + ", ";
                    i++;
                }
                this.display = this.display.Remove(this.display.Length - 2);
                if (i == 3)
                    this.display += "...";

                // Restarts the counter so that a line break is inserted before every fourth,
                // seventh, and later name.
                i = 0;
                foreach (string modelName in deviceArray)
                {
                    if (i == 3)
                    {
                        allDevice += Environment.NewLine;
                        i = 0;
                    }
                    allDevice += modelName.Trim() + ", ";
                    i++;
                }
                allDevice = allDevice.Remove(allDevice.Length - 2);
            }

            public DeviceGroupsValue(string display, string value, string allDevice)
            {
                this.value = value;
                this.display = display;
                this.allDevice = allDevice;
            }

            public string Display
            {
                get
                {
                    return display;
                }
            }

            public string Value
            {
                get
                {
                    return value;
                }
            }

            public string AllDevices
            {
                get
                {
                    return allDevice;
                }
                set
                {
                    allDevice = value;
                }
            }

            /// <summary>
            /// Hashes the same three fields that Equals compares, so entries that are equal get
            /// equal hash codes.
            /// </summary>
            public override int GetHashCode() {
                const int prime = 31;
                int result = 1;
                result = prime * result + ((allDevice == null) ? 0 : allDevice.GetHashCode());
                result = prime * result + ((display == null) ? 0 : display.GetHashCode());
                result = prime * result + ((value == null) ? 0 : value.GetHashCode());
                return result;
            }

            /// <summary>
            /// Value equality: the exact runtime type must match, and allDevice, display and value
            /// must each be both null or equal strings.
            /// </summary>
            public override bool Equals(object obj) {
                if (this == obj) {
                    return true;
                }
                if (obj == null) {
                    return false;
                }
                if (GetType() != obj.GetType()) {
                    return false;
                }
                DeviceGroupsValue other = (DeviceGroupsValue) obj;
                if (other == null) {
                    return false;
                }
                if (allDevice == null) {
                    if (other.allDevice != null) {
                        return false;
                    }
                } else if (!allDevice.Equals(other.allDevice)) {
                    return false;
                }
                if (display == null) {
                    if (other.display != null) {
                        return false;
                    }
                } else if (!display.Equals(other.display)) {
                    return false;
                }
                if (value == null) {
                    if (other.value != null) {
                        return false;
                    }
                } else if (!value.Equals(other.value)) {
                    return false;
                }
                return true;
            }

            public override string ToString() {
                return string.Format("Value: \"{0}\", Display: \"{1}\", allDevices: \"{2}\"", value, display, allDevice);
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Shared by every instance of the dialog and replaced wholesale by each loadModelGroups
        /// call. Each list holds at least one name, because AddModelToGroup creates a list only
        /// when it adds to it.
        /// </summary>
        private static Dictionary<string, List<string>> modelGroups;

        private static ILog logger = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Filled only by the file-name constructor; the copier constructor leaves it null.
        /// </summary>
        private List<FeatureValue> featureList;
        /// <summary>
        /// Set only by the copier constructor. When it is non-null, FillModelGroups keeps only
        /// models it supports and FillFeatureList does nothing.
        /// </summary>
        private IMultiSetCopier copier;
        /// <summary>
        /// Copier matching the opened template; models it does not support are left out of
        /// cbxGroups.
        /// </summary>
        private IMultiSetCopier openedTemplateCopier;
        /// <summary>
        /// True when the ZIP radio button is chosen; selects which control SelectedFeatures reads.
        /// </summary>
        private bool isMultiplieMode;

        //Models that should not be displayed
        private static readonly List<string> listOfModelsThatShouldNotBeDisplayed = new List<string>(new string[] {
                    "CD 1250_DC 2250", "CD 1240_DC 2240", "CD 1230_DC 2230", "Copystar 250ci", "Copystar 300ci",
                    "Copystar 400ci", "Copystar 500ci", "TASKalfa 250ci(J)", "TASKalfa 300ci(J)", "TASKalfa 400ci(J)",
                    "TASKalfa 500ci(J)", "FS-2100D", "P-4030D", "TASKalfa 2200", "TASKalfa 1800", "TASKalfa 2210",
                    "TASKalfa 2010" });
        #endregion

        /// <summary>
        /// Rebuilds the static map from scratch on every call; it is shared by all instances of the
        /// dialog. Keys are a DevFile for Jalrovik models or brand;DevFile for OEM models, and
        /// values are the model names in that group.
        /// </summary>
        private static void loadModelGroups() {
            modelGroups = new Dictionary<string, List<string>>();
            
            ModelHandler models = ModelHandler.getModelHandler();

            // A non-OEM run lists native models keyed by DevFile, plus the "JALROVIK" brand
            // entries keyed as "JALROVIK;DevFile".
            if (!Utilites.IsOem)
            {
                FillJalrovikModels(models);
                FillOemModels(models, "JALROVIK");
            }
            else
            {
                if (Utilites.IsUseAllOemBrands)
                {
                    foreach (KeyValuePair<string, Dictionary<string, string>> pair in ModelHandler.OemModelHandler.Instance.OemToJalrovikModelNameMapping)
                    {
                        // "JALROVIK" is skipped here; its entries are added only through the
                        // IsAddJalrovikModelInOem branch.
                        if (pair.Key != "JALROVIK")
                        {
                            FillOemModels(models, pair.Key);
                        }
                    }
                }
                else
                {
                     // Only the configured brands are loaded; a brand that is missing from the
                     // mapping adds nothing and is logged.
                     foreach (string brandName in Utilites.GetOemBrand)
                    {
                        FillOemModels(models, brandName);
                    }
                }

                if (Utilites.IsAddJalrovikModelInOem) // Если нужно показывать Jalrovik модели в OEM запуске
                {
                    FillJalrovikModels(models);
                    FillOemModels(models, "JALROVIK");
                }
            }
        }

        /// <summary>
        /// Passing a null or empty fileName skips the template filter. The loop variable named
        /// copier is local, so the copier field stays null here, and that null is what lets
        /// FillFeatureList fill the lists.
        /// </summary>
        public SelectDeviceGroupDlg(string fileName)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(fileName))
            {
                openedTemplateCopier = CoperUtilites.GetTemplateType(fileName);
            }
            helpProvider.HelpNamespace = Utilites.HelpFilePath;
            // Get supported multiset copiers
            featureList = new List<FeatureValue>();
            foreach (IMultiSetCopier copier in AddInTree.BuildItems("/Fenvevo/DeviceMultiSet/Copiers/ForMste", new Object(), false))
            {
                FeatureValue fv = new FeatureValue(LocalizeManager.GetLocalized(copier.Name), copier);
                featureList.Add(fv);
            }

            helpProvider.SetHelpKeyword(this, "106682.html");
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
        }

        /// <summary>
        /// The given copier both filters the model list and stands in for the feature choice, so
        /// the feature panel is hidden.
        /// </summary>
        public SelectDeviceGroupDlg(IMultiSetCopier copier)
        {
            InitializeComponent();

            this.copier = copier;

            HideFeatureList();

            helpProvider.SetHelpKeyword(this, "106682.html");
        }

        #region Properties

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public string SelectedModelName
        {
            // ValueMember is Value, so this is the Jalrovik model name, also for an OEM entry.
            get { return cbxGroups.SelectedValue as string; }
        }

        /// <summary>
        /// Returns the merged comma-separated list built in FillModelGroups, which can span several
        /// groups.
        /// </summary>
        public string SelectedDeviceGroup
        {
            get
            {
                DeviceGroupsValue selectedItem = cbxGroups.SelectedItem as DeviceGroupsValue;
                if (selectedItem != null)
                {
                    return selectedItem.AllDevices;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Get the features selected in combobox
        /// </summary>
        public List<MultiSetCopier> SelectedFeatures
        {
            get
            {
                // In single mode the list always has exactly one entry, which is null if nothing
                // is selected or if the selected value is not a MultiSetCopier.
                List<MultiSetCopier> selectedCopiers = new List<MultiSetCopier>();
                if (isMultiplieMode)
                {
                    foreach (object item in clbSettings.CheckedItems)
                    {
                        selectedCopiers.Add((item as FeatureValue).Value as MultiSetCopier);
                    }
                }
                else
                {
                    selectedCopiers.Add(cbxSettingsList.SelectedValue as MultiSetCopier);
                }
                return selectedCopiers;
            }
            
        }

        /// <summary>
        /// Get the list of copiers supported by selected model
        /// </summary>
        public List<IMultiSetCopier> SupportedFeatureList
        {
            // IsSupportedByDestination reflects the last SetDestinationType call on each copier,
            // normally the one made by FillFeatureList for the current model.
            get
            {
                List<IMultiSetCopier> copierList = new List<IMultiSetCopier>();
                foreach (FeatureValue feature in featureList)
                {
                    if (feature.Value.IsSupportedByDestination)
                    {
                        copierList.Add(feature.Value);
                    }
                }
                return copierList;
            }
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// The groups must be built before cbxGroups is bound, and the feature list needs a bound
        /// selection. On an OEM run, setting Checked to true raises showJalrovikCbx_CheckedChanged,
        /// which rebuilds the list once more.
        /// </summary>
        private void SelectDeviceGroupDlg_Load(object sender, EventArgs e)
        {
            loadModelGroups();
            FillModelGroups();
            FillFeatureList();

            if (Utilites.IsOem)
            {
                this.showJalrovikCbx.Visible = true;
                this.showJalrovikCbx.Enabled = true;
                this.showJalrovikCbx.Checked = Utilites.IsAddJalrovikModelInOem;
            }
            else
            {
                this.showJalrovikCbx.Visible = false;
                this.showJalrovikCbx.Enabled = false;
                this.showJalrovikCbx.Checked = false;
            }
        }

        /// <summary>
        /// Filling the list of featues according to the model selected
        /// </summary>
        private void cbxGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-filters the copiers for the newly selected model. The tooltip and the read-only
            // text box then show every device that shares the entry.
            FillFeatureList();

            DeviceGroupsValue selectedValue = cbxGroups.SelectedItem as DeviceGroupsValue;
            if (selectedValue != null)
            {
                toolTip.SetToolTip(cbxGroups, selectedValue.AllDevices);
                tbxDeviceGroup.Text = selectedValue.AllDevices;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a dialog that was shown modally. Cancel closes through
            // the designer-set DialogResult of btnCancel.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only rbXML is wired. Selecting rbZIP unchecks rbXML and raises this handler, so XML
        /// means a single combo choice and ZIP means multiple checked copiers.
        /// </summary>
        private void rbXML_CheckedChanged(object sender, EventArgs e)
        {
            cbxSettingsList.Visible = (sender as RadioButton).Checked;
            clbSettings.Visible = !((sender as RadioButton).Checked);
            isMultiplieMode = !(sender as RadioButton).Checked;
        }

        //it's for case if all items are unchecked then we check first
        private void clbSettings_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before CheckedItems is updated, so a count of one while this item is
            // still checked means it is the last checked item; its uncheck is cancelled.
            if (clbSettings.CheckedItems.Count == 1 && e.CurrentValue == CheckState.Checked)
            {
                e.NewValue = CheckState.Checked;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Builds one entry per model and group. Display is the model name as listed, Value is the
        /// Jalrovik model name, and AllDevices is the whole group joined by ", ", including models
        /// that the filters later drop.
        /// </summary>
        private void FillModelGroups()
        {
            var supportedDevices = new List<DeviceGroupsValue>();

            // Creating Devices
            foreach (KeyValuePair<string, List<string>> pair in modelGroups)
            {
                // OEM keys are written as "brand;DevFile" by FillOemModels, so a semicolon marks
                // an OEM group.
                bool isOEMModel = pair.Key.Contains(";");

                String fullList = pair.Value[0];

                for (int i = 1; i < pair.Value.Count; i++)
                {
                    fullList += ", " + pair.Value[i];
                }

                foreach (string modelName in pair.Value)
                {
                    String jalrovikModelName;

                    if (isOEMModel)
                    {
                        ModelHandler.OemModelHandler modelHandler = ModelHandler.OemModelHandler.Instance;
                        String oemBrandName = pair.Key.Split(';')[0];

                        // The map is brand, then OEM name to Jalrovik name; FillOemModels only adds
                        // names taken from it.
                        jalrovikModelName = modelHandler.OemToJalrovikModelNameMapping[oemBrandName][modelName];
                    }
                    else
                    {
                        jalrovikModelName = modelName;
                    }

                    // SetDestinationType changes state on the shared copier objects; a model is
                    // skipped as soon as either copier rejects it.
                    if (copier != null)
                    {
                        copier.SetDestinationType(jalrovikModelName);

                        if (!copier.IsSupportedByDestination)
                        {
                            continue;
                        }
                    }

                    if (openedTemplateCopier != null)
                    {
                        openedTemplateCopier.SetDestinationType(jalrovikModelName);

                        if (!openedTemplateCopier.IsSupportedByDestination)
                        {
                            continue;
                        }
                    }

                    DeviceGroupsValue dgv = new DeviceGroupsValue(
                        modelName,
                        jalrovikModelName,
                        fullList);
                    
                    //insert device aplhabetiacally
                    int index = 0;
                    // Insertion sort on Display: the entry goes before the first existing entry
                    // that compares greater or equal. Inserting "B" into ["A", "C"] stops at index
                    // 1 and gives ["A", "B", "C"].
                    for (; index < supportedDevices.Count; index++)
                    {
                        if (supportedDevices[index].Display.CompareTo(dgv.Display) > -1)
                        {
                            break;
                        }
                    }

                    supportedDevices.Insert(index, dgv);
                }
            }

            // Entries from different groups that map to the same Jalrovik model get each other's
            // AllDevices appended. For example, "X" with "X, Y" and an OEM "Z" with "Z", both
            // valued "X", become "X, Y, Z" and "Z, X, Y".
            var supportedDevicesFinal = new List<DeviceGroupsValue>();
            foreach (DeviceGroupsValue value in supportedDevices) {
                string allDevices = value.AllDevices;
                foreach (DeviceGroupsValue device in supportedDevices) {
                    // An entry that is equal to the current one in all three fields is not
                    // appended, so an exact duplicate adds nothing to the list.
                    if (!device.Equals(value) && device.Value == value.Value) {
                        allDevices += ", " + device.AllDevices;
                    }
                }
                supportedDevicesFinal.Add(new DeviceGroupsValue(value.Display, value.Value, allDevices));
            }
            // DisplayMember and ValueMember name the Display and Value properties through the
            // class constants, so renaming those properties means updating the constants.
            cbxGroups.DataSource = supportedDevicesFinal;
            cbxGroups.DisplayMember = DeviceGroupsValue.DisplayProperty;
            cbxGroups.ValueMember = DeviceGroupsValue.ValueProperty;
        }

        private void FillFeatureList()
        {
            // Runs only when a model is selected and no fixed copier was passed in. It sets each
            // copier's destination to the selected model and keeps the copiers that support it.
            if (SelectedModelName != null && copier == null)
            {
                //Insert only supported copiers
                List<FeatureValue> supportedCopierList = new List<FeatureValue>();
                foreach (FeatureValue fv in featureList)
                {
                    fv.Value.SetDestinationType(SelectedModelName);
                    if (fv.Value.IsSupportedByDestination)
                    {
                        supportedCopierList.Add(fv);
                    }
                }

                // The same filtered list backs both the checked list for multiple mode and the
                // combo for single mode.
                clbSettings.DataSource = supportedCopierList;
                clbSettings.DisplayMember = "Display";
                clbSettings.ValueMember = "Value";
                // Checking the first item keeps the rule that one category is always checked. With
                // no supported copier the list is empty and nothing is checked.
                if (supportedCopierList.Count > 0)
                {
                    clbSettings.SetItemChecked(0, true);
                }

                cbxSettingsList.DataSource = supportedCopierList;
                cbxSettingsList.DisplayMember = "Display";
                cbxSettingsList.ValueMember = "Value";
            }
        }

        /// <summary>
        /// The form shrinks by the panel height so no blank area remains; each call shrinks it
        /// again.
        /// </summary>
        internal void HideFeatureList()
        {
            pnlFeature.Visible = false;
            this.Height = this.Height - pnlFeature.Height;
            gbTemplateType.Visible = false;
        }

        /// <summary>
        /// Entries in ModelTable whose value is not a Model are skipped. Models that share a
        /// DevFile fall into one group.
        /// </summary>
        static private void FillJalrovikModels(ModelHandler models)
        {
            foreach (DictionaryEntry pair in models.ModelTable)
            {
                ModelHandler.Model model = pair.Value as ModelHandler.Model;
                if (model != null && IsModelSupported(model.Name) && !listOfModelsThatShouldNotBeDisplayed.Contains(model.Name))
                {
                    AddModelToGroup(model.DevFile, model.Name);
                }
            }
        }

        /// <summary>
        /// Returns the brand's map from OEM model name to Jalrovik name. An unknown brand is logged
        /// and yields an empty map, so that brand adds no models.
        /// </summary>
        static private Dictionary<string, string> getJalrovikToOEMModelsMap(string brandName) 
        {
            ModelHandler.OemModelHandler modelHandler = ModelHandler.OemModelHandler.Instance;
            if (!modelHandler.OemToJalrovikModelNameMapping.ContainsKey(brandName))
            {
                logger.Error(string.Format("MultisetTemplateEditorUtilites.SelectDeviceGroupDlg.FillOemModels(): Cannot find brand {0}", brandName));
                return new System.Collections.Generic.Dictionary<string, string>();
            }
            return modelHandler.OemToJalrovikModelNameMapping[brandName];
        }
        /// <summary>
        /// The exclusion list is checked against the OEM name, while support is checked against the
        /// mapped Jalrovik name.
        /// </summary>
        static private void FillOemModels(ModelHandler models, string brandName) 
        {
            Dictionary<string, string> jalrovikToOEMModels = getJalrovikToOEMModelsMap(brandName);

            foreach (KeyValuePair<string, string> model in jalrovikToOEMModels)
            {
                String oemModel = model.Key;

                if (!listOfModelsThatShouldNotBeDisplayed.Contains(oemModel))
                {
                    string jalrovikModel = model.Value;

                    if (IsModelSupported(jalrovikModel))
                    {
                        // Getting DevFile name for the non-oem model (equal to oem file name)
                        ModelHandler.Model jalrovikModelHandler =
                            (ModelHandler.Model)models.ModelTable[jalrovikModel];

                        // Relies on every supported mapped Jalrovik name being present in
                        // ModelTable. OEM models of one brand that share a Jalrovik device file
                        // fall into one group.
                        AddModelToGroup(brandName + ";" + jalrovikModelHandler.DevFile, oemModel);
                    }
                }
            }
        }

        /// <summary>
        /// For example, a model whose generation is "SF" passes only if its LimitedMode property's
        /// first value is "Yes", and then it must also pass the generation test below. The "SF" and
        /// "WC1" comparisons are case-sensitive; the ones below ignore case.
        /// </summary>
        static private bool IsModelSupported(string modelName)
        {
            string generation = DeviceController.GetDeviceGeneration(modelName);  

            // Check bw-colour dependency
            if (generation == "SF" ||
                generation == "WC1")
            {
                IDeviceController controller = DeviceController.GetController(modelName, null);
                RequestResult res = (RequestResult)(controller.GetProperty((int)PropertyList.PropId.LimitedMode));

                if (res == null ||
                    res.VectorValue == null ||
                    res.VectorValue.Count <= 0 ||
                    !res.VectorValue[0].Equals("Yes"))
                {
                    return false;
                }
            }

            // Returns false in case where DeviceGeneration is null or "RICOH" or GDI or is "Unknown"
            if (!string.IsNullOrEmpty(generation) &&
                !string.Equals("RICOH", generation, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals("Unknown", generation, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals("GDI", generation, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the list on the first use of a key. Names are appended without a duplicate
        /// check.
        /// </summary>
        static private void AddModelToGroup(string key, string value)
        {
            List<string> items;

            if (modelGroups.ContainsKey(key))
            {
                items = modelGroups[key];
            }
            else
            {
                items = new List<string>();
                modelGroups[key] = items;
            }

            items.Add(value);
        }
       #endregion 

       /// <summary>
       /// Writes the shared Utilites.IsAddJalrovikModelInOem flag, which the next loadModelGroups
       /// reads, and then rebuilds the model list.
       /// </summary>
       private void showJalrovikCbx_CheckedChanged(object sender, EventArgs e)
       {
           // The old item is kept because rebinding cbxGroups replaces every entry.
           object selectedDeviceGroup = cbxGroups.SelectedIndex > -1 ? cbxGroups.SelectedItem : null;
           
           Utilites.IsAddJalrovikModelInOem = showJalrovikCbx.Checked;

           loadModelGroups();
           FillModelGroups();

           if (selectedDeviceGroup != null)
           {
               // The old item is matched by Display only, since the rebuilt entries are new
               // objects whose AllDevices can change. The first entry with the same Display is
               // selected; if none matches, the binding's default selection stays.
               string currentDevicedGroup = ((DeviceGroupsValue)selectedDeviceGroup).Display;
               string display = "";
               if (currentDevicedGroup != null)
               {
                   for (int index = 0; index < cbxGroups.Items.Count; index++)
                   {
                       display = ((DeviceGroupsValue)cbxGroups.Items[index]).Display;
                       if (currentDevicedGroup.Equals(display))
                       {
                           cbxGroups.SelectedIndex = index;
                           break;
                       }
                   }
               }
           }
           cbxGroups.Refresh();
           FillFeatureList();
       }

       /// <summary>
       /// True when the ZIP template type is chosen and several features can be checked.
       /// </summary>
       public bool IsMultipleMode
       {
           get
           {
               return isMultiplieMode;
           }
       }
    }
    
    
}
