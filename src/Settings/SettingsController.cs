/*
 * Copies a device's parameter settings between the device and a settings file over a TCP command
 * connection. Download reads every normal parameter set and the system settings into ipuSettings,
 * which the constructor registered with configFile, and saves the file only if every step
 * succeeded. Upload loads that file and writes its values back, and writes the system settings
 * only when asked. Both remember the current command mode, switch to Normal and handle parameter
 * sets 1 to MaxParameterNumber in order. They then load set 1 again and restore the mode, stopping
 * at the first failure. The command list depends on the firmware version in versionInfo.
 */
using Valnemex.Platform.Backup;
using System;
using System.Net;
using System.IO;
using SettingTool.Communications;
using SettingTool.Communications.IPU;
using SettingTool.Communications.IPU.Commands;
using SettingTool.Options;
using System.Linq;
using System.Collections.Generic;

namespace SettingTool.Settings
{
    public class SettingsController
    {
        private static readonly string ConfigKey = "SettingTool.Settings.IpuSettings.ipuSettings";

        private IpuSettings ipuSettings;
        private ConfigFile configFile;

        public SettingsController()
        {
            ipuSettings = new IpuSettings();
            configFile = new ConfigFile();
            // Download saves and Upload refers back through this same ConfigKey registration, so
            // Save, Load and Refer all use one key.
            configFile.Register<IpuSettings>(ConfigKey, ipuSettings);
        }

        /// <summary>
        /// Returns false when the connection cannot be opened or any step fails; isIpuStateError
        /// reports whether the last command-mode call ended in a state error.
        /// </summary>
        public bool Download(IPAddress ipAddress, string filePath, byte[] versionInfo, out bool isIpuStateError)
        {
            isIpuStateError = false;

            TcpCommunication communication = new TcpCommunication(ipAddress, GeneralOptions.CommandPortDefault);
            if (!communication.Open())
            {
                return false;
            }

            // If ExecuteGetCommands throws, result is never used because the method leaves through
            // the exception.
            bool result;
            try
            {
                result = ExecuteGetCommands(communication, versionInfo, out isIpuStateError);
            }
            finally
            {
                // The connection is closed before the file is written. It is also closed when a
                // command throws, and then nothing is saved.
                communication.Close();
            }

            if (result)
            {
                SaveSettingsFile(filePath);
            }

            return result;
        }

        public bool Upload(IPAddress ipAddress, string filePath, bool overwriteSystem, byte[] versionInfo, out bool isIpuStateError)
        {
            isIpuStateError = false;

            TcpCommunication communication = new TcpCommunication(ipAddress, GeneralOptions.CommandPortDefault);
            if (!communication.Open())
            {
                return false;
            }

            bool result;
            try
            {
                // The file is loaded inside the try, after the connection is open, so a missing
                // file still closes the connection before the ArgumentException reaches the
                // caller.
                IpuSettings settings = LoadSettingsFile(filePath);
                result = ExecuteSetCommands(communication, settings, overwriteSystem, versionInfo, out isIpuStateError);
            }
            finally
            {
                communication.Close();
            }

            return result;
        }

