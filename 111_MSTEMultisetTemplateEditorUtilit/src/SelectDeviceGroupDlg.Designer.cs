namespace MSTE.MultisetTemplateEditorUtilites
{
    partial class SelectDeviceGroupDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDeviceGroupDlg));
            this.lblHeader = new System.Windows.Forms.Label();
            this.cbxGroups = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.showJalrovikCbx = new System.Windows.Forms.CheckBox();
            this.tbxDeviceGroup = new System.Windows.Forms.TextBox();
            this.lblDeviceGroup = new System.Windows.Forms.Label();
            this.pnlFeature = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.clbSettings = new System.Windows.Forms.CheckedListBox();
            this.cbxSettingsList = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblFeature = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gbTemplateType = new System.Windows.Forms.GroupBox();
            this.rbZIP = new System.Windows.Forms.RadioButton();
            this.rbXML = new System.Windows.Forms.RadioButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.pnlFeature.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.gbTemplateType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.BackColor = System.Drawing.SystemColors.Control;
            this.lblHeader.Name = "lblHeader";
            // 
            // cbxGroups
            // 
            resources.ApplyResources(this.cbxGroups, "cbxGroups");
            this.cbxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGroups.DropDownWidth = 327;
            this.cbxGroups.FormattingEnabled = true;
            this.cbxGroups.Name = "cbxGroups";
            this.cbxGroups.SelectedIndexChanged += new System.EventHandler(this.cbxGroups_SelectedIndexChanged);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.showJalrovikCbx);
            this.panel1.Controls.Add(this.tbxDeviceGroup);
            this.panel1.Controls.Add(this.lblDeviceGroup);
            this.panel1.Controls.Add(this.lblHeader);
            this.panel1.Controls.Add(this.cbxGroups);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // showJalrovikCbx
            // 
            resources.ApplyResources(this.showJalrovikCbx, "showJalrovikCbx");
            this.showJalrovikCbx.Name = "showJalrovikCbx";
            this.showJalrovikCbx.UseVisualStyleBackColor = true;
            this.showJalrovikCbx.CheckedChanged += new System.EventHandler(this.showJalrovikCbx_CheckedChanged);
            // 
            // tbxDeviceGroup
            // 
            resources.ApplyResources(this.tbxDeviceGroup, "tbxDeviceGroup");
            this.tbxDeviceGroup.Name = "tbxDeviceGroup";
            this.tbxDeviceGroup.ReadOnly = true;
            // 
            // lblDeviceGroup
            // 
            resources.ApplyResources(this.lblDeviceGroup, "lblDeviceGroup");
            this.lblDeviceGroup.Name = "lblDeviceGroup";
            // 
            // pnlFeature
            // 
            this.pnlFeature.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFeature.Controls.Add(this.panel3);
            this.pnlFeature.Controls.Add(this.panel2);
            this.pnlFeature.Controls.Add(this.panel5);
            resources.ApplyResources(this.pnlFeature, "pnlFeature");
            this.pnlFeature.Name = "pnlFeature";
            this.helpProvider.SetShowHelp(this.pnlFeature, ((bool)(resources.GetObject("pnlFeature.ShowHelp"))));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.clbSettings);
            this.panel4.Controls.Add(this.cbxSettingsList);
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            // 
            // clbSettings
            // 
            this.clbSettings.BackColor = System.Drawing.SystemColors.Control;
            this.clbSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbSettings.CheckOnClick = true;
            resources.ApplyResources(this.clbSettings, "clbSettings");
            this.clbSettings.Name = "clbSettings";
            this.helpProvider.SetShowHelp(this.clbSettings, ((bool)(resources.GetObject("clbSettings.ShowHelp"))));
            this.clbSettings.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbSettings_ItemCheck);
            // 
            // cbxSettingsList
            // 
            resources.ApplyResources(this.cbxSettingsList, "cbxSettingsList");
            this.cbxSettingsList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSettingsList.DropDownWidth = 327;
            this.cbxSettingsList.FormattingEnabled = true;
            this.cbxSettingsList.Name = "cbxSettingsList";
            this.helpProvider.SetShowHelp(this.cbxSettingsList, ((bool)(resources.GetObject("cbxSettingsList.ShowHelp"))));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblFeature);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // lblFeature
            // 
            resources.ApplyResources(this.lblFeature, "lblFeature");
            this.lblFeature.Name = "lblFeature";
            this.helpProvider.SetShowHelp(this.lblFeature, ((bool)(resources.GetObject("lblFeature.ShowHelp"))));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.gbTemplateType);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // gbTemplateType
            // 
            resources.ApplyResources(this.gbTemplateType, "gbTemplateType");
            this.gbTemplateType.BackColor = System.Drawing.SystemColors.Control;
            this.gbTemplateType.Controls.Add(this.rbZIP);
            this.gbTemplateType.Controls.Add(this.rbXML);
            this.gbTemplateType.Name = "gbTemplateType";
            this.helpProvider.SetShowHelp(this.gbTemplateType, ((bool)(resources.GetObject("gbTemplateType.ShowHelp"))));
            this.gbTemplateType.TabStop = false;
            // 
            // rbZIP
            // 
            resources.ApplyResources(this.rbZIP, "rbZIP");
            this.rbZIP.Name = "rbZIP";
            this.helpProvider.SetShowHelp(this.rbZIP, ((bool)(resources.GetObject("rbZIP.ShowHelp"))));
            this.rbZIP.UseVisualStyleBackColor = true;
            // 
            // rbXML
            // 
            resources.ApplyResources(this.rbXML, "rbXML");
            this.rbXML.Checked = true;
            this.rbXML.Name = "rbXML";
            this.helpProvider.SetShowHelp(this.rbXML, ((bool)(resources.GetObject("rbXML.ShowHelp"))));
            this.rbXML.TabStop = true;
            this.rbXML.UseVisualStyleBackColor = true;
            this.rbXML.CheckedChanged += new System.EventHandler(this.rbXML_CheckedChanged);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // SelectDeviceGroupDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlFeature);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SelectDeviceGroupDlg";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SelectDeviceGroupDlg_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlFeature.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.gbTemplateType.ResumeLayout(false);
            this.gbTemplateType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cbxGroups;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlFeature;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblDeviceGroup;
        private System.Windows.Forms.TextBox tbxDeviceGroup;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox gbTemplateType;
        private System.Windows.Forms.RadioButton rbZIP;
        private System.Windows.Forms.RadioButton rbXML;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckedListBox clbSettings;
        private System.Windows.Forms.ComboBox cbxSettingsList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblFeature;
        private System.Windows.Forms.CheckBox showJalrovikCbx;
    }
}
