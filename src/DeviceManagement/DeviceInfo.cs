/*
 * Holds what was read from one device. The constructor sets an unset address (IPAddress.None),
 * zeroed byte arrays and IsValid false, so a failed query still returns an object whose address
 * shows through ToString.
 */
using System;
using System.Net;
using SettingTool.Settings;

namespace SettingTool.DeviceManagement
{
    public class DeviceInfo
    {
        private static readonly int VersionLength = 4;
        private static readonly int MacAddressLength = 6;

        public DeviceInfo()
        {
            IpAddress = IPAddress.None;
            VersionInfo = new byte[VersionLength];
            MacAddress = new byte[MacAddressLength];
            // Sized by IpuSettings.MaxParameterNumber; DeviceManager fills slots 0 to 5.
            ParameterNames = new string[IpuSettings.MaxParameterNumber];
            IsValid = false;
        }

        public IPAddress IpAddress { get; set; }
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        public byte[] VersionInfo { get; set; }
        public byte[] MacAddress { get; set; }
        public DateTime MadeDate { get; set; }
        public string[] ParameterNames { get; set; }
        public bool IsValid { get; set; }

        public override string ToString()
        {
            return IpAddress.ToString();
        }
    }

}
