/*
 * Dialog that takes an IPv4 address as four numeric boxes and, on OK, exposes it as a four-byte
 * array. Cancel closes without touching the array.
 */
using System;
using System.Windows.Forms;

namespace SettingTool.DeviceManagement
{
    public partial class FormAddDevice : Form
    {
        private static readonly int AddressLength = 4;
        private byte[] ipAddress;

        public FormAddDevice()
        {
            InitializeComponent();

            ipAddress = new byte[AddressLength];
        }

        /// <summary>
        /// Returns the form's own array rather than a copy.
        /// </summary>
        public byte[] IpAddress => ipAddress;

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Each TryParse writes straight into the array, and && stops at the first failure.
            // With "192", "168", "0", "300" it stores 192, 168 and 0, then sets the fourth byte to
            // 0 when 300 fails.
            bool success =
                byte.TryParse(textAddress0.Text, out ipAddress[0]) &&
                byte.TryParse(textAddress1.Text, out ipAddress[1]) &&
                byte.TryParse(textAddress2.Text, out ipAddress[2]) &&
                byte.TryParse(textAddress3.Text, out ipAddress[3]);

            if (success)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The dialog stays open, so the entry can be corrected.
                MessageBox.Show("Failed to convert to IP address.", "Add Network Device",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
