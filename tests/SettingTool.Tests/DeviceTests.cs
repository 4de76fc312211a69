using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SettingTool.Communications;
using SettingTool.Communications.IPU.Commands;
using SettingTool.DeviceManagement;
using SettingTool.FirmwareUpdate;
using SettingTool.Options;
using SettingTool.Settings;
using Xunit;

namespace SettingTool.Tests
{
    /// <summary>
    /// The jobs against the stand-in devices: device info, download and upload, firmware update.
    /// </summary>
    [Collection("IpuDevice")]
    public class DeviceTests
    {
        /// <summary>
        /// This is the version the ordinary device reports, and it is also passed as the device
        /// version to Download and Upload.
        /// </summary>
        private static readonly byte[] Version = { 1, 7, 0, 0 };

        [Fact]
        public void GetDeviceInfoReadsIdentityAndParameterNames()
        {
            DeviceInfo deviceInfo = new DeviceManager().GetDeviceInfo(IpuDeviceFixture.Device, out bool isIpuStateError);

            Assert.True(deviceInfo.IsValid);
            Assert.False(isIpuStateError);
            Assert.Equal("IPU-1000", deviceInfo.ModelName);
            Assert.Equal(Version, deviceInfo.VersionInfo);
            Assert.Equal(new byte[] { 0x02, 0x00, 127, 0, 0, 51 }, deviceInfo.MacAddress);
            Assert.Equal(Enumerable.Range(1, 6).Select((x) => "Param" + x), deviceInfo.ParameterNames);
        }

        [Fact]
        public void GetDeviceInfoIsInvalidWithoutAnAnswerAndTellsOfAMeasurement()
        {
            DeviceManager deviceManager = new DeviceManager();

            Assert.False(deviceManager.GetDeviceInfo(IpuDeviceFixture.NoDevice, out bool isIpuStateError).IsValid);
            Assert.False(isIpuStateError);
            Assert.False(deviceManager.GetDeviceInfo(IpuDeviceFixture.MeasuringDevice, out isIpuStateError).IsValid);
            Assert.True(isIpuStateError);
        }

        [Fact]
        public void UploadPutsBackWhatDownloadRead()
        {
            SettingsController settingsController = new SettingsController();
            string filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lac");
            // File 2 gets a trigger interval of 250 and is saved back to the last loaded file
            // (W000 with 0), and the system zero value becomes 10,20. Download then records both.
            Execute((x) => new R000_LoadFile(x, "2"), (x) => new W115_SetTriggerInterval(x, "250"), (x) => new W000_SaveFile(x, "0"),
                (x) => new W128_SetZeroValue(x, "10", "20"));

            Assert.True(settingsController.Download(IpuDeviceFixture.Device, filePath, Version, out bool isIpuStateError));
            Assert.True(File.Exists(filePath));

            Execute((x) => new R000_LoadFile(x, "2"), (x) => new W115_SetTriggerInterval(x, "999"), (x) => new W000_SaveFile(x, "0"),
                (x) => new W128_SetZeroValue(x, "1", "2"));
            // Both values are changed, then uploaded without system overwrite: file 2's interval
            // returns to 250 while the zero value stays 1,2. R000 must load file 2 first because
            // R115 reads the working set, not the stored file.
            Assert.True(settingsController.Upload(IpuDeviceFixture.Device, filePath, false, Version, out isIpuStateError));
            Assert.Equal(new[] { "R115", "250" }, Execute((x) => new R000_LoadFile(x, "2"), (x) => new R115_GetTriggerInterval(x)));
            Assert.Equal(new[] { "R128", "1", "2" }, Execute((x) => new R128_GetZeroValue(x)));

            // With overwrite on, the system settings are written too, so the zero value returns to
            // 10,20.
            Assert.True(settingsController.Upload(IpuDeviceFixture.Device, filePath, true, Version, out isIpuStateError));
            Assert.Equal(new[] { "R128", "10", "20" }, Execute((x) => new R128_GetZeroValue(x)));
        }

        [Fact]
        public void TheLdAutoSettingsGoBothWaysFromMinorVersion8On()
        {
            SettingsController settingsController = new SettingsController();
            string filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lac");
            byte[] withLdAuto = { 1, 8, 0, 5 };
            byte[] withoutLdAuto = { 1, 7, 1, 0 };
            Execute((x) => new R000_LoadFile(x, "3"), (x) => new W131_SetLDAutoLogicType(x, "1"), (x) => new W000_SaveFile(x, "0"));

            Assert.True(settingsController.Download(IpuDeviceFixture.Device, filePath, withLdAuto, out bool isIpuStateError));
            Execute((x) => new R000_LoadFile(x, "3"), (x) => new W131_SetLDAutoLogicType(x, "2"), (x) => new W000_SaveFile(x, "0"));

            Assert.True(settingsController.Upload(IpuDeviceFixture.Device, filePath, false, withoutLdAuto, out isIpuStateError));
            Assert.Equal(new[] { "R131", "2" }, Execute((x) => new R000_LoadFile(x, "3"), (x) => new R131_GetLDAutoLogicType(x)));
            Assert.True(settingsController.Upload(IpuDeviceFixture.Device, filePath, false, withLdAuto, out isIpuStateError));
            Assert.Equal(new[] { "R131", "1" }, Execute((x) => new R000_LoadFile(x, "3"), (x) => new R131_GetLDAutoLogicType(x)));
        }

