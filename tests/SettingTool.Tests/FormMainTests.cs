/*
 * Checks that DeviceManager keeps a list of IP addresses in an XML file and that FormMain builds
 * its main screen from that file. The second test saves the list into a fresh working directory,
 * opens FormMain, and checks the address list box, the disconnected state, and reopening the
 * options form. It then removes every device and checks that the details label is cleared and the
 * saved file ends up empty. Both tests share the same two addresses.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SettingTool.DeviceManagement;
using SettingTool.Options;
using Xunit;

namespace SettingTool.Tests
{
    public class FormMainTests
    {
        private static readonly IPAddress[] Addresses = { IPAddress.Parse("127.0.0.54"), IPAddress.Parse("127.0.0.55") };

        [Fact]
        public void TheDeviceListIsKeptInItsFile()
        {
            // A new GUID name means the file does not exist yet, so the first load shows that a
            // missing file reads as an empty list.
            string filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            DeviceManager deviceManager = new DeviceManager();

            Assert.Empty(deviceManager.LoadDeviceList(filePath));
            deviceManager.SaveDeviceList(Addresses, filePath);
            // The list is read back through a new DeviceManager, so the check goes through the
            // file and not through anything deviceManager still holds.
            Assert.Equal(Addresses, new DeviceManager().LoadDeviceList(filePath));

            // A save after a load writes the list it is given, not the one that was loaded.
            deviceManager.LoadDeviceList(filePath);
            deviceManager.SaveDeviceList(Addresses.Take(1), filePath);
            Assert.Equal(Addresses.Take(1), new DeviceManager().LoadDeviceList(filePath));
        }

        [Fact]
        public void FormMainShowsTheSavedListAndOpensOptionsAgainAfterItsClosed()
        {
            // FormMain takes its files from the working directory at its first use.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The file has to exist before FormMain is constructed, because the form reads it from
            // the working directory at first use.
            new DeviceManager().SaveDeviceList(Addresses, Path.Combine(Environment.CurrentDirectory, "DeviceList.xml"));

            using (FormMain formMain = new FormMain())
            {
                formMain.Show();
                // Find with true also searches nested controls, and Single fails the test if the
                // name is missing or matches more than one control.
                ListBox listIpAddress = (ListBox)formMain.Controls.Find("listIpAddress", true).Single();
                Assert.Equal(Addresses, listIpAddress.Items.Cast<IPAddress>());
                Assert.Equal("Disconnected", formMain.Controls.Find("labelDeviceInfo", true).Single().Text);
                Assert.False(formMain.Controls.Find("buttonDownloadSettings", true).Single().Enabled);

                ToolStripItem options = ((MenuStrip)formMain.Controls.Find("menuStripMain", true).Single()).Items[0];
                // Clicking, closing and clicking again checks that FormOptions.Instance still
                // gives a form that can be shown after the first one was closed.
                options.PerformClick();
                FormOptions.Instance.Close();
                options.PerformClick();
                Assert.True(FormOptions.Instance.Visible);
                FormOptions.Instance.Hide();

                // Removing every device, the last one included, clears the details it showed.
                using (new MessageBoxAnswerer())
                {
                    // The list holds two addresses, so two clicks remove both, and
                    // MessageBoxAnswerer accepts any confirmation they raise.
                    Button buttonRemove = (Button)formMain.Controls.Find("buttonRemove", true).Single();
                    buttonRemove.PerformClick();
                    buttonRemove.PerformClick();
                }
                Assert.Equal("", formMain.Controls.Find("labelDeviceInfo", true).Single().Text);
                // Reading the file through a new DeviceManager shows that the removals were saved,
                // not only taken out of the list box.
                Assert.Empty(new DeviceManager().LoadDeviceList(Path.Combine(Environment.CurrentDirectory, "DeviceList.xml")));
            }
        }
    }
}
