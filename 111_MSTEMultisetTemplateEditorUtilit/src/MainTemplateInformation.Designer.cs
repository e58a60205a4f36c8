namespace MSTE.MultisetTemplateEditorUtilites {
    partial class MainTemplateInformation {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainTemplateInformation));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbxFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddExisting = new System.Windows.Forms.Button();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.cmbSettings = new System.Windows.Forms.ComboBox();
            this.btnMEdit = new System.Windows.Forms.Button();
            this.lblSettings = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbxSettings = new System.Windows.Forms.TextBox();
            this.btnViewAndEdit = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbxDeviceGroup = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbxFilePath);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tbxFilePath
            // 
            resources.ApplyResources(this.tbxFilePath, "tbxFilePath");
            this.tbxFilePath.Name = "tbxFilePath";
            this.tbxFilePath.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.btnDelete);
            this.pnlSettings.Controls.Add(this.btnAddExisting);
            this.pnlSettings.Controls.Add(this.btnCreateNew);
            this.pnlSettings.Controls.Add(this.cmbSettings);
            this.pnlSettings.Controls.Add(this.btnMEdit);
            this.pnlSettings.Controls.Add(this.lblSettings);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddExisting
            // 
            resources.ApplyResources(this.btnAddExisting, "btnAddExisting");
            this.btnAddExisting.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddExisting.Name = "btnAddExisting";
            this.btnAddExisting.UseVisualStyleBackColor = true;
            this.btnAddExisting.Click += new System.EventHandler(this.btnAddExisting_Click);
            // 
            // btnCreateNew
            // 
            resources.ApplyResources(this.btnCreateNew, "btnCreateNew");
            this.btnCreateNew.BackColor = System.Drawing.SystemColors.Control;
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // cmbSettings
            // 
            resources.ApplyResources(this.cmbSettings, "cmbSettings");
            this.cmbSettings.DropDownHeight = 254;
            this.cmbSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSettings.DropDownWidth = 254;
            this.cmbSettings.FormattingEnabled = true;
            this.cmbSettings.Name = "cmbSettings";
            // 
            // btnMEdit
            // 
            resources.ApplyResources(this.btnMEdit, "btnMEdit");
            this.btnMEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnMEdit.Name = "btnMEdit";
            this.btnMEdit.UseVisualStyleBackColor = true;
            this.btnMEdit.Click += new System.EventHandler(this.btnMEdit_Click);
            // 
            // lblSettings
            // 
            resources.ApplyResources(this.lblSettings, "lblSettings");
            this.lblSettings.Name = "lblSettings";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbxSettings);
            this.panel2.Controls.Add(this.btnViewAndEdit);
            this.panel2.Controls.Add(this.label2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tbxSettings
            // 
            resources.ApplyResources(this.tbxSettings, "tbxSettings");
            this.tbxSettings.Name = "tbxSettings";
            this.tbxSettings.ReadOnly = true;
            // 
            // btnViewAndEdit
            // 
            resources.ApplyResources(this.btnViewAndEdit, "btnViewAndEdit");
            this.btnViewAndEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewAndEdit.Name = "btnViewAndEdit";
            this.btnViewAndEdit.UseVisualStyleBackColor = true;
            this.btnViewAndEdit.Click += new System.EventHandler(this.btnViewAndEdit_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbxDeviceGroup);
            this.panel3.Controls.Add(this.label3);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tbxDeviceGroup
            // 
            resources.ApplyResources(this.tbxDeviceGroup, "tbxDeviceGroup");
            this.tbxDeviceGroup.Name = "tbxDeviceGroup";
            this.tbxDeviceGroup.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // MainTemplateInformation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.panel1);
            this.Name = "MainTemplateInformation";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbxFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAddExisting;
        private System.Windows.Forms.Button btnCreateNew;
        private System.Windows.Forms.ComboBox cmbSettings;
        private System.Windows.Forms.Button btnMEdit;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbxSettings;
        private System.Windows.Forms.Button btnViewAndEdit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox tbxDeviceGroup;
        private System.Windows.Forms.Label label3;
    }
}
