using System;
using System.IO;
using System.Linq;
using System.Text;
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
            Execute((x) => new R000_LoadFile(x, "2"), (x) => new W115_SetTriggerInterval(x, "250"), (x) => new W000_SaveFile(x, "0"),
                (x) => new W128_SetZeroValue(x, "10", "20"));

            Assert.True(settingsController.Download(IpuDeviceFixture.Device, filePath, Version, out bool isIpuStateError));
            Assert.True(File.Exists(filePath));

            Execute((x) => new R000_LoadFile(x, "2"), (x) => new W115_SetTriggerInterval(x, "999"), (x) => new W000_SaveFile(x, "0"),
                (x) => new W128_SetZeroValue(x, "1", "2"));
            Assert.True(settingsController.Upload(IpuDeviceFixture.Device, filePath, false, Version, out isIpuStateError));
            Assert.Equal(new[] { "R115", "250" }, Execute((x) => new R000_LoadFile(x, "2"), (x) => new R115_GetTriggerInterval(x)));
            Assert.Equal(new[] { "R128", "1", "2" }, Execute((x) => new R128_GetZeroValue(x)));

            Assert.True(settingsController.Upload(IpuDeviceFixture.Device, filePath, true, Version, out isIpuStateError));
            Assert.Equal(new[] { "R128", "10", "20" }, Execute((x) => new R128_GetZeroValue(x)));
        }

        [Fact]
        public void GetImageFileVersionReadsTheHeader()
        {
            FirmwareUpdater firmwareUpdater = new FirmwareUpdater();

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
        }

        private static string WriteImage(string mark, params byte[] rest)
        {
            string filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
            File.WriteAllBytes(filePath, Encoding.ASCII.GetBytes(mark).Concat(rest).ToArray());
            return filePath;
        }

        /// <summary>
        /// Runs the commands on the test device's command port and gives the last reply.
        /// </summary>
        private static string[] Execute(params Func<ICommunication, ICommand>[] commands)
        {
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