        [Fact]
        public void GetImageFileVersionReadsTheHeader()
        {
            FirmwareUpdater firmwareUpdater = new FirmwareUpdater();

            // The four bytes after the mark come back reversed, so 3,1,0,2 gives 2,0,1,3. A wrong
            // mark gives null, and an image with only one byte after the mark throws
            // ArgumentException.
            Assert.Equal(new byte[] { 2, 0, 1, 3 }, firmwareUpdater.GetImageFileVersion(WriteImage("LACT", 3, 1, 0, 2)));
            Assert.Null(firmwareUpdater.GetImageFileVersion(WriteImage("LACX", 3, 1, 0, 2)));
            Assert.Throws<ArgumentException>(() => firmwareUpdater.GetImageFileVersion(WriteImage("LACT", 3)));
        }

        [Fact]
        public void ExecuteFirmwareUpdateChangesTheVersionAndNeedsThePassword()
        {
            string imagePath = WriteImage("LACT", 3, 1, 0, 2, 0xEE, 0xEE);

            Assert.True(new FirmwareUpdater().ExecuteFirmwareUpdate(IpuDeviceFixture.UpdateDevice, imagePath));
            Assert.Equal(new byte[] { 2, 0, 1, 3 }, new DeviceManager().GetDeviceInfo(IpuDeviceFixture.UpdateDevice, out bool isIpuStateError).VersionInfo);
            Assert.False(new FirmwareUpdater().ExecuteFirmwareUpdate(IpuDeviceFixture.MeasuringDevice, imagePath));

            // The device's shell takes the file name as one word, whatever it holds.
            string namedPath = Path.Combine(Path.GetTempPath(), "new firmware's #" + Guid.NewGuid() + ".dat");
            File.Move(WriteImage("LACT", 0, 0, 9, 1), namedPath);
            Assert.True(new FirmwareUpdater().ExecuteFirmwareUpdate(IpuDeviceFixture.UpdateDevice, namedPath));
            Assert.Equal(new byte[] { 1, 9, 0, 0 }, new DeviceManager().GetDeviceInfo(IpuDeviceFixture.UpdateDevice, out isIpuStateError).VersionInfo);
        }

        [Fact]
        public void FormFirmwareUpdateClosesWhenTheUpdateThrows()
        {
            string imagePath = WriteImage("LACT", 3, 1, 0, 2);
            DeviceInfo deviceInfo = new DeviceManager().GetDeviceInfo(IpuDeviceFixture.UpdateDevice, out bool isIpuStateError);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            // The image is gone once the update is confirmed, so the upload throws. A dialog that
            // stays open is closed after 30 s, which asks whether to quit.
            using (FormFirmwareUpdate formFirmwareUpdate = new FormFirmwareUpdate(deviceInfo, imagePath))
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer(() => File.Delete(imagePath)))
            using (System.Windows.Forms.Timer timeout = new System.Windows.Forms.Timer { Interval = 30000 })
            {
                // The throwing upload must give Failed, and Offered must hold one entry, so no
                // second box, such as the one a timeout close brings up, was shown.
                timeout.Tick += (sender, e) => formFirmwareUpdate.Close();
                timeout.Start();
                Assert.Equal(FormFirmwareUpdate.FirmwareUpdateResult.Failed, formFirmwareUpdate.ExecuteFirmwareUpdate());
                Assert.Equal(new[] { "OK,Cancel" }, answerer.Offered);
            }
        }

        private static string WriteImage(string mark, params byte[] rest)
        {
            // Each image gets a fresh GUID name in the temp folder, so no two tests share a file;
            // the mark is written as ASCII, followed by the raw bytes.
            string filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
            File.WriteAllBytes(filePath, Encoding.ASCII.GetBytes(mark).Concat(rest).ToArray());
            return filePath;
        }

        /// <summary>
        /// Runs the commands on the test device's command port and gives the last reply.
        /// </summary>
        private static string[] Execute(params Func<ICommunication, ICommand>[] commands)
        {
            // Each call uses a new connection, and every command must succeed; the last command's
            // reply, split at commas, is returned. Close runs in finally, so a failed assert still
            // releases the connection.
            TcpCommunication communication = new TcpCommunication(IpuDeviceFixture.Device, GeneralOptions.CommandPortDefault);
            Assert.True(communication.Open());
            try
            {
                string[] response = null;
                foreach (ICommand command in commands.Select((x) => x(communication)))
                {
                    command.Execute();
                    Assert.Equal(CommandState.Succeeded, command.CommandState);
                    response = command.Response;
                }
                return response;
            }
            finally
            {
                communication.Close();
            }
        }
    }
}
