/*
 * Implements ICommunication over a TCP connection that uses ASCII text. Open connects with a
 * bounded wait, then wraps the one network stream in a line reader, a line writer, a binary reader
 * and a binary writer, which the send and receive methods share. Those methods throw
 * InvalidOperationException unless the client is connected. NewLine lives on the line writer, so
 * it only reads or changes anything after a successful Open.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SettingTool.Communications
{
    public class TcpCommunication : ICommunication
    {
        /// <summary>
        /// Values are in milliseconds. The connect value bounds the wait in Open, and the other two
        /// are the initial socket read and write timeouts.
        /// </summary>
        private static int ConnectTimeoutDefault = 300;
        private static int ReceiveTimeoutDefault = 300;
        private static int SendTimeoutDefault = 300;

        private TcpClient tcpClient;
        private StreamReader streamReader;
        private StreamWriter streamWriter;
        private BinaryReader binaryReader;
        private BinaryWriter binaryWriter;
        private IPAddress IPAddress;
        private int PortNumber;
        private bool disposedValue;

        public TcpCommunication(IPAddress ipAddress, int portNumber)
        {
            IPAddress = ipAddress;
            PortNumber = portNumber;

            tcpClient = new TcpClient();
            tcpClient.ReceiveTimeout = ReceiveTimeoutDefault;
            tcpClient.SendTimeout = SendTimeoutDefault;
        }

        public bool IsOpened => (tcpClient == null) ? false : tcpClient.Connected;

        public string NewLine
        {
            // Before Open there is no writer, so the getter returns an empty string and the setter
            // does nothing; a terminator set at that point is lost.
            get => (streamWriter == null) ? string.Empty : streamWriter.NewLine;
            set { if (streamWriter != null) streamWriter.NewLine = value; }
        }

        public int ReceiveTimeout
        {
            // Applies to socket reads; when a read times out, the network stream raises
            // IOException.
            get => (tcpClient == null) ? 0 : tcpClient.ReceiveTimeout;
            set { if (tcpClient != null) tcpClient.ReceiveTimeout = value; }
        }

        public int SendTimeout
        {
            get => (tcpClient == null) ? 0 : tcpClient.SendTimeout;
            set { if (tcpClient != null) tcpClient.SendTimeout = value; }
        }

        public bool Open()
        {
            // A second Open on a connected client returns true without building new readers and
            // writers.
            if ((tcpClient != null) && (tcpClient.Connected))
            {
                return true;
            }

            try
            {
                // Wait returns false when 300 ms pass without a connection, and Open then reports
                // false.
                if (!tcpClient.ConnectAsync(IPAddress, PortNumber).Wait(ConnectTimeoutDefault))
                {
                    return false;
                }

                streamReader = new StreamReader(tcpClient.GetStream(), Encoding.ASCII);
                streamWriter = new StreamWriter(tcpClient.GetStream(), Encoding.ASCII);
                binaryReader = new BinaryReader(tcpClient.GetStream(), Encoding.ASCII);
                binaryWriter = new BinaryWriter(tcpClient.GetStream(), Encoding.ASCII);
                // Each WriteLine goes out at once. The binary writer has no such setting, so
                // SendBytes flushes it itself.
                streamWriter.AutoFlush = true;
            }
            catch (AggregateException ex)
            {
                // Wait wraps connect failures in AggregateException, and the first inner exception
                // decides the outcome. A SocketException (refused, unreachable) gives false; any
                // other type rethrows the AggregateException.
                foreach (var inner in ex.InnerExceptions)
                {
                    if (inner is SocketException)
                    {
                        return false;
                    }

                    throw;
                }
            }
            catch (SocketException)
            {
                return false;
            }

            return true;
        }

        public void Close()
        {
            streamReader.Close();
            streamWriter.Close();
            binaryReader.Close();
            binaryWriter.Close();
            tcpClient.Close();
        }

        public string ReceiveLineString()
        {
            if ((tcpClient == null) || !tcpClient.Connected)
            {
                throw new InvalidOperationException();
            }

            // Blocks until a line ending arrives, and returns null when the stream has ended.
            return streamReader.ReadLine();
        }

        public void SendLineString(string stringData)
        {
            if ((tcpClient == null) || !(tcpClient.Connected))
            {
                throw new InvalidOperationException();
            }

            streamWriter.WriteLine(stringData);
        }

        public int ReceiveBytes(byte[] receiveBuffer)
        {
            if ((tcpClient == null) || !tcpClient.Connected)
            {
                throw new InvalidOperationException();
            }

            // Returns the count read, which is at most the buffer length, and 0 once the remote
            // side has closed.
            return binaryReader.Read(receiveBuffer, 0, receiveBuffer.Length);
        }

        public void SendBytes(byte[] bytesData)
        {
            if ((tcpClient == null) || !tcpClient.Connected)
            {
                throw new InvalidOperationException();
            }

            binaryWriter.Write(bytesData, 0, bytesData.Length);
            binaryWriter.Flush();
        }

        /// <summary>
        /// Unlike Close, this may also follow a failed Open, or none.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Null-conditional because the readers and writers exist only after a
                    // successful Open.
                    streamReader?.Dispose();
                    streamWriter?.Dispose();
                    binaryReader?.Dispose();
                    binaryWriter?.Dispose();
                    tcpClient.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(true);
        }
    }
}