        private bool ExecuteGetCommands(ICommunication communication, byte[] versionInfo, out bool isIpuStateError)
        {
            IpuCommands commands = new IpuCommands();
            isIpuStateError = false;
            CommandErrorInfo info = CommandErrorInfo.Unknown;

            // The try/finally sets isIpuStateError from info on every return, including the early
            // false returns.
            try
            {
                // コマンドモードを取得
                IpuCommands.CommandMode mode = commands.GetCommandMode(communication, out info);
                // Unknown means the current mode could not be read, so there is no mode to restore
                // later, and the method returns before changing anything.
                if (mode == IpuCommands.CommandMode.Unknown)
                {
                    return false;
                }

                // コマンドモードをNormalに変更
                if (!commands.SetCommandMode(communication, IpuCommands.CommandMode.Normal, out info))
                {
                    return false;
                }

                // Sets are numbered from 1 on the device but indexed from 0 in ipuSettings, so
                // index 0 loads set 1.
                for (int parameterIndex = 0; parameterIndex < IpuSettings.MaxParameterNumber; ++parameterIndex)
                {
                    // パラメータファイルを読み込む
                    if (!ExecuteLoadCommand(communication, parameterIndex + 1))
                    {
                        return false;
                    }

                    // ノーマルモードのパラメータ設定を取得
                    if (!commands.SetCommandMode(communication, IpuCommands.CommandMode.Normal, out info))
                    {
                        return false;
                    }

                    // GenerateNormalGet builds new command objects on each pass, so handlers from
                    // earlier sets are not attached to them; ClearCommands empties the queue
                    // before they are added.
                    commands.ClearCommands();
                    foreach (ICommand command in GenerateNormalGet(communication, versionInfo))
                    {
                        // The lambda captures the for loop's single parameterIndex variable, so it
                        // stores under whatever index the loop holds when the handler fires. A
                        // failed command yields a null key and stores nothing.
                        command.ExecutedEventHandler += (sender, e) =>
                        {
                            string key;
                            string[] values = ParseEventArgs(e, out key);
                            if (key != null)
                            {
                                ipuSettings.Normal[parameterIndex, key] = values;
                            }
                        };
                        commands.AddCommand(command);
                    }
                    // Commands run in the order GenerateNormalGet lists them, and ExistsError
                    // below is checked once for the whole queue.
                    commands.ExecuteCommands();

                    // Any error in this set stops the whole download: earlier sets stay in
                    // ipuSettings, but no file is saved.
                    if (commands.ExistsError())
                    {
                        return false;
                    }
                }

                // システムパラメータの設定を取得
                commands.ClearCommands();
                // System settings are read once, after all sets, into the single
                // ipuSettings.System table, which is keyed without a set index.
                foreach (ICommand command in GenerateSystemGet(communication))
                {
                    command.ExecutedEventHandler += (sender, e) =>
                    {
                        string key;
                        string[] values = ParseEventArgs(e, out key);
                        if (key != null)
                        {
                            ipuSettings.System[key] = values;
                        }
                    };
                    commands.AddCommand(command);
                }
                commands.ExecuteCommands();

                if (commands.ExistsError())
                {
                    return false;
                }

                // JPE046920 ノーマルモード0のロード忘れ対応
                if (!ExecuteLoadCommand(communication, 1))
                {
                    return false;
                }

                // コマンドモードを元に戻す
                if (!commands.SetCommandMode(communication, mode, out info))
                {
                    return false;
                }
            }
            finally
            {
                // info is updated only by GetCommandMode and SetCommandMode, so a state error is
                // reported only from those calls, not from the load or per-set commands.
                isIpuStateError = (info == CommandErrorInfo.StateError);
            }

            return true;
        }

