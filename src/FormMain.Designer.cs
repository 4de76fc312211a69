namespace SettingTool
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listIpAddress = new System.Windows.Forms.ListBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.groupDevicesList = new System.Windows.Forms.GroupBox();
            this.groupLacSettings = new System.Windows.Forms.GroupBox();
            this.labelParameterNames = new System.Windows.Forms.Label();
            this.buttonUploadSettings = new System.Windows.Forms.Button();
            this.buttonDownloadSettings = new System.Windows.Forms.Button();
            this.buttonFirmwareUpdate = new System.Windows.Forms.Button();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelDeviceInfo = new System.Windows.Forms.Label();
            this.menuStripMain.SuspendLayout();
            this.groupDevicesList.SuspendLayout();
            this.groupLacSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.menuStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.menuStripMain.Name = "menuStripMain";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // listIpAddress
            // 
            this.listIpAddress.FormattingEnabled = true;
            resources.ApplyResources(this.listIpAddress, "listIpAddress");
            this.listIpAddress.Name = "listIpAddress";
            this.listIpAddress.SelectedIndexChanged += new System.EventHandler(this.listIpAddress_SelectedIndexChanged);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // groupDevicesList
            // 
            this.groupDevicesList.Controls.Add(this.listIpAddress);
            this.groupDevicesList.Controls.Add(this.buttonRemove);
            this.groupDevicesList.Controls.Add(this.buttonAdd);
            resources.ApplyResources(this.groupDevicesList, "groupDevicesList");
            this.groupDevicesList.Name = "groupDevicesList";
            this.groupDevicesList.TabStop = false;
            // 
            // groupLacSettings
            // 
            this.groupLacSettings.Controls.Add(this.labelParameterNames);
            this.groupLacSettings.Controls.Add(this.buttonUploadSettings);
            this.groupLacSettings.Controls.Add(this.buttonDownloadSettings);
            resources.ApplyResources(this.groupLacSettings, "groupLacSettings");
            this.groupLacSettings.Name = "groupLacSettings";
            this.groupLacSettings.TabStop = false;
            // 
            // labelParameterNames
            // 
            this.labelParameterNames.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelParameterNames, "labelParameterNames");
            this.labelParameterNames.Name = "labelParameterNames";
            // 
            // buttonUploadSettings
            // 
            resources.ApplyResources(this.buttonUploadSettings, "buttonUploadSettings");
            this.buttonUploadSettings.Name = "buttonUploadSettings";
            this.buttonUploadSettings.UseVisualStyleBackColor = true;
            this.buttonUploadSettings.Click += new System.EventHandler(this.buttonUploadSettings_Click);
            // 
            // buttonDownloadSettings
            // 
            resources.ApplyResources(this.buttonDownloadSettings, "buttonDownloadSettings");
            this.buttonDownloadSettings.Name = "buttonDownloadSettings";
            this.buttonDownloadSettings.UseVisualStyleBackColor = true;
            this.buttonDownloadSettings.Click += new System.EventHandler(this.buttonDownloadSettings_Click);
            // 
            // buttonFirmwareUpdate
            // 
            resources.ApplyResources(this.buttonFirmwareUpdate, "buttonFirmwareUpdate");
            this.buttonFirmwareUpdate.Name = "buttonFirmwareUpdate";
            this.buttonFirmwareUpdate.UseVisualStyleBackColor = true;
            this.buttonFirmwareUpdate.Click += new System.EventHandler(this.buttonFirmwareUpdate_Click);
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelDeviceInfo);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelDeviceInfo
            // 
            this.labelDeviceInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelDeviceInfo, "labelDeviceInfo");
            this.labelDeviceInfo.Name = "labelDeviceInfo";
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonFirmwareUpdate);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.groupDevicesList);
            this.Controls.Add(this.groupLacSettings);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.groupDevicesList.ResumeLayout(false);
            this.groupLacSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ListBox listIpAddress;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.GroupBox groupDevicesList;
        private System.Windows.Forms.GroupBox groupLacSettings;
        private System.Windows.Forms.Label labelParameterNames;
        private System.Windows.Forms.Button buttonUploadSettings;
        private System.Windows.Forms.Button buttonDownloadSettings;
        private System.Windows.Forms.Button buttonFirmwareUpdate;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelDeviceInfo;
    }
}
