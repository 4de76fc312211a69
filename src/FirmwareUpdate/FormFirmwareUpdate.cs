/*
 * Runs a firmware update for one device behind a modal waiting dialog. ExecuteFirmwareUpdate
 * checks the image header through FirmwareUpdater and asks the user to confirm, showing the
 * current and new versions. It then starts the update on a worker thread and shows this form
 * modally. A continuation on the UI thread stores the outcome, clears isUpdating and closes the
 * form, which ends ShowDialog and lets the method map the outcome to a FirmwareUpdateResult. While
 * isUpdating is set, closing the form first asks the user.
 */
using SettingTool.Communications;
using SettingTool.DeviceManagement;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SettingTool.FirmwareUpdate
{
    public class FormFirmwareUpdate : Form
    {
        public enum FirmwareUpdateResult
        {
            Succeeded,
            Failed,
            Canceled,
            InvalidFile
        }

        FirmwareUpdater firmwareUpdater;
        DeviceInfo deviceInfo;
        string updateFilePath;
        /// <summary>
        /// True only between starting the worker task and the end of its continuation; FormClosing
        /// uses it to decide whether to ask before closing.
        /// </summary>
        bool isUpdating;

        public FormFirmwareUpdate(DeviceInfo deviceInfo, string updateFilePath)
        {
            InitializeComponent();

            this.deviceInfo = deviceInfo;
            this.updateFilePath = updateFilePath;

            firmwareUpdater = new FirmwareUpdater();
            isUpdating = false;
        }

        public FirmwareUpdateResult ExecuteFirmwareUpdate()
        {
            if (!deviceInfo.IsValid)
            {
                throw new InvalidOperationException();
            }

            // ファイルヘッダの読み込みと内容の確認
            byte[] imageFileVersion = firmwareUpdater.GetImageFileVersion(updateFilePath);
            if (imageFileVersion == null)
            {
                return FirmwareUpdateResult.InvalidFile;
            }

            if (MessageBox.Show(
                string.Format(
                    "Following device will be updated.\r\n" +
                    "IPU: {0}\r\n" +
                    "Current Firmware: {1}\r\n" +
                    "New Firmware: {2}\r\n" +
                    "Are you sure you want to proceed?\r\n\r\n" +
                    "Note: Do not turn off the device while updating.",
                    deviceInfo.IpAddress,
                    string.Join(".", deviceInfo.VersionInfo),
                    string.Join(".", imageFileVersion)),
                "Firmware Update",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Exclamation) != DialogResult.OK)
            {
                return FirmwareUpdateResult.Canceled;
            }

            bool updateResult = false;
            // Captured here, on the UI thread, so the continuation runs there and can call Close
            // and write updateResult without cross-thread access.
            TaskScheduler uiThreadScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            isUpdating = true;
            Task.Run(() =>
            {
                return firmwareUpdater.ExecuteFirmwareUpdate(deviceInfo.IpAddress, updateFilePath);
            }).ContinueWith((completedTask) =>  // UIスレッドで実行する
            {
                // An update that threw counts as failed, so the dialog still closes.
                updateResult = (completedTask.Status == TaskStatus.RanToCompletion) && completedTask.Result;
                isUpdating = false;
                Close();
            }, uiThreadScheduler);

            // Blocks in a modal message loop. The continuation is posted to this loop, so it runs
            // while the dialog is showing, and its Close ends this call.
            ShowDialog();

            // Still false if the user confirmed closing before the continuation ran, so that case
            // returns Failed.
            if (!updateResult)
            {
                return FirmwareUpdateResult.Failed;
            }

            return FirmwareUpdateResult.Succeeded;
        }

        private void FormFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isUpdating)
            {
                // Answering No cancels the close, so the dialog stays up until the continuation
                // closes it; Yes lets it close while the worker task keeps running.
                if (MessageBox.Show("The update has not been completed. Are you sure you want to quit?", "Firmware Update", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                    == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFirmwareUpdate));
            this.pictureLoading = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureLoading
            // 
            this.pictureLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureLoading.Image")));
            this.pictureLoading.Location = new System.Drawing.Point(17, 16);
            this.pictureLoading.Margin = new System.Windows.Forms.Padding(4);
            this.pictureLoading.Name = "pictureLoading";
            this.pictureLoading.Size = new System.Drawing.Size(32, 32);
            this.pictureLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureLoading.TabIndex = 0;
            this.pictureLoading.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(71, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(390, 100);
            this.label1.TabIndex = 1;
            this.label1.Text = "Updating.\r\nPlease wait.\r\nThis process may take up to 30 minutes.\r\n\r\nNote: Do not t" +
    "urn off the device while updating.";
            // 
            // FormFirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 149);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureLoading);
            this.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFirmwareUpdate";
            this.Text = "Firmware Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFirmwareUpdate_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private PictureBox pictureLoading;
        private Label label1;
    }
}