        /// <summary>
        /// The ipuSettings parameter hides the field, so the values written come from the object
        /// read out of the file, not from an earlier Download.
        /// </summary>
        private bool ExecuteSetCommands(ICommunication communication, IpuSettings ipuSettings, bool overwriteSystem, byte[] versionInfo, out bool isIpuStateError)
        {
            IpuCommands commands = new IpuCommands();
            isIpuStateError = false;
            CommandErrorInfo info = CommandErrorInfo.Unknown;

            try
            {
                // コマンドモードを取得
                IpuCommands.CommandMode mode = commands.GetCommandMode(communication, out info);
                if (mode == IpuCommands.CommandMode.Unknown)
                {
                    return false;
                }

                // コマンドモードをNormalに変更
                if (!commands.SetCommandMode(communication, IpuCommands.CommandMode.Normal, out info))
                {
                    return false;
                }

                for (int parameterIndex = 0; parameterIndex < IpuSettings.MaxParameterNumber; ++parameterIndex)
                {
                    // パラメータファイルを読み込む
                    if (!ExecuteLoadCommand(communication, parameterIndex + 1))
                    {
                        return false;
                    }

                    // ノーマルモードのパラメータ設定をセットする
                    if (!commands.SetCommandMode(communication, IpuCommands.CommandMode.Normal, out info))
                    {
                        return false;
                    }

                    commands.ClearCommands();
                    // parameterIndex selects which stored set's values are written; the device
                    // receives them into set parameterIndex + 1, which was loaded just above.
                    foreach (ICommand command in GenerateNormalSet(communication, ipuSettings, versionInfo, parameterIndex))
                    {
                        commands.AddCommand(command);
                    }
                    commands.ExecuteCommands();

                    // A failed set returns before the save below, and later sets are not
                    // attempted.
                    if (commands.ExistsError())
                    {
                        return false;
                    }

                    // パラメータを保存する
                    if (!ExecuteSaveCommand(communication, 0))
                    {
                        return false;
                    }
                }

                // システムパラメータの設定をセットする
                if (overwriteSystem)
                {
                    // Runs only when overwriteSystem is true, followed by its own save.
                    commands.ClearCommands();
                    foreach (ICommand command in GenerateSystemSet(communication, ipuSettings))
                    {
                        commands.AddCommand(command);
                    }
                    commands.ExecuteCommands();

                    if (commands.ExistsError())
                    {
                        return false;
                    }

                    // パラメータを保存する
                    if (!ExecuteSaveCommand(communication, 0))
                    {
                        return false;
                    }
                }

                // JPE046920 ノーマルモード0のセットアップ
                if (!ExecuteLoadCommand(communication, 1))
                {
                    return false;
                }

                // コマンドモードを元に戻す
                if (!commands.SetCommandMode(communication, mode, out info))
                {
                    return false;
                }
            }
            finally
            {
                isIpuStateError = (info == CommandErrorInfo.StateError);
            }

            return true;
        }

        /// <summary>
        /// Uses its own IpuCommands, so the caller's queued commands are untouched, and judges
        /// success from this command's own state rather than from ExistsError. Set numbers are sent
        /// as decimal strings, so 3 becomes "3".
        /// </summary>
        private bool ExecuteLoadCommand(ICommunication communication, int parameterNumber)
        {
            IpuCommands commands = new IpuCommands();
            ICommand command = new R000_LoadFile(communication, parameterNumber.ToString());
            commands.AddCommand(command);
            commands.ExecuteCommands();
            return (command.CommandState == CommandState.Succeeded);
        }

        /// <summary>
        /// Same pattern as ExecuteLoadCommand but with the save command; both callers pass 0.
        /// </summary>
        private bool ExecuteSaveCommand(ICommunication communication, int parameterNumber)
        {
            IpuCommands commands = new IpuCommands();
            ICommand command = new W000_SaveFile(communication, parameterNumber.ToString());
            commands.AddCommand(command);
            commands.ExecuteCommands();
            return (command.CommandState == CommandState.Succeeded);
        }

        /// <summary>
        /// For example, a successful response {"xx120", "1", "2"} gives key "120" and values {"1",
        /// "2"}, and a one-element response gives an empty array. GenerateNormalSet and
        /// GenerateSystemSet look values up by keys such as "120" and "083", so the parsed keys
        /// must match those strings.
        /// </summary>
        private string[] ParseEventArgs(ExecutedEventArgs eventArgs, out string settingKey)
        {
            if (eventArgs.CommandState == CommandState.Succeeded)
            {
                // 応答データの末尾3文字はいずれかのパラメータ値の一部であるため、設定値として使用する。
                settingKey = eventArgs.Response[0].Substring(eventArgs.Response[0].Length - 3, 3);

                // 応答データの先頭要素には0番以外の設定値が含まれており、設定値としては不正であるため、
                // この要素を削除した配列を設定値として使用する。
                string[] settingValues = new string[eventArgs.Response.Length - 1];
                Array.Copy(eventArgs.Response, 1, settingValues, 0, settingValues.Length);
                return settingValues;
            }
            else
            {
                // A null key tells the handlers to store nothing for a failed command.
                settingKey = null;
                return null;
            }
        }

