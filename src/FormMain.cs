/*
 * Runs the main window of a tool that keeps a list of network devices by IP address and lets the
 * user download settings from, upload settings to, and update firmware on the selected device. The
 * constructor loads the saved address list into a BindingList that the list box displays. The add
 * and remove handlers edit that list and then write it back through DeviceManager. Selecting an
 * entry queries the device, caches the result in selectedDeviceInfo, and enables the three action
 * buttons only when that result is valid. The download, upload and firmware handlers then use that
 * cached info together with the current selection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Reflection;
using SettingTool.DeviceManagement;
using SettingTool.Log;
using SettingTool.FirmwareUpdate;
using SettingTool.Options;
using SettingTool.Settings;

namespace SettingTool
{
    public partial class FormMain : Form
    {

        /// -------------------------------------------------------------------
        /// embeded const value
        private static readonly string SettingsDirectoryDefault = Environment.CurrentDirectory;
        /// <summary>
        /// File name pre-filled in both the save and the open dialog for settings files.
        /// </summary>
        private static readonly string SettingsFileNameDefault = "LacSettings.lac";
        private static readonly string SettingsFileFilter = "LAC Settings File|*.lac";
        /// <summary>
        /// Read once in the constructor and rewritten at the end of every add or remove click.
        /// </summary>
        private static readonly string DeviceListFilePath = Environment.CurrentDirectory + "\\DeviceList.xml";
        private static readonly string FirmwareImageFileFilter = "Firmware Image File|*.dat";
        /// <summary>
        /// Static initializers run in textual order, so SettingsDirectoryDefault is already set
        /// here; placed above it, the path would become just "\DebugLog.txt".
        /// </summary>
        private static readonly string DebugLogFilePath = SettingsDirectoryDefault + "\\DebugLog.txt";

        /// -------------------------------------------------------------------
        /// internal member variables
        private DeviceManager deviceManager;
        private SettingsController settingsController;
        /// <summary>
        /// Assigned only by listIpAddress_SelectedIndexChanged when an item is selected, so it is
        /// null until the first selection and otherwise keeps the last device queried.
        /// </summary>
        private DeviceInfo selectedDeviceInfo;
        /// <summary>
        /// Data source of the list box: adding or removing here updates the list shown, and this is
        /// the collection SaveDeviceList writes.
        /// </summary>
        private BindingList<IPAddress> deviceList;

        public FormMain()
        {
            // Set before InitializeComponent because ApplyResources there loads localized
            // resources for the current UI culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");

            this.InitializeComponent();

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            this.Text += string.Format(" {0}.{1}.{2}", version.Major, version.Minor, version.Build);
            DebugLogger.Initialize(DebugLogFilePath);
            // Creates the shared options window that the Options menu handler later reads through
            // FormOptions.Instance.
            FormOptions.CreateInstance();

            // The action buttons stay disabled until a device with valid info is selected.
            this.UpdateButtonsEnabled(false);

            this.deviceManager = new DeviceManager();
            this.settingsController = new SettingsController();
            this.deviceList = new BindingList<IPAddress>(this.deviceManager.LoadDeviceList(FormMain.DeviceListFilePath).ToList());
            this.listIpAddress.DataSource = this.deviceList;
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOptions formOptions = FormOptions.Instance;
            // Nothing opens if no shared instance exists; otherwise the same window is shown
            // without blocking and brought forward.
            if (formOptions == null) return;
            formOptions.Show();
            formOptions.Focus();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using (FormAddDevice formAddDevice = new FormAddDevice())
            {
                formAddDevice.ShowDialog();
                // The address is read from the dialog whatever its result; only an OK result can
                // add it.
                IPAddress ipAddress = new IPAddress(formAddDevice.IpAddress);
                if (formAddDevice.DialogResult == DialogResult.OK)
                {
                    // IPAddress equality compares the address value, so entering the same address
                    // twice shows the warning instead of adding it.
                    if (!this.deviceList.Contains(ipAddress)) this.deviceList.Add(ipAddress);
                    else MessageBox.Show(string.Format("The IP address is duplicated.\r\n{0}", ipAddress.ToString()), "Add Network Device", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Runs even after a cancel or a duplicate, so the file is rewritten on every click.
            this.deviceManager.SaveDeviceList(this.deviceList, FormMain.DeviceListFilePath);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (this.listIpAddress.SelectedIndex == -1)
            {
                MessageBox.Show("No target device is selected.");
                return;
            }

            if (MessageBox.Show(string.Format("Following device will be removed:\r\n{0}\r\nAre you sure you want to remove it?", this.listIpAddress.SelectedItem.ToString()),
                    "Remove Network Device", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Removing the bound item makes the list box move or clear its selection.
                this.deviceList.Remove((IPAddress)this.listIpAddress.SelectedItem);
                // Without a device left there is no item to reset, and the handler clears the
                // removed device's details and buttons.
                if (this.listIpAddress.SelectedIndex == -1) this.listIpAddress_SelectedIndexChanged(this.listIpAddress, EventArgs.Empty);
                else this.deviceList.ResetItem(this.listIpAddress.SelectedIndex);
            }
            // Saved after every click, including a cancelled confirmation.
            this.deviceManager.SaveDeviceList(this.deviceList, FormMain.DeviceListFilePath);
        }

        private void listIpAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared and disabled first, so a device that fails to answer never shows the
            // previous device's details or enabled buttons.
            this.labelDeviceInfo.Text = "";
            this.labelParameterNames.Text = "";
            this.UpdateButtonsEnabled(false);

            // SelectedIndex is -1 when the list is empty or nothing is selected, leaving the form
            // cleared.
            if (this.listIpAddress.SelectedIndex == -1) return;

            bool isLacRunning;

            // The out flag reports whether the device is busy measuring; it is only consulted when
            // the returned info is invalid.
            this.selectedDeviceInfo = this.deviceManager.GetDeviceInfo((IPAddress)this.listIpAddress.SelectedItem, out isLacRunning);
            if (this.selectedDeviceInfo.IsValid)
            {
                // Four lines: model name, IP address, MAC as lowercase two-digit hex joined by
                // dashes, and version bytes as two-digit decimals joined by dots; for example,
                // version bytes {1, 2, 13} become "01.02.13".
                this.labelDeviceInfo.Text = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}", this.selectedDeviceInfo.ModelName, this.listIpAddress.SelectedItem, string.Join("-", this.selectedDeviceInfo.MacAddress.Select(x => x.ToString("x2"))), string.Join(".", this.selectedDeviceInfo.VersionInfo.Select(x => x.ToString("D2"))));
                // Indexes 0 to 5 directly, so ParameterNames must hold at least six entries or
                // this throws.
                this.labelParameterNames.Text = string.Format("1. {0}\r\n2. {1}\r\n3. {2}\r\n4. {3}\r\n5. {4}\r\n6. {5}",
                    this.selectedDeviceInfo.ParameterNames[0], this.selectedDeviceInfo.ParameterNames[1], this.selectedDeviceInfo.ParameterNames[2], this.selectedDeviceInfo.ParameterNames[3],
                    this.selectedDeviceInfo.ParameterNames[4], this.selectedDeviceInfo.ParameterNames[5]);
            }
            else
            {
                this.labelDeviceInfo.Text = string.Format("Disconnected");

                // The hint is shown only when the query failed and the device said a measurement
                // is running.
                if (isLacRunning) MessageBox.Show("Please stop the measurement before operating.");
            }

            // The buttons end up enabled exactly when the device info is valid.
            this.UpdateButtonsEnabled(this.selectedDeviceInfo.IsValid);
        }

        private void buttonDownloadSettings_Click(object sender, EventArgs e)
        {
            // Normally unreachable because the button is disabled with no selection.
            if (this.listIpAddress.SelectedIndex == -1) throw new InvalidOperationException();

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                string deviceDirectoryDefault = Path.Combine(FormMain.SettingsDirectoryDefault, ((IPAddress)this.listIpAddress.SelectedItem).ToString());
                if (!Directory.Exists(deviceDirectoryDefault)) Directory.CreateDirectory(deviceDirectoryDefault);

                saveFileDialog.InitialDirectory = deviceDirectoryDefault;
                saveFileDialog.Filter = FormMain.SettingsFileFilter;
                // RestoreDirectory puts the process working directory back after the dialog,
                // whatever folder the user browsed to.
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = FormMain.SettingsFileNameDefault;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string message;
                    MessageBoxIcon icon;
                    bool isLacRunning;

                    // Uses the version bytes cached when the device was selected, not a fresh
                    // query.
                    byte[] versionInfo = this.selectedDeviceInfo.VersionInfo;
                    if (this.settingsController.Download((IPAddress)this.listIpAddress.SelectedItem, saveFileDialog.FileName, versionInfo, out isLacRunning))
                    {
                        message = "Settings have been downloaded.";
                        icon = MessageBoxIcon.Information;
                    }
                    else
                    {
                        message = "Download failed.";
                        // The measurement hint is added only when the failure came with the
                        // running flag set.
                        message += isLacRunning ? "\r\nPlease stop the measurement before operating." : "";
                        icon = MessageBoxIcon.Warning;
                    }

                    MessageBox.Show(message, "Download Settings", MessageBoxButtons.OK, icon);
                }
            }
        }

        private void buttonUploadSettings_Click(object sender, EventArgs e)
        {
            if (this.listIpAddress.SelectedIndex == -1) throw new InvalidOperationException();

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                string deviceDirectoryDefault = Path.Combine(FormMain.SettingsDirectoryDefault, ((IPAddress)this.listIpAddress.SelectedItem).ToString());
                // Unlike download, no folder is created here; if the device folder is missing, the
                // dialog starts in the base settings directory.
                string initialDirectory = Directory.Exists(deviceDirectoryDefault) ? deviceDirectoryDefault : FormMain.SettingsDirectoryDefault;

                openFileDialog.InitialDirectory = initialDirectory;
                openFileDialog.Filter = FormMain.SettingsFileFilter;
                openFileDialog.RestoreDirectory = true;
                openFileDialog.FileName = FormMain.SettingsFileNameDefault;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Confirmation dialog for the chosen device and file; only an OK result
                    // uploads, and its overwrite choice is passed to Upload.
                    using (FormUploadSettings formUploadSettings = new FormUploadSettings((IPAddress)this.listIpAddress.SelectedItem, openFileDialog.FileName))
                    {
                        if (formUploadSettings.ShowDialog() == DialogResult.OK)
                        {
                            string message;
                            MessageBoxIcon icon;
                            bool isLacRunning;

                            byte[] versionInfo = this.selectedDeviceInfo.VersionInfo;
                            if (this.settingsController.Upload((IPAddress)this.listIpAddress.SelectedItem, openFileDialog.FileName, formUploadSettings.OverwriteChecked, versionInfo, out isLacRunning))
                            {
                                message = "Settings have been uploaded.";
                                icon = MessageBoxIcon.Information;
                            }
                            else
                            {
                                message = "Upload failed.";
                                message += isLacRunning ? "\r\nPlease stop the measurement before operating." : "";
                                icon = MessageBoxIcon.Warning;
                            }

                            MessageBox.Show(message, "Upload Settings", MessageBoxButtons.OK, icon);
                        }
                    }
                }
            }
        }

        private void buttonFirmwareUpdate_Click(object sender, EventArgs e)
        {
            // The null check covers the case where no selection has yet been handled, since only
            // the selection handler assigns selectedDeviceInfo.
            if ((this.listIpAddress.SelectedIndex == -1) || (this.selectedDeviceInfo == null)) throw new InvalidOperationException();

            string firmwareImageFilePath;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = FormMain.FirmwareImageFileFilter;
                openFileDialog.RestoreDirectory = true;

                // A cancelled file choice reports and returns before any update form is created.
                if (openFileDialog.ShowDialog() == DialogResult.OK) firmwareImageFilePath = openFileDialog.FileName;
                else
                {
                    MessageBox.Show("Firmware update canceled.", "Firmware Update");
                    return;
                }
            }

            using (FormFirmwareUpdate formFirmwareUpdate = new FormFirmwareUpdate(this.selectedDeviceInfo, firmwareImageFilePath))
            {
                string message;
                MessageBoxIcon icon;

                // Maps each result to a message and icon; any value without a case throws, so a
                // new result kind needs its own case here.
                switch (formFirmwareUpdate.ExecuteFirmwareUpdate())
                {
                    case FormFirmwareUpdate.FirmwareUpdateResult.Succeeded:
                        message = "Firmware has been updated.\r\nPlease restart the device.";
                        icon = MessageBoxIcon.Information;
                        break;
                    case FormFirmwareUpdate.FirmwareUpdateResult.Failed:
                        message = "Firmware update failed.";
                        icon = MessageBoxIcon.Warning;
                        break;
                    case FormFirmwareUpdate.FirmwareUpdateResult.Canceled:
                        message = "Firmware update Canceled.";
                        icon = MessageBoxIcon.Information;
                        break;
                    case FormFirmwareUpdate.FirmwareUpdateResult.InvalidFile:
                        message = "Invalid firmware file.";
                        icon = MessageBoxIcon.Warning;
                        break;
                    default:
                        throw new InvalidOperationException();
                }

                MessageBox.Show(message, "Firmware Update", MessageBoxButtons.OK, icon);
            }
        }

        /// <summary>
        /// Single switch used for all three device actions, so they are always enabled or disabled
        /// together.
        /// </summary>
        private void UpdateButtonsEnabled(bool enabled)
        {
            this.buttonDownloadSettings.Enabled = enabled;
            this.buttonUploadSettings.Enabled = enabled;
            this.buttonFirmwareUpdate.Enabled = enabled;
        }

    }
}
