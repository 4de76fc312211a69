/*
 * Line- and byte-based transport with timeouts. The commands need IsOpened to be true, then send
 * one request line and read one reply line per call.
 */
namespace SettingTool.Communications
{
    public interface ICommunication
    {
        bool IsOpened { get; }

        string NewLine { get; set; }

        int ReceiveTimeout { get; set; }

        int SendTimeout { get; set; }

        bool Open();

        void Close();

        string ReceiveLineString();

        void SendLineString(string stringData);

        int ReceiveBytes(byte[] receiveBuffer);

        void SendBytes(byte[] sendBuffer);
    }
}
