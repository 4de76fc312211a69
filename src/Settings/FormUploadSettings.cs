using System.Net;
using System.Windows.Forms;

namespace SettingTool.Settings
{
    /// <summary>
    /// Asks before an upload. It names the device and the file, and lets the user choose whether
    /// the system settings are overwritten too.
    /// </summary>
    public partial class FormUploadSettings : Form
    {
        public FormUploadSettings(IPAddress ipAddress, string filePath)
        {
            InitializeComponent();

            labelDevice.Text = "IPU: " + ipAddress.ToString();
            labelFile.Text = "File: " + filePath;
        }

        public bool OverwriteChecked => checkOverwriteSystem.Checked;
    }
}
