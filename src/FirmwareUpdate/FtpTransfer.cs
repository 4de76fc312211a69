/*
 * Runs FTP requests against one server through FtpWebRequest. Each call builds its own request
 * from the base URI plus a path and the credentials given at construction, with KeepAlive off so
 * no connection is held between calls. Listing returns the server's text, and uploading sends a
 * whole local file in binary mode.
 */
using System;
using System.Net;
using System.IO;

namespace SettingTool.FirmwareUpdate
{
    public class FtpTransfer
    {
        private string baseUri;
        private FtpWebResponse ftpWebResponse;

        private readonly NetworkCredential networkCredential;

        public FtpTransfer(string baseUri, string username, string password)
        {
            this.baseUri = baseUri;
            networkCredential = new NetworkCredential(username, password);
        }

        public string RequestListDirectory(string directoryPath)
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(baseUri + directoryPath);
            ftpWebRequest.Credentials = networkCredential;
            ftpWebRequest.KeepAlive = false;
            ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;

            string receivedString = null;

            using (ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse())
            {
                // Only an OpeningData status yields text; any other successful status returns
                // null. Errors from GetResponse propagate as WebException.
                if (ftpWebResponse.StatusCode == FtpStatusCode.OpeningData)
                {
                    using (var streamReader = new StreamReader(ftpWebResponse.GetResponseStream()))
                    {
                        receivedString = streamReader.ReadToEnd();
                    }
                }
            }

            return receivedString;
        }

        public bool RequestUploadFile(string uploadFile, string targetPath)
        {
            if (!File.Exists(uploadFile))
            {
                // Checked before any network request is made.
                throw new ArgumentException();
            }

            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(baseUri + targetPath);
            ftpWebRequest.Credentials = networkCredential;
            ftpWebRequest.KeepAlive = false;
            ftpWebRequest.UseBinary = true;
            ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;

            try
            {
                using (FileStream fileStream = new FileStream(uploadFile, FileMode.Open, FileAccess.Read))
                {
                    // Reads the whole file into memory in one call, and ContentLength is set from
                    // the count actually read.
                    byte[] buffer = new byte[fileStream.Length];
                    int bufferLength = fileStream.Read(buffer, 0, buffer.Length);

                    ftpWebRequest.ContentLength = bufferLength;

                    using (Stream requestStream = ftpWebRequest.GetRequestStream())
                    {
                        requestStream.Write(buffer, 0, bufferLength);
                    }
                }

                using (ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse())
                {
                    if (ftpWebResponse.StatusCode == FtpStatusCode.OpeningData)
                    {
                        using (var streamReader = new StreamReader(ftpWebResponse.GetResponseStream()))
                        {
                            // The server's reply body is read and discarded.
                            string receivedString = streamReader.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException)
            {
                // Server and transfer errors give false; file I/O errors are not caught here and
                // propagate.
                return false;
            }

            return true;
        }

        public bool RequestDownLoadFile()
        {
            return false;
        }

        public bool RequestDeleteFile()
        {
            return false;
        }

        public bool RequestGetFileSize()
        {
            return false;
        }

        public bool RequestPrintWorkingDirectory()
        {
            return false;
        }

        public bool RequestRename()
        {
            return false;
        }
    }
}
