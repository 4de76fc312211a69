/*
 * Drives a telnet login and shell commands over an ICommunication. Each wait reads raw bytes,
 * strips the telnet commands out of them, answers option negotiation at once, and collects the
 * rest as text. It stops when that text, trimmed at its end, ends with an expected marker. Login
 * has to succeed first, because it sets the flag that ExecuteShellCommand checks, and its final
 * prompt is also the default marker for commands.
 */
using SettingTool.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SettingTool.Communications
{
    public class TelnetCommands
    {
        // Code sourced from
        //    https://tools.ietf.org/html/rfc854
        //    https://tools.ietf.org/html/rfc855
        private enum Commands
        {
            SE = 240, // End of subnegotiation parameters
            NOP = 241, // No operation
            DM = 242, // Data Mark
            BRK = 243, // Break
            IP = 244, // Interrupt Process
            AO = 245, // Abort output
            AYT = 246, // Are you there?
            EC = 247, // Erase character
            EL = 248, // Erase Line
            GA = 249, // Go ahead
            SB = 250, // Start of subnegotiation parameters
            WILL = 251, // Opponent WILL support command
            WONT = 252, // Opponent WONT support command
            DO = 253, // Request to opponent to use command
            DONT = 254, // Request to opponent to disable command
            IAC = 255,

        }
        private enum Options
        {
            BinaryTransmission = 0,
            Echo = 1,
            SuppressGoAhead = 3,
            Status = 5,
            TimingMark = 6,
            TerminalType = 24,
            EndOfRecord = 25,
            WindowSize = 31,
            TerminalSpeed = 32,
            RemoteFlowControl = 33,
            LineMode = 34,
            XDisplayLocation = 35,
            EnvironmentValiables = 36,
            ExtendedOptionList = 255,
        }

        /// <summary>
        /// Only the end of the received text is compared with this marker.
        /// </summary>
        private const string ShellPrompt = "~#";

        private ICommunication communication;
        private bool isLoginSuccessfull;

        public TelnetCommands(ICommunication communication)
        {
            this.communication = communication;
            isLoginSuccessfull = false;
        }

        private static readonly int MaxReceiveBytes = 1024;

        public bool ExecuteShellCommand(string command, string endData = ShellPrompt)
        {
            if (!isLoginSuccessfull)
            {
                throw new InvalidOperationException();
            }

            communication.SendLineString(command);

            // Returns true only when endData shows up; the output received before it is not handed
            // back.
            return ReceiveUntilWaitingForInput(endData);
        }

        public bool Login(string username, string password)
        {
            if (!communication.IsOpened)
            {
                throw new InvalidOperationException();
            }

            // The steps must run in this order: wait for "login:", send the name, wait for
            // "Password:", send the password, then wait for the shell prompt. Any missed marker
            // returns false and leaves the flag unset.
            if (ReceiveUntilWaitingForInput("login:"))
            {
                communication.SendLineString(username);
            }
            else
            {
                return false;
            }

            if (ReceiveUntilWaitingForInput("Password:"))
            {
                communication.SendLineString(password);
            }
            else
            {
                return false;
            }

            if (!ReceiveUntilWaitingForInput(ShellPrompt))
            {
                return false;
            }

            isLoginSuccessfull = true;

            return true;
        }

        private bool ReceiveUntilWaitingForInput(string endData)
        {
            // The loop runs 301 times (0 through 300 inclusive), and a read that returns zero
            // bytes still uses up one attempt.
            const int sendRetryCount = 300;
            byte[] receivedBuffer = new byte[MaxReceiveBytes];
            // Built fresh on each call, so text from an earlier wait never matches the current
            // marker.
            StringBuilder telnetString = new StringBuilder();

            for (int i = 0; i <= sendRetryCount; ++i)
            {
                int receivedLength = 0;

                try
                {
                    receivedLength = communication.ReceiveBytes(receivedBuffer);
                }
                catch (IOException)
                {
                    // Timeout, it means no more data to receive.
                    return false;
                }

                if (receivedLength > 0)
                {
                    // Negotiation replies go out in the order the requests arrived, before the
                    // marker is checked.
                    foreach (var sendBuffer in ParseTelnet(receivedBuffer, receivedLength, telnetString))
                    {
                        communication.SendBytes(sendBuffer);
                    }
                }

                // TrimEnd drops trailing whitespace, so received "login: " matches the marker
                // "login:".
                if (telnetString.ToString().TrimEnd().EndsWith(endData))
                {
                    return true;
                }
            }

            return false;
        }

        private IEnumerable<byte[]> ParseTelnet(byte[] receivedBuffer, int receivedLength, StringBuilder telnetString)
        {
            List<byte[]> buffers = new List<byte[]>();
            int offset = 0;
            byte receivedData = 0;

            while (offset < receivedLength)
            {
                receivedData = receivedBuffer[offset++];

                if (receivedData == (byte)Commands.IAC)
                {
                    if (offset >= receivedLength)
                    {
                        // There is no more data, it means sent data is only IAC command.
                        break;
                    }

                    receivedData = receivedBuffer[offset++];

                    // WILL, WONT, DO and DONT are 251 through 254, so one range test covers all
                    // four; each of them carries one option byte.
                    if (((byte)Commands.WILL <= receivedData) && (receivedData <= (byte)Commands.DONT))
                    {
                        // When the option byte did not arrive in this same read, no reply is
                        // built.
                        if (offset < receivedLength)
                        {
                            byte[] sendWilldontdoDatas = new byte[]
                            {
                                    (byte)Commands.IAC, 0x00, 0x00,
                            };

                            byte option = receivedBuffer[offset++];

                            // Suppress Go Ahead is accepted: DO is answered with WILL and WILL
                            // with DO, so IAC DO 3 gets IAC WILL 3.
                            if ((option == (byte)Options.SuppressGoAhead) && ((receivedData == (byte)Commands.WILL) || (receivedData == (byte)Commands.DO)))
                            {
                                sendWilldontdoDatas[1] = (receivedData == (byte)Commands.DO) ?
                                    (byte)Commands.WILL : (byte)Commands.DO;
                            }
                            else
                            {
                                // Every other option is refused: DO or DONT gets WONT, and WILL or
                                // WONT gets DONT. For example, IAC DO 24 gets IAC WONT 24, and IAC
                                // WILL 1 gets IAC DONT 1.
                                sendWilldontdoDatas[1] = ((receivedData == (byte)Commands.DO) || (receivedData == (byte)Commands.DONT)) ?
                                    (byte)Commands.WONT : (byte)Commands.DONT;
                            }

                            sendWilldontdoDatas[2] = option;
                            buffers.Add(sendWilldontdoDatas);
                        }
                    }
                    else
                    if (receivedData == (byte)Commands.IAC)
                    {
                        telnetString.Append((char)receivedData);
                    }
                }
                else
                {
                    // Each byte becomes one char, so the text is read one byte per character.
                    telnetString.Append((char)receivedData);
                    DebugLogger.Write((char)receivedData);
                }
            }

            return buffers;
        }
    }
}
