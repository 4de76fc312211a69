/*
 * Wraps a SerialPort behind ICommunication so callers can exchange lines or raw bytes over a COM
 * port. The constructor only records the port name and baud rate. Open copies them onto the port,
 * so Open has to run before any send or receive. The timeout and NewLine accessors fall back to
 * neutral defaults when there is no port object.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace SettingTool.Communications
{
    public class SerialCommunication : ICommunication
    {
        private SerialPort serialPort;

        /// <summary>
        /// Read only by Open, so a new value takes effect on the next Open and not on a port that
        /// is already open.
        /// </summary>
        public string portName;
        public int baudRate;
        private bool disposedValue;

        public SerialCommunication(string portName, int baudRate)
        {
            this.portName = portName;
            this.baudRate = baudRate;

            serialPort = new SerialPort();
            // ReadLine and WriteLine use this terminator, so ReceiveLineString returns text
            // without it.
            serialPort.NewLine = "\r\n";
        }

        public bool IsOpened => (serialPort == null) ? false : serialPort.IsOpen;

        public string NewLine
        {
            get => (serialPort == null) ? string.Empty : serialPort.NewLine;
            set { if (serialPort != null) serialPort.NewLine = value; }
        }

        public int ReceiveTimeout
        {
            get => (serialPort == null) ? 0 : serialPort.ReadTimeout;
            set { if (serialPort != null) serialPort.ReadTimeout = value; }
        }

        public int SendTimeout
        {
            get => (serialPort == null) ? 0 : serialPort.WriteTimeout;
            set { if (serialPort != null) serialPort.WriteTimeout = value; }
        }

        public bool Open()
        {
            try
            {
                serialPort.PortName = portName;
                serialPort.BaudRate = baudRate;

                serialPort.Open();
            }
            catch (Exception ex)
            {
                // IOException (port missing or busy) and UnauthorizedAccessException (port held by
                // another process) become false. Anything else propagates, such as
                // InvalidOperationException when the port is already open.
                if ((ex is IOException) || (ex is UnauthorizedAccessException))
                {
                    return false;
                }

                throw;
            }

            return true;
        }

        public void Close()
        {
            serialPort.Close();
        }

        public string ReceiveLineString()
        {
            return serialPort.ReadLine();
        }

        public void SendLineString(string stringData)
        {
            serialPort.WriteLine(stringData);
        }

        public int ReceiveBytes(byte[] receiveBuffer)
        {
            if (serialPort == null)
            {
                throw new InvalidOperationException();
            }

            // Returns however many bytes were available, which can be fewer than the buffer
            // length.
            return serialPort.Read(receiveBuffer, 0, receiveBuffer.Length);
        }

        public void SendBytes(byte[] bytesData)
        {
            serialPort.Write(bytesData, 0, bytesData.Length);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    serialPort.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
