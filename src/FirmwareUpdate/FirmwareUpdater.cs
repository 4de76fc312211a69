/*
 * Checks a firmware image file's header and installs the image on a device over Telnet and FTP.
 * GetImageFileVersion reads an eight-byte header, a four-byte marker and then four version bytes,
 * and returns the version only when the marker matches. ExecuteFirmwareUpdate opens a Telnet
 * session on port 23, logs in and runs preparation commands on the device. It then uploads the
 * file by FTP with the same credentials and runs the device's updater on it. Each step must
 * succeed before the next starts, the first failure returns false, and the connection is closed on
 * every path.
 */
using System;
using System.Net;
using System.Linq;
using System.IO;
using SettingTool.Communications;

namespace SettingTool.FirmwareUpdate
{
    class FirmwareUpdater
    {
        /// <summary>
        /// The header is the marker followed by the version, so this equals ImageFileMarkSize plus
        /// ImageFileVersionSize.
        /// </summary>
        private static readonly int ImageFileHeaderSize = 8;
        private static readonly int ImageFileMarkSize = 4;
        private static readonly int ImageFileVersionSize = 4;
        private static readonly byte[] LacFileMark = new byte[] { 0x4C, 0x41, 0x43, 0x54 };
        private static readonly string Username = "root";
        private static readonly string Password = Properties.Settings.Default.DevicePassword;
        private static readonly int TelnetPort = 23;

        public FirmwareUpdater()
        {
        }

        public byte[] GetImageFileVersion(string filePath)
        {
            byte[] imageFileMark = new byte[ImageFileMarkSize];
            byte[] imageFileVersion = new byte[ImageFileVersionSize];

            using (BinaryReader reader = new BinaryReader(File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                // A file shorter than the header throws, whereas a file with a wrong marker only
                // returns null.
                if (reader.BaseStream.Length < ImageFileHeaderSize)
                {
                    throw new ArgumentException();
                }

                if (reader.Read(imageFileMark, 0, ImageFileMarkSize) < ImageFileMarkSize)
                {
                    return null;
                }

                if (!imageFileMark.SequenceEqual(LacFileMark))
                {
                    return null;
                }

                if (reader.Read(imageFileVersion, 0, ImageFileVersionSize) < ImageFileVersionSize)
                {
                    return null;
                }
            }

            // The version bytes are stored in reverse order, so file bytes 04 03 02 01 come back
            // as 01 02 03 04.
            Array.Reverse(imageFileVersion);

            return imageFileVersion;
        }


        public bool ExecuteFirmwareUpdate(IPAddress ipAddress, string filePath)
        {
            TcpCommunication communication = new TcpCommunication(ipAddress, TelnetPort);
            if (!communication.Open())
            {
                return false;
            }

            // ファームバージョンの確認に時間がかかる場合があるので、タイムアウトを延ばす
            communication.ReceiveTimeout = 10 * 1000;

            try
            {
                TelnetCommands commands = new TelnetCommands(communication);

                if (!commands.Login(Username, Password))
                {
                    return false;
                }

                // Each command counts as done when the "~#" prompt appears. The FTP server is
                // started with "&" so the shell returns its prompt at once and the upload below
                // has a server to reach.
                if (!commands.ExecuteShellCommand("./rm_for_update.sh", "~#"))
                {
                    return false;
                }

                if (!commands.ExecuteShellCommand("vsftpd &", "~#"))
                {
                    return false;
                }

                FtpTransfer ftpTransfer = new FtpTransfer(string.Format("ftp://{0}", ipAddress.ToString()), Username, Password);
                // The file is uploaded as /<name> and passed to the updater as
                // /opt/ftproot/<name>, so both must use the same file name. It is escaped for the
                // URI, so that a '#' or '%' in it reaches the device as it is.
                if (!ftpTransfer.RequestUploadFile(filePath, "/" + Uri.EscapeDataString(Path.GetFileName(filePath))))
                {
                    return false;
                }

                // ターゲットの書き換え時間が長いので、受信タイムアウトを伸ばす
                communication.ReceiveTimeout = 60000;

                // Single-quoted, so the shell takes the name as one word; a quote in it becomes '\''.
                if (!commands.ExecuteShellCommand("./ipu_updateFirm /opt/ftproot/'" + Path.GetFileName(filePath).Replace("'", "'\\''") + "'", "~#"))
                {
                    return false;
                }
            }
            finally
            {
                // This runs on success, on failure and when a command throws, so the session ends
                // with this call.
                communication.Close();
            }

            return true;
        }
    }
}
