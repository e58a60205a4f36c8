/*
 * Lets the user pick a data kind (address book, user list or document box), a source file and a
 * target model group, then prepares a composite copier for later wizard steps. On load, copiers
 * built from the add-in tree are stored in the three radio buttons' Tag values, and UpdateContrls
 * fills the model-group list through a DeviceGroupSelector. The shared WizardParams must be
 * assigned through Parameters before Load fires, because Load and every handler read it. On Next,
 * CheckSourceFile validates the file, stores the copier and checksum in parameters, and sets
 * needsMapping, which NextStep uses to choose between MappingStep and CofirmationStep.
 */
using System;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonMultiSet;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Applications.CommonMultiSet.Gui;
using Fenvevo.Device.Applications.MultiSet.Gui.WizardSteps;
using Fenvevo.Device.Services.MultiSetService;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using ICSharpCode.Core;
using log4net;

namespace MSTE.MultisetTemplateEditorUtilites.Gui.WizardSteps
{
	public partial class ConfigurationStep : UserControl, IBaseStep
	{
		#region priavate fields
		/// <summary>
		/// Used to split the comma-separated device list of the selected group in
		/// cbTargetDevice_SelectedIndexChanged.
		/// </summary>
		private string separator = ",";								// separator
		private string AddressBook = "AddressBook";					// addressbook file name
		private string UserList = "UserList";						// userlist file name
		private string DocumentBox = "DeviceDocumentBox";			// document file name
        /// <summary>
        /// Recreated on every UpdateContrls call and later asked for the feature list of the chosen
        /// model.
        /// </summary>
        private DeviceGroupSelector selector;						// DeviceGroupSelector		
		private WizardParams parameters;							// WizardParams
		private FeatureSourceItem supportedFeatures;				// FeatureSourceItem
		/// <summary>
		/// Set only by CheckSourceFile and read by NextStep and ParentFormNextClick to decide
		/// whether a mapping step follows.
		/// </summary>
		private bool needsMapping;									// needsMapping
		/// <summary>
		/// The copier from the checked radio button's Tag; Load sets it to the first add-in copier.
		/// </summary>
		private IMultiSetCopier Copier = null;						// IMultiSetCopier
		internal static ILog logger = LogManager.GetLogger("fenvevo.log");
		private List<string> targetGroup;		// targetGroup
        private string basedModelName;			// basedModelName     
		#endregion
		#region public property
		public ConfigurationStep()
		{
			InitializeComponent();
		}

