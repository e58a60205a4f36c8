/*
 * Lets the user pick one copier feature to add for a chosen model. InitializeSelectedFeatures
 * gathers the copiers registered under an add-in tree path, keeps those the model supports and not
 * already in use, binds them to a drop-down and shows the form modally. On OK the chosen copier is
 * opened for editing and exposed through Copier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;

using ICSharpCode.Core;

namespace MSTE.MultisetTemplateEditorUtilites
{
    public class AddNewFeatureDlg : Form
    {
        /// <summary>
        /// Holds the confirmed choice; null until OK succeeds, and reset to null by Cancel.
        /// </summary>
        private FeatureValue copier;
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private ComboBox cmbFeatures;
        private Label lblFeature;

        public AddNewFeatureDlg()
        {
            InitializeComponent();
        }

        public FeatureValue Copier
        {
            get { return copier; }
        }

        private List<FeatureValue> GetSupportedFeatures(string SelectedModelName)
        {
            List<FeatureValue> features = new List<FeatureValue>();
            foreach (IMultiSetCopier copier in AddInTree.BuildItems("/Fenvevo/DeviceMultiSet/Copiers/ForMste", new Object(), false))
            {
                FeatureValue fv = new FeatureValue(LocalizeManager.GetLocalized(copier.Name), copier);
                // The model name is applied before IsSupportedByDestination is read, so the filter
                // reflects that model.
                fv.Value.SetDestinationType(SelectedModelName);
                if (fv.Value.IsSupportedByDestination)
                {
                    features.Add(fv);
                }
            }
            return features;
        }

        public DialogResult InitializeSelectedFeatures(List<FeatureValue> usedFeatures, string SelectedModelName)
        {
            List<FeatureValue> selectedFeatures = new List<FeatureValue>();
            List<FeatureValue> allFeatures = GetSupportedFeatures(SelectedModelName);
            foreach (FeatureValue fv in allFeatures)
            {
                bool found = false;
                foreach (FeatureValue usedfv in usedFeatures)
                {
                    // Matching is by the copier's runtime type, not by instance: if usedFeatures
                    // holds any copier of type T, every copier of type T is left out.
                    if (fv.Value.GetType().Equals(usedfv.Value.GetType()))
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    selectedFeatures.Add(new FeatureValue(fv.Display, fv.Value));
                }
            }
            cmbFeatures.DataSource = selectedFeatures;
            cmbFeatures.DisplayMember = "Display";
            cmbFeatures.ValueMember = "Value";
            
            return this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected the handler returns before DialogResult is set, so the
                // form stays open.
                if (cmbFeatures.SelectedItem == null)
                {
                    return;
                }
                // Setting DialogResult closes the modal form once this handler returns, after
                // ViewAndEdit has run.
                this.DialogResult = DialogResult.OK;
                FeatureValue copier = cmbFeatures.SelectedItem as FeatureValue;
                copier.Value.ViewAndEdit();
                this.copier = copier;
            }
            finally
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult of Cancel closes the form; this only clears any earlier
            // choice.
            this.copier = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewFeatureDlg));
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.cmbFeatures = new ComboBox();
            this.lblFeature = new Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // cmbFeatures
            // 
            this.cmbFeatures.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFeatures.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFeatures, "cmbFeatures");
            this.cmbFeatures.Name = "cmbFeatures";
            // 
            // lblFeature
            // 
            resources.ApplyResources(this.lblFeature, "lblFeature");
            this.lblFeature.Name = "lblFeature";
            // 
            // AddNewFeatureDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbFeatures);
            this.Controls.Add(this.lblFeature);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddNewFeatureDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
