using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using FubarDev.FtpServer;
using FubarDev.FtpServer.AccountManagement;
using FubarDev.FtpServer.FileSystem.DotNet;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Telnet on port 23: option negotiation, login, and the three shell commands of a firmware
/// update. The update folder, /opt/ftproot on the device, is a folder under the temp path.
/// </summary>
class Shell : IMembershipProvider
{
    private const byte Iac = 255, Will = 251, Do = 253, Dont = 254;
    private const string Username = "root";
    private const string Prompt = "root@ipu:~# ";
    private const string UpdateCommand = "./ipu_updateFirm /opt/ftproot/";
    private static readonly byte[] ImageMark = Encoding.ASCII.GetBytes("LACT");

    private readonly Device device;
    private readonly IPAddress address;
    private readonly string password;
    private readonly string updateFolder;
    private IFtpServerHost ftpServerHost;

    public Shell(Device device, IPAddress address, string password)
    {
        this.device = device;
        this.address = address;
        this.password = password;
        updateFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "IpuDevice", address.ToString())).FullName;
    }

    public async Task HandleClient(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            // IAC DO TERMINAL-TYPE, IAC WILL ECHO, IAC WILL SUPPRESS-GO-AHEAD, then the login.
            await stream.WriteAsync(new byte[] { Iac, Do, 24, Iac, Will, 1, Iac, Will, 3 });
            await Write(stream, "login: ");
            while (true)
            {
                string user = await ReadLine(stream);
                await Write(stream, "Password: ");
                string givenPassword = await ReadLine(stream);
                if (givenPassword == null)
                {
                    return;
                }
                if (user == Username && givenPassword == password)
                {
                    break;
                }
                await Write(stream, "\r\nLogin incorrect\r\nlogin: ");
            }

            await Write(stream, "\r\n" + Prompt);
            string command;
            while ((command = await ReadLine(stream)) != null)
            {
                await Write(stream, Run(command.Trim()) + Prompt);
            }
        }
    }

    public Task<MemberValidationResult> ValidateUserAsync(string username, string givenPassword)
    {
        ClaimsPrincipal user = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, username) }, "password"));
        return Task.FromResult((username == Username && givenPassword == password)
            ? new MemberValidationResult(MemberValidationStatus.AuthenticatedUser, user)
            : new MemberValidationResult(MemberValidationStatus.InvalidLogin));
    }

    private string Run(string command)
    {
        if (command == "./rm_for_update.sh")
        {
            foreach (string file in Directory.GetFiles(updateFolder))
            {
                File.Delete(file);
            }
            return "";
        }
        if (command == "vsftpd &")
        {
            StartFtpServer();
            return "";
        }
        if (command.StartsWith(UpdateCommand))
        {
            // The shell splits the line into words, and the updater reads its first argument.
            string[] words = ShellWords(command);
            return (words == null) ? "-sh: syntax error: unterminated quoted string\r\n"
                : UpdateFirmware(Path.Combine(updateFolder, Path.GetFileName(words[1])));
        }
        return (command == "") ? "" : $"-sh: {command.Split(' ')[0]}: not found\r\n";
    }

    /// <summary>
    /// A valid image starts with LACT and four version bytes, stored in reverse order.
    /// </summary>
    private string UpdateFirmware(string imagePath)
    {
        if (!File.Exists(imagePath))
        {
            return "ipu_updateFirm: no such file\r\n";
        }

        byte[] image = File.ReadAllBytes(imagePath);
        if (image.Length < 8 || !image.Take(4).SequenceEqual(ImageMark))
        {
            return "ipu_updateFirm: invalid image\r\n";
        }

        device.SetVersion(image.Skip(4).Take(4).Reverse().ToArray());
        return "ipu_updateFirm: update completed\r\n";
    }

    private void StartFtpServer()
    {
        lock (this)
        {
            if (ftpServerHost != null)
            {
                return;
            }

            ServiceCollection services = new ServiceCollection();
            services.Configure<DotNetFileSystemOptions>((x) => x.RootPath = updateFolder);
            services.Configure<FtpServerOptions>((x) => { x.ServerAddress = address.ToString(); x.Port = 21; });
            services.AddSingleton<IMembershipProvider>(this);
            services.AddFtpServer((x) => x.UseDotNetFileSystem());
            ftpServerHost = services.BuildServiceProvider().GetRequiredService<IFtpServerHost>();
            ftpServerHost.StartAsync(CancellationToken.None).Wait();
        }
    }

    /// <summary>
    /// The words of a command line as sh splits them: quotes keep what they hold, a backslash keeps
    /// the next character. Null for an unterminated quote.
    /// </summary>
    private static string[] ShellWords(string line)
    {
        // Unlike POSIX sh, a double-quoted part here keeps backslash, $ and backquote literally,
        // and there is no expansion, no # comment and no ; | & operators; only plain words and
        // quoting are imitated.
        List<string> words = new List<string>();
        StringBuilder word = null;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (char.IsWhiteSpace(c))
            {
                if (word != null)
                {
                    words.Add(word.ToString());
                }
                word = null;
                continue;
            }

            word ??= new StringBuilder();
            if (c == '\'' || c == '"')
            {
                int end = line.IndexOf(c, i + 1);
                if (end < 0)
                {
                    return null;
                }
                word.Append(line, i + 1, end - i - 1);
                i = end;
            }
            else
            {
                word.Append((c == '\\' && i + 1 < line.Length) ? line[++i] : c);
            }
        }
        if (word != null)
        {
            words.Add(word.ToString());
        }
        return words.ToArray();
    }

    private static Task Write(NetworkStream stream, string text)
    {
        return stream.WriteAsync(Encoding.ASCII.GetBytes(text)).AsTask();
    }

    /// <summary>
    /// One line of text, with the client's negotiation replies (IAC, verb, option) left out.
    /// </summary>
    private static async Task<string> ReadLine(NetworkStream stream)
    {
        StringBuilder line = new StringBuilder();
        byte[] received = new byte[1];
        while (await stream.ReadAsync(received) == 1)
        {
            // Only the three-byte IAC WILL/WONT/DO/DONT replies are skipped. Telnet, as RFC 854
            // defines it, turns IAC IAC into one 255 byte, but here both bytes are dropped. A
            // subnegotiation (IAC SB … IAC SE) is not recognized either, so the IAC and SB are
            // dropped and the bytes after them are read as text.
            if (received[0] == Iac)
            {
                if (await stream.ReadAsync(received) == 1 && received[0] >= Will && received[0] <= Dont)
                {
                    await stream.ReadAsync(received);
                }
            }
            else if (received[0] == '\n')
            {
                return line.ToString().TrimEnd('\r');
            }
            else
            {
                line.Append((char)received[0]);
            }
        }
        return null;
    }
}