        private void SaveSettingsFile(string filePath)
        {
            configFile.Save(filePath);
        }

        private IpuSettings LoadSettingsFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new ArgumentException();
            }

            configFile.Load(filePath);
            // The settings returned are whatever configFile holds under ConfigKey after Load, the
            // same key the constructor registered.
            return configFile.Refer<IpuSettings>(ConfigKey);
        }


        private ICommand[] GenerateNormalGet(ICommunication communication, byte[] versionInfo)
        {
            // R103 is requested with "0", the same first argument that GenerateNormalSet passes to
            // W103.
            ICommand[] commands = new ICommand[]
            {
                new R103_GetAllSettings(communication, "0"),
                new R111_GetLdPower(communication),
                new R112_GetLdMode(communication),
                new R113_GetLdExternal(communication),
                new R114_GetTriggerMode(communication),
                new R115_GetTriggerInterval(communication),
                new R116_GetExposureTime(communication),
                new R120_GetDisplay(communication),
                new R121_GetZoom(communication)
            };

            // Only bytes 1 to 3 form the number and byte 0 is ignored. {x, 8, 0, 0} gives 0x080000
            // and gets the four extra commands, while {x, 7, 255, 255} gives 0x07FFFF and does
            // not.
            int versionNumber = (versionInfo[1] << 16) + (versionInfo[2] << 8) + versionInfo[3];

            if (versionNumber >= 0x08_00_00)
            {
                var commandList = commands.ToList();
                commandList.AddRange(new ICommand[]
                {
                    new R131_GetLDAutoLogicType(communication),
                    new R132_GetLDAutoRefrectRate(communication),
                    new R133_GetLDAutoLDPowerLimit(communication),
                    new R134_GetLDAutoTargetBright(communication)
                });

                commands = commandList.ToArray();
            }

            return commands;
        }

        private ICommand[] GenerateSystemGet(ICommunication communication)
        {
            ICommand[] commands = new ICommand[]
            {
                new R122_GetOutput(communication),
                new R123_GetStrobe(communication),
                new R124_GetThreshold(communication),
                new R125_GetCalibrationMode(communication),
                new R126_GetCalibrationValue(communication),
                new R127_GetZeroMode(communication),
                new R128_GetZeroValue(communication),
                new R129_GetRawMode(communication),
                new R081_GetRs232c(communication),
                new R083_GetFtpServer(communication)
            };

            return commands;
        }

        private ICommand[] GenerateNormalSet(ICommunication communication, IpuSettings settings, byte[] versionInfo, int parameterIndex)
        {
            // Uses the same version rule as GenerateNormalGet, so a set writes the same group of
            // values that a download reads.
            int versionNumber = (versionInfo[1] << 16) + (versionInfo[2] << 8) + versionInfo[3];
            // W111 and W116 are built only when the stored "112" value is "0"; otherwise their
            // slots are null, and ExecuteSetCommands still hands them to AddCommand. The stored
            // values must have enough entries, at least 23 for "103", 5 for "120" and 3 for "121",
            // or indexing throws IndexOutOfRangeException.
            ICommand[] commands = new ICommand[]
            {
                new W120_SetDisplay(communication, settings.Normal[parameterIndex, "120"][0], settings.Normal[parameterIndex, "120"][1], settings.Normal[parameterIndex, "120"][2], settings.Normal[parameterIndex, "120"][3], settings.Normal[parameterIndex, "120"][4]),
                new W113_SetLdExternal(communication, settings.Normal[parameterIndex, "113"][0]),
                new W103_SetAllSettings(communication, "0", settings.Normal[parameterIndex, "103"][0], settings.Normal[parameterIndex, "103"][1], settings.Normal[parameterIndex, "103"][2], settings.Normal[parameterIndex, "103"][3], settings.Normal[parameterIndex, "103"][4], settings.Normal[parameterIndex, "103"][5], settings.Normal[parameterIndex, "103"][6], settings.Normal[parameterIndex, "103"][7], settings.Normal[parameterIndex, "103"][8], settings.Normal[parameterIndex, "103"][9], settings.Normal[parameterIndex, "103"][10], settings.Normal[parameterIndex, "103"][11], settings.Normal[parameterIndex, "103"][12], settings.Normal[parameterIndex, "103"][13], settings.Normal[parameterIndex, "103"][14], settings.Normal[parameterIndex, "103"][15], settings.Normal[parameterIndex, "103"][16], settings.Normal[parameterIndex, "103"][17], settings.Normal[parameterIndex, "103"][18], settings.Normal[parameterIndex, "103"][19], settings.Normal[parameterIndex, "103"][20], settings.Normal[parameterIndex, "103"][21], settings.Normal[parameterIndex, "103"][22]),
                new W112_SetLdMode(communication, settings.Normal[parameterIndex, "112"][0]),
                (settings.Normal[parameterIndex, "112"][0] == "0") ? new W111_SetLdPower(communication, settings.Normal[parameterIndex, "111"][0]) : null,
                (settings.Normal[parameterIndex, "112"][0] == "0") ? new W116_SetExposureTime(communication, settings.Normal[parameterIndex, "116"][0]) : null,
                new W114_SetTriggerMode(communication, settings.Normal[parameterIndex, "114"][0]),
                new W115_SetTriggerInterval(communication, settings.Normal[parameterIndex, "115"][0]),
                new W121_SetZoom(communication, settings.Normal[parameterIndex, "121"][0], settings.Normal[parameterIndex, "121"][1], settings.Normal[parameterIndex, "121"][2])
            };

            // Newer firmware also needs keys "131" to "134" in the file, with "133" holding two
            // values.
            if (versionNumber >= 0x08_00_00)
            {
                var commandList = commands.ToList();
                commandList.AddRange(new ICommand[]
                {
                    new W131_SetLDAutoLogicType(communication, settings.Normal[parameterIndex, "131"][0]),
                    new W132_SetLDAutoRefrectRate(communication, settings.Normal[parameterIndex, "132"][0]),
                    new W133_SetLDAutoLDPowerLimit(communication, settings.Normal[parameterIndex, "133"][0], settings.Normal[parameterIndex, "133"][1]),
                    new W134_SetLDAutoTargetBright(communication, settings.Normal[parameterIndex, "134"][0])
                });

                commands = commandList.ToArray();
            }

            return commands;
        }

        private ICommand[] GenerateSystemSet(ICommunication communication, IpuSettings settings)
        {
            // Only "122" accepts a short array, and with two values its third argument is the
            // empty string. "083" needs four values, and "123" and "128" need two each.
            ICommand[] commands = new ICommand[]
            {
                new W122_SetOutput(communication, settings.System["122"][0], settings.System["122"][1],   settings.System["122"].Length >= 3 ? settings.System["122"][2] : ""),
                new W123_SetStrobe(communication, settings.System["123"][0], settings.System["123"][1]),
                new W124_SetThreshold(communication, settings.System["124"][0]),
                new W125_SetCalibrationMode(communication, settings.System["125"][0]),
                new W126_SetCalibrationValue(communication, settings.System["126"][0]),
                new W127_SetZeroMode(communication, settings.System["127"][0]),
                new W128_SetZeroValue(communication, settings.System["128"][0], settings.System["128"][1]),
                new W129_SetRawMode(communication, settings.System["129"][0]),
                new W081_SetRs232c(communication, settings.System["081"][0]),
                new W083_SetFtpServer(communication, settings.System["083"][0], settings.System["083"][1], settings.System["083"][2], settings.System["083"][3])
            };

            return commands;
        }
    }
}