		/// <summary>
		/// UpdateContrls
		/// </summary>
        private void UpdateContrls()
        {            
            // A fresh selector gets the current Copier before FillModelGroups builds the combo
            // box's data source.
            selector = new DeviceGroupSelector();
            selector.copier = Copier;
            ModelGroupSourceItem modelSource = selector.FillModelGroups();
            cbTargetDevice.DataSource = modelSource.DataSource;
            cbTargetDevice.DisplayMember = modelSource.DisplayProperty;
            cbTargetDevice.ValueMember = modelSource.ValueProperty;

            // The Tags must already hold copiers, which Load sets before its first call here; a
            // null Tag would throw.
            rbAddressBook.Text = LocalizeManager.GetLocalized((rbAddressBook.Tag as IMultiSetCopier).Name);
            rbUserList.Text = LocalizeManager.GetLocalized((rbUserList.Tag as IMultiSetCopier).Name);         
            rbDocumentBox.Text = LocalizeManager.GetLocalized((rbDocumentBox.Tag as IMultiSetCopier).Name);

            #region OEM Compare
            // The OEM checkbox is shown and restored from Utilites only when Utilites.IsOem is
            // set; otherwise it is hidden and unchecked.
            if (Utilites.IsOem)
            {
                showJalrovikCbx.Visible = true;
                showJalrovikCbx.Enabled = true;
                showJalrovikCbx.Checked = Utilites.IsAddJalrovikModelInOem;
            }
            else
            {
                showJalrovikCbx.Visible = false;
                showJalrovikCbx.Enabled = false;
                showJalrovikCbx.Checked = false;
            }
            #endregion

        }
		/// <summary>
		/// NextStep
		/// </summary>
		public Type NextStep
		{
			get
			{
				return needsMapping ? typeof(MappingStep) : typeof(CofirmationStep);
			}
		}
		/// <summary>
		/// PreviousStep
		/// </summary>
		public Type PreviousStep
		{
			get { return null; }
		}
		/// <summary>
		/// ParentFormBackClick
		/// </summary>
		public void ParentFormBackClick()
		{
		}
		/// <summary>
		/// ParentFormClose
		/// </summary>
		public void ParentFormClose()
		{
		}
		/// <summary>
		/// ParentFormNextClick
		/// </summary>
		public bool ParentFormNextClick()
		{
			// The parameters are stored even when the check fails; only the returned value tells
			// the caller whether to move on.
			WizardParameters pars = new WizardParameters();
			bool isFileOk = CheckSourceFile();
			// This must follow CheckSourceFile, which sets needsMapping for the current file.
			pars.IsCorrectFileType = !needsMapping;
			pars.SelectedDeviceGroup = tbDeviceGroup.Text;
			pars.SelectedDeviceId = cbTargetDevice.Text;            
			pars.SelectedTargetDeviceIndex = cbTargetDevice.SelectedIndex;
			parameters.WizardAttachedData = pars;
			return isFileOk;
		}
		/// <summary>
		/// CustomButton1Visible
		/// </summary>
		public bool CustomButton1Visible
		{
			get { return false; }
		}
		/// <summary>
		/// CustomButtonVisible
		/// </summary>
		public bool CustomButtonVisible
		{
			get { return false; }
		}
		/// <summary>
		/// CustumButton1Title
		/// </summary>
		public string CustumButton1Title
		{
			get { return null; }
		}
		/// <summary>
		/// CustumButtonTitle
		/// </summary>
		public string CustumButtonTitle
		{
			get { return null; }
		}
		/// <summary>
		/// Parameters
		/// </summary>
		public WizardParams Parameters
		{
			get
			{
				return parameters;
			}
			set
			{
				parameters = value;
			}
		}
		/// <summary>
		/// ParentFormCustomButton1Click
		/// </summary>
		public void ParentFormCustomButton1Click()
		{
		}
		/// <summary>
		/// ParentFormCustomButtonClick
		/// </summary>
		public void ParentFormCustomButtonClick()
		{
		}
		/// <summary>
		/// SubTitle
		/// </summary>
		public string SubTitle
		{
			get { return null; }
		}
		/// <summary>
		/// Title
		/// </summary>
		public string Title
		{
			get
			{
				return LocalizeManager.GetLocalized("settings_title");
			}
		}
		/// <summary>
		/// CheckSourceFile
		/// </summary>
		private bool CheckSourceFile()
		{
			bool returnValue = true;
			// Reset first so that a mapping need found for an earlier file does not carry over.
			needsMapping = false;
			if (!File.Exists(tbFilePath.Text))
			{
				MessageBox.Show(this, LocalizeManager.GetLocalized("specify_csv_file"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				tbFilePath.Focus();
				tbFilePath.SelectAll();
				return false;
			}
			try
			{
				// The stream is opened and closed at once only to test that the file can be read;
				// an IOException, such as a sharing violation, shows a message.
				using (File.OpenRead(tbFilePath.Text))
				{
				}
			}
			catch (IOException)
			{
				MessageBox.Show(this, LocalizeManager.GetLocalized("can_not_read_data_from_file"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// A different path drops any mapping made for the previous file.
			if (parameters.SourceFilePath != tbFilePath.Text)
			{
				parameters.MappedData = null;
			}
			parameters.SourceFilePath = tbFilePath.Text;
			// The composite copier wraps only the one selected copier, together with the chosen
			// model group name.
			MultiSetCompositeCopier copier = new MultiSetCompositeCopier();
			List<IMultiSetCopier> selectedCopiers = new List<IMultiSetCopier>();
			selectedCopiers.Add(this.Copier);
			copier.SetEmptyGroupsAndCopiers(basedModelName, selectedCopiers);
			parameters.Copier = copier;
			parameters.SelectedCopiers = selectedCopiers;
			try
			{
				parameters.Copier.SetSourceFile(tbFilePath.Text);
				// If the service did not initialize, false is returned with no message and the
				// checksum below is not updated.
				if (!parameters.Copier.IsServiceInitialized)
				{
					return false;
				}
			}
			catch (NoSuitableFilesException)
			{
				// The copier's runtime type is compared with each radio button's copier type to
				// choose the matching error text.
				if (this.Copier.GetType() == (rbUserList.Tag as IMultiSetCopier).GetType())
				{
					MessageBox.Show(this, LocalizeManager.GetLocalized("not_valid_user_list_file"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					returnValue = false;
				}
				else if (this.Copier.GetType() == (rbAddressBook.Tag as IMultiSetCopier).GetType())
				{
					MessageBox.Show(this, LocalizeManager.GetLocalized("not_valid_address_book_file"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					returnValue = false;
				}
                else if(this.Copier.GetType() == (rbDocumentBox.Tag as IMultiSetCopier).GetType())
                {
                    MessageBox.Show(this, LocalizeManager.GetLocalized("not_valid_document_box_file"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    returnValue = false;
                }
				// After any message, needsMapping and returnValue are both set to true, so the
				// method returns true and NextStep leads to MappingStep.
				needsMapping = returnValue = true;

			}
			catch (SourceCommunicationException)
			{
				returnValue = false;
			}
			// The same path with changed content also drops mapped data, because an edited file
			// gives a new MD5 string that no longer equals FileCheckSum.
			if (parameters.FileCheckSum==null || !parameters.FileCheckSum.Equals(GetChecksum(tbFilePath.Text, new MD5CryptoServiceProvider())))
			{
				parameters.MappedData = null;
			}
			parameters.FileCheckSum = GetChecksum(tbFilePath.Text, new MD5CryptoServiceProvider());
			return returnValue;
		}
		/// <summary>
		/// cbTargetDevice_SelectedIndexChanged
		/// </summary>        
        private void cbTargetDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // value is null when there is no selected DeviceGroupsValue; targetGroup is still
            // reset to an empty list in that case.
            DeviceGroupsValue value = cbTargetDevice.SelectedItem as DeviceGroupsValue;
            if (value != null)
            {
                toolTip.SetToolTip(this.cbTargetDevice, value.AllDevices);
                tbDeviceGroup.Text = value.AllDevices;
                supportedFeatures = selector.FillFeatureList(value.Value);
            }
            targetGroup = new List<string>();
            if (value == null)
            {
                return;
            }
            // Example: AllDevices "ModelA, ModelB" splits into "ModelA" and " ModelB", and
            // trimming stores "ModelA" and "ModelB".
            string[] targetGroups = value.AllDevices.Split(separator.ToCharArray());
            basedModelName = value.Value;
            foreach (string o in targetGroups)
            {
                targetGroup.Add(o.Trim());
            }
        }
		/// <summary>
		/// rbAddressBook_CheckedChanged
		/// </summary>
		private void rbAddressBook_CheckedChanged(object sender, EventArgs e)
		{
			// All three radio buttons share this handler, so it runs for the button turning off
			// and for the one turning on; the checked states decide Copier, with the document box
			// as the fallback.
			if (rbAddressBook.Checked)
			{
				this.Copier = rbAddressBook.Tag as IMultiSetCopier;
			}
			else if (rbUserList.Checked)
			{
				this.Copier = rbUserList.Tag as IMultiSetCopier;
			}
            else
            {
                this.Copier = rbDocumentBox.Tag as IMultiSetCopier;
            }
			// The device list is rebuilt for the new copier, and mapped data is cleared so it is
			// not reused with another data kind.
			UpdateContrls();
			parameters.MappedData = null;
		}
		/// <summary>
		/// btnBrowse_Click
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.RestoreDirectory = true;
			openFileDialog.Filter = LocalizeManager.GetLocalized("MsCsvFileFilter");
			// Display the Open File Dialog box
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				tbFilePath.Text = openFileDialog.FileName;
			}
		}
		/// <summary>
		/// ConfigurationStep_Load
		/// </summary>
		private void ConfigurationStep_Load(object sender, EventArgs e)
		{
			// parameters must be set before the control loads, because it is read first here.
			tbFilePath.Text = parameters.SourceFilePath;			
			List<IMultiSetCopier> copiers = CreateCopiersList();
			// The first three add-in copiers, in build order, become address book, user list and
			// document box; fewer than three items throws here.
			rbAddressBook.Tag = copiers[0];
			rbUserList.Tag = copiers[1];
            rbDocumentBox.Tag = copiers[2];
			this.Copier = copiers[0];			
			UpdateContrls();         

			// A copier from an earlier visit restores the radio choice; each changed Checked value
			// raises rbAddressBook_CheckedChanged, which resets Copier, rebuilds the list and
			// clears MappedData. Errors are only logged.
			if (parameters.Copier != null)
			{
				try
				{
					rbAddressBook.Checked = GetCurrentCopier().GetType() == (rbAddressBook.Tag as IMultiSetCopier).GetType();
					rbUserList.Checked = GetCurrentCopier().GetType() == (rbUserList.Tag as IMultiSetCopier).GetType();
                    rbDocumentBox.Checked = GetCurrentCopier().GetType() == (rbDocumentBox.Tag as IMultiSetCopier).GetType();
				}
				catch (Exception ex)
				{
					logger.Error(ex);
				}
			}
			if (parameters.WizardAttachedData is WizardParameters)
			{
				// The saved index is applied after UpdateContrls has refilled the list, so it must
				// lie within the new list's range.
				cbTargetDevice.SelectedIndex = (parameters.WizardAttachedData as WizardParameters).SelectedTargetDeviceIndex;
			}
		}

		/// <summary>
		/// CreateCopiersList
		/// </summary>
		private List<IMultiSetCopier> CreateCopiersList()
		{
			List<IMultiSetCopier> list = new List<IMultiSetCopier>();
			foreach (IMultiSetCopier item in AddInTree.BuildItems(parameters.CopiersPath, this, false))
			{
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// GetCurrentCopier
		/// </summary>
		private IMultiSetCopier GetCurrentCopier()
		{
			// Expects a MultiSetCompositeCopier with at least one selected copier, as
			// CheckSourceFile creates; anything else throws.
			return ((MultiSetCompositeCopier)parameters.Copier).SelectedCopiers[0];
		}
		/// <summary>
		/// showJalrovikCbx_CheckedChanged
		/// </summary>
		private void showJalrovikCbx_CheckedChanged(object sender, EventArgs e)
		{
		    // The OEM flag is stored in Utilites before UpdateContrls rebuilds the model list.
		    Utilites.IsAddJalrovikModelInOem = showJalrovikCbx.Checked;
			UpdateContrls();
		}
		#endregion

        #region SelectedCheckSum
		/// <summary>
		/// GetChecksum
		/// </summary>
		public string GetChecksum(string filePath, HashAlgorithm algorithm)
		{
			try
			{
				// A 100000-byte buffer wraps the read stream; the hash bytes become hyphen-joined
				// hex pairs, and removing the hyphens leaves 32 characters for MD5.
				using (BufferedStream bs = new BufferedStream(File.OpenRead(filePath), 100000))
				{
					return BitConverter.ToString(algorithm.ComputeHash(bs)).Replace("-", string.Empty);
				}
			}
			catch (Exception ex)
			{
				// Any failure is logged and returns string.Empty instead of throwing.
				logger.Error("Configuration step -> GetChecksum ", ex);
				return string.Empty;
			}
		} 
        #endregion
    }
}
