/*
 * Queries devices over TCP and keeps the list of device addresses in a config file. GetDeviceInfo
 * opens a command connection and records the device's current command mode. It switches to Normal
 * and runs two read commands whose handlers fill a DeviceInfo, then restores the earlier mode and
 * closes the connection. The address list travels through a Devices object registered with a
 * ConfigFile under one key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using SettingTool.Communications;
using SettingTool.Communications.IPU;
using SettingTool.Communications.IPU.Commands;
using SettingTool.Log;
using SettingTool.Options;
using SettingTool.Settings;
using Valnemex.Platform.Backup;

namespace SettingTool.DeviceManagement
{
    public class DeviceManager
    {
        [DataContract]
        public class Devices
        {
            [DataMember]
            public List<IPAddress> IpAddressList { get; set; }
        }

        /// <summary>
        /// Positions in an R001 response. Index 0 holds the response code, so the fields start at 1
        /// and the six file names sit at 2 through 7.
        /// </summary>
        private enum ResponseIndexR001
        {
            NumberOfFiles = 1,
            FileName1,
            FileName2,
            FileName3,
            FileName4,
            FileName5,
            FileName6,
        }

        /// <summary>
        /// Positions in an R080 response, counted from 1 for the same reason; only the first four
        /// are read.
        /// </summary>
        private enum ResponseIndexR080
        {
            IpuModelName = 1,
            IpuSerialNumber,
            IpuVersoinInfo,
            IpuMacAddress,
            IpuMadeDate,
            HeadModelName,
            HeadSerialNumber,
            HeadVersionInfo,
            HeadMadeDate,
        }

        private static readonly string ConfigKey = "SettingTool.DeviceManagement.DeviceManager.devices";

        private ConfigFile configFile;
        private Devices devices;

        public DeviceManager()
        {
            devices = new Devices();
            configFile = new ConfigFile();

            configFile.Register<Devices>(ConfigKey, devices);
        }

        /// <summary>
        /// isIpuStateError is true when the last command error was a state error. It stays false
        /// when the connection cannot be opened, because that return comes before the try block.
        /// </summary>
        public DeviceInfo GetDeviceInfo(IPAddress ipAddress, out bool isIpuStateError)
        {
            DeviceInfo deviceInfo = new DeviceInfo();
            deviceInfo.IpAddress = ipAddress;
            isIpuStateError = false;

            TcpCommunication communication = new TcpCommunication(
                ipAddress, GeneralOptions.CommandPortDefault);

            if (!communication.Open())
            {
                DebugLogger.WriteLine("!communication.Open()");
                return deviceInfo;
            }

            CommandErrorInfo commandError = CommandErrorInfo.Unknown;

            try
            {
                IpuCommands ipuCommands = new IpuCommands();
                IpuCommands.CommandMode previousCommandMode
                    = ipuCommands.GetCommandMode(communication, out commandError);
                // The mode is read first so it can be put back after the queries.
                if (previousCommandMode == IpuCommands.CommandMode.Unknown)
                {
                    DebugLogger.WriteLine("previousCommandMode == IpuCommands.CommandMode.Unknown");
                    return deviceInfo;
                }

                if (!ipuCommands.SetCommandMode(communication, IpuCommands.CommandMode.Normal,
                    out commandError))
                {
                    DebugLogger.WriteLine("!ipuCommands.SetCommandMode()");
                    return deviceInfo;
                }

                // Set before the commands run. A handler that sees a Failed command clears it
                // again, and the early returns above leave it false.
                deviceInfo.IsValid = true;

                ipuCommands.ClearCommands();

                ICommand[] commands = new ICommand[]
                {
                    new R080_GetSystemInfo(communication),
                    new R001_GetFileInfo(communication),
                };

                foreach (var command in commands)
                {
                    command.ExecutedEventHandler += new EventHandler<ExecutedEventArgs>((sender, e) =>
                    {
                        switch (e.CommandState)
                        {
                            case CommandState.Succeeded:
                                // The same handler is attached to both commands, so Response[0],
                                // the response code, tells which command answered.
                                switch (e.Response[0])
                                {
                                    case "R080":
                                        deviceInfo.ModelName = e.Response[(int)ResponseIndexR080.IpuModelName];
                                        deviceInfo.SerialNumber = e.Response[(int)ResponseIndexR080.IpuSerialNumber];
                                        deviceInfo.VersionInfo = e.Response[(int)ResponseIndexR080.IpuVersoinInfo]
                                            .Split(new char[] { '.' }).Select((x) => byte.Parse(x)).ToArray();
                                        // Hex pairs split on '-', so "00-1A-2B-3C-4D-5E" gives
                                        // {0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E}.
                                        deviceInfo.MacAddress = e.Response[(int)ResponseIndexR080.IpuMacAddress]
                                            .Split(new char[] { '-' }).Select((x) => byte.Parse(
                                                x, System.Globalization.NumberStyles.HexNumber)).ToArray();
                                        break;

                                    case "R001":
                                        deviceInfo.ParameterNames[0] = e.Response[(int)ResponseIndexR001.FileName1];
                                        deviceInfo.ParameterNames[1] = e.Response[(int)ResponseIndexR001.FileName2];
                                        deviceInfo.ParameterNames[2] = e.Response[(int)ResponseIndexR001.FileName3];
                                        deviceInfo.ParameterNames[3] = e.Response[(int)ResponseIndexR001.FileName4];
                                        deviceInfo.ParameterNames[4] = e.Response[(int)ResponseIndexR001.FileName5];
                                        deviceInfo.ParameterNames[5] = e.Response[(int)ResponseIndexR001.FileName6];
                                        break;
                                }
                                break;
                            case CommandState.Failed:
                                deviceInfo.IsValid = false;
                                break;
                        }
                    });
                    ipuCommands.AddCommand(command);
                }

                ipuCommands.ExecuteCommands();

                // If restoring the mode fails, the collected info is still returned.
                if (!ipuCommands.SetCommandMode(communication, previousCommandMode, out commandError))
                {
                    return deviceInfo;
                }
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns and
                // exceptions.
                communication.Close();

                // Takes whichever command call last set commandError.
                isIpuStateError = (commandError == CommandErrorInfo.StateError);
            }

            return deviceInfo;
        }

        public void SaveDeviceList(IEnumerable<IPAddress> deviceList, string filePath)
        {
            // The list is put on the registered Devices object before Save writes the file.
            devices.IpAddressList = deviceList.ToList();
            configFile.Save(filePath);
        }

        public IEnumerable<IPAddress> LoadDeviceList(string filePath)
        {
            // A missing file yields an empty list instead of an error.
            if (!File.Exists(filePath))
            {
                return new List<IPAddress>();
            }

            configFile.Load(filePath);

            return configFile.Refer<Devices>(ConfigKey).IpAddressList;
        }
    }
}
