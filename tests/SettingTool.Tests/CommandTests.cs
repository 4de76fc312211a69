/*
 * Checks the command layer against a FakeCommunication that plays back queued replies in order: a
 * command sends its code and parameters as one comma-joined line, a reply echoing the code means
 * success, and an ER reply picks an error kind. The IpuCommands queue, the R002/W002 command-mode
 * helpers and the telnet login are driven the same way, with asserts on what was sent. One test
 * uses a real TcpCommunication to an address where nothing answers.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using SettingTool.Communications;
using SettingTool.Communications.IPU;
using SettingTool.Communications.IPU.Commands;
using SettingTool.Options;
using Xunit;

namespace SettingTool.Tests
{
    public class CommandTests
    {
        [Fact]
        public void ExecuteSendsCodeAndParametersAndSucceedsOnAnEcho()
        {
            // The fake answers with W128, the bare code, which counts as the success echo;
            // Response holds that reply split at commas.
            FakeCommunication link = new FakeCommunication("W128");
            W128_SetZeroValue command = new W128_SetZeroValue(link, "10", "20");
            ExecutedEventArgs executed = null;
            command.ExecutedEventHandler += (sender, e) => executed = e;

            command.Execute();

            Assert.Equal(new[] { "W128,10,20" }, link.SentLines);
            Assert.Equal(CommandState.Succeeded, executed.CommandState);
            Assert.Equal(CommandErrorInfo.NoError, executed.CommandErrorInfo);
            Assert.Equal(new[] { "W128" }, executed.Response);
        }

        /// <summary>
        /// The number after ER picks the error kind: here 2 gives ParameterError and 215 gives
        /// BulkSettingError, while 9 falls back to Unknown.
        /// </summary>
        [Theory]
        [InlineData("ER,2", CommandErrorInfo.ParameterError)]
        [InlineData("ER,215", CommandErrorInfo.BulkSettingError)]
        [InlineData("ER,9", CommandErrorInfo.Unknown)]
        public void AnErrorReplyFailsWithItsKind(string reply, CommandErrorInfo expected)
        {
            R124_GetThreshold command = new R124_GetThreshold(new FakeCommunication(reply));

            command.Execute();

            Assert.Equal(CommandState.Failed, command.CommandState);
            Assert.Equal(expected, command.CommandErrorInfo);
        }

        [Fact]
        public void AnIOExceptionFailsWithoutAResponseAndStillRaisesTheEvent()
        {
            // With no reply queued, the command still ends Failed with Response null and still
            // raises ExecutedEventHandler, so listeners hear of failures too.
            R001_GetFileInfo command = new R001_GetFileInfo(new FakeCommunication());
            bool raised = false;
            command.ExecutedEventHandler += (sender, e) => raised = true;

            command.Execute();

            Assert.True(raised);
            Assert.Equal(CommandState.Failed, command.CommandState);
            Assert.Null(command.Response);
        }

        [Fact]
        public void AClosedLinkThrowsBeforeAnythingIsSent()
        {
            // IsOpened false makes Execute throw InvalidOperationException before any line is
            // sent, and CommandState stays Unexecuted rather than Failed.
            FakeCommunication link = new FakeCommunication("R001") { IsOpened = false };
            R001_GetFileInfo command = new R001_GetFileInfo(link);

            Assert.Throws<InvalidOperationException>(() => command.Execute());
            Assert.Empty(link.SentLines);
            Assert.Equal(CommandState.Unexecuted, command.CommandState);
        }

        [Fact]
        public void DisposeAfterAFailedOpenReleasesTheLink()
        {
            TcpCommunication communication = new TcpCommunication(IPAddress.Parse("127.0.0.54"), GeneralOptions.CommandPortDefault);

            Assert.False(communication.Open());
            communication.Dispose();
        }

        [Fact]
        public void ExecuteCommandsRunsTheQueueInOrderPassingOverNull()
        {
            // There are two replies for the two real commands: the null entry is passed over
            // without sending, R080 takes R080,x and W000 takes ER,4, so ExistsError is true until
            // ClearCommands.
            FakeCommunication link = new FakeCommunication("R080,x", "ER,4");
            IpuCommands commands = new IpuCommands();
            commands.AddCommand(new R080_GetSystemInfo(link));
            commands.AddCommand(null);
            commands.AddCommand(new W000_SaveFile(link, "0"));

            commands.ExecuteCommands();

            Assert.Equal(new[] { "R080", "W000,0" }, link.SentLines);
            Assert.True(commands.ExistsError());
            commands.ClearCommands();
            Assert.False(commands.ExistsError());
        }

        [Fact]
        public void TheCommandModeIsReadFromR002AndSetWithW002()
        {
            // The replies are taken in order: R002,1 reads as Extended, ER,5 gives Unknown with
            // StateError, and W002 echoes the write of Normal, which goes out as W002,0.
            FakeCommunication link = new FakeCommunication("R002,1", "ER,5", "W002");
            IpuCommands commands = new IpuCommands();

            Assert.Equal(IpuCommands.CommandMode.Extended, commands.GetCommandMode(link, out CommandErrorInfo info));
            Assert.Equal(IpuCommands.CommandMode.Unknown, commands.GetCommandMode(link, out info));
            Assert.Equal(CommandErrorInfo.StateError, info);
            Assert.True(commands.SetCommandMode(link, IpuCommands.CommandMode.Normal, out info));
            Assert.Equal("W002,0", link.SentLines.Last());
        }

        [Fact]
        public void LoginAnswersTheNegotiationAndSendsTheCredentials()
        {
            byte[] negotiation = { 255, 253, 24, 255, 251, 1, 255, 251, 3 };
            FakeCommunication link = new FakeCommunication(
                negotiation.Concat(Encoding.ASCII.GetBytes("login: ")).ToArray(),
                Encoding.ASCII.GetBytes("Password: "),
                Encoding.ASCII.GetBytes("\r\nroot@ipu:~# "));

            Assert.True(new TelnetCommands(link).Login("root", "secret"));

            Assert.Equal(new[] { new byte[] { 255, 252, 24 }, new byte[] { 255, 254, 1 }, new byte[] { 255, 253, 3 } }, link.SentBytes);
            Assert.Equal(new[] { "root", "secret" }, link.SentLines);
        }
    }
}
