using System.Collections.Generic;
using System.IO;
using SettingTool.Communications;

namespace SettingTool.Tests
{
    /// <summary>
    /// A link that hands out the given replies in turn (a string for a line, bytes for a read) and
    /// throws IOException, as a receive timeout does, once they run out.
    /// </summary>
    class FakeCommunication : ICommunication
    {
        private readonly Queue<object> replies;

        public FakeCommunication(params object[] replies)
        {
            this.replies = new Queue<object>(replies);
        }

        public List<string> SentLines { get; } = new List<string>();
        public List<byte[]> SentBytes { get; } = new List<byte[]>();
        public bool IsOpened { get; set; } = true;
        public string NewLine { get; set; }
        public int ReceiveTimeout { get; set; }
        public int SendTimeout { get; set; }

        public bool Open() => IsOpened = true;
        public void Close() => IsOpened = false;
        public string ReceiveLineString() => (string)Next();
        public void SendLineString(string stringData) => SentLines.Add(stringData);
        public void SendBytes(byte[] sendBuffer) => SentBytes.Add(sendBuffer);

        public int ReceiveBytes(byte[] receiveBuffer)
        {
            byte[] reply = (byte[])Next();
            reply.CopyTo(receiveBuffer, 0);
            return reply.Length;
        }

        private object Next()
        {
            if (replies.Count == 0)
            {
                throw new IOException();
            }
            return replies.Dequeue();
        }
    }
}
