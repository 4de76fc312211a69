using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The command port: six parameter files, the working set loaded from one of them, and one set
/// of system settings, with the value counts of the protocol's table.
/// </summary>
class Device
{
    private const string ParameterError = "ER,2";
    private const string FormatError = "ER,3";
    private const string StateError = "ER,5";
    private const int FileCount = 6;

    private static readonly Dictionary<string, int> NormalCounts = new Dictionary<string, int>
    {
        ["103"] = 23, ["111"] = 1, ["112"] = 1, ["113"] = 1, ["114"] = 1, ["115"] = 1, ["116"] = 1,
        ["120"] = 5, ["121"] = 3, ["131"] = 1, ["132"] = 1, ["133"] = 2, ["134"] = 1,
    };
    private static readonly Dictionary<string, int> SystemCounts = new Dictionary<string, int>
    {
        ["081"] = 1, ["083"] = 4, ["122"] = 2, ["123"] = 2, ["124"] = 1, ["125"] = 1, ["126"] = 1,
        ["127"] = 1, ["128"] = 2, ["129"] = 1,
    };

    private readonly Dictionary<string, string[]>[] files;
    private readonly Dictionary<string, string[]> system;
    private readonly string[] fileNames;
    private readonly string serial;
    private readonly string macAddress;
    private readonly bool measuring;
    private Dictionary<string, string[]> working;
    private int lastLoaded = 1;
    private string commandMode = "0";
    private string version;

    public Device(IPAddress address, string serial, string version, bool measuring)
    {
        this.serial = serial;
        this.version = version;
        this.measuring = measuring;
        macAddress = "02-00-" + string.Join("-", address.GetAddressBytes().Select((x) => x.ToString("X2")));
        files = Enumerable.Range(0, FileCount).Select((x) => Zeros(NormalCounts)).ToArray();
        fileNames = Enumerable.Range(1, FileCount).Select((x) => "Param" + x).ToArray();
        system = Zeros(SystemCounts);
        working = Copy(files[0]);
    }

    public void SetVersion(byte[] versionBytes)
    {
        lock (this)
        {
            version = string.Join(".", versionBytes);
        }
    }

    public async Task HandleClient(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            string request;
            while ((request = await reader.ReadLineAsync()) != null)
            {
                await writer.WriteLineAsync(Execute(request));
            }
        }
    }

    public string Execute(string request)
    {
        string[] fields = request.Split(',');
        string code = fields[0];
        string[] values = fields.Skip(1).ToArray();
        int fileNumber;
        lock (this)
        {
            if (measuring)
            {
                return StateError;
            }

            switch (code)
            {
                case "R002":
                    return (values.Length == 0) ? code + "," + commandMode : ParameterError;
                case "W002":
                    if (values.Length != 1 || (values[0] != "0" && values[0] != "1"))
                    {
                        return ParameterError;
                    }
                    commandMode = values[0];
                    return code;
                case "R000":
                    if (!TryFileNumber(values, 1, out fileNumber))
                    {
                        return ParameterError;
                    }
                    working = Copy(files[fileNumber - 1]);
                    lastLoaded = fileNumber;
                    return code;
                case "W000":
                    if (!TryFileNumber(values, 0, out fileNumber))
                    {
                        return ParameterError;
                    }
                    files[((fileNumber == 0) ? lastLoaded : fileNumber) - 1] = Copy(working);
                    return code;
                case "R001":
                    return (values.Length == 0) ? code + "," + FileCount + "," + string.Join(",", fileNames) : ParameterError;
                case "R080":
                    return (values.Length == 0) ? string.Join(",", code, "IPU-1000", serial, version, macAddress, "20260101",
                        "HEAD-100", serial + "H", "1.0.0.0", "20260101") : ParameterError;
            }

            return ExecuteSetting(code, values);
        }
    }

    /// <summary>
    /// Reads and writes of one settings key; R103 and W103 take the index "0" before the values.
    /// </summary>
    private string ExecuteSetting(string code, string[] values)
    {
        string key = (code.Length == 4) ? code.Substring(1) : "";
        Dictionary<string, string[]> settings = NormalCounts.ContainsKey(key) ? working : SystemCounts.ContainsKey(key) ? system : null;
        if (settings == null)
        {
            return FormatError;
        }

        int indexCount = (key == "103") ? 1 : 0;
        switch (code[0])
        {
            case 'R':
                return (values.Length == indexCount) ? code + "," + string.Join(",", settings[key]) : ParameterError;
            case 'W':
                if (values.Length != indexCount + settings[key].Length)
                {
                    return ParameterError;
                }
                settings[key] = values.Skip(indexCount).ToArray();
                return code;
            default:
                return FormatError;
        }
    }

    private static bool TryFileNumber(string[] values, int minimum, out int fileNumber)
    {
        fileNumber = 0;
        return (values.Length == 1) && int.TryParse(values[0], out fileNumber) && (fileNumber >= minimum) && (fileNumber <= FileCount);
    }

    private static Dictionary<string, string[]> Zeros(Dictionary<string, int> counts)
    {
        return counts.ToDictionary((x) => x.Key, (x) => Enumerable.Repeat("0", x.Value).ToArray());
    }

    private static Dictionary<string, string[]> Copy(Dictionary<string, string[]> settings)
    {
        return settings.ToDictionary((x) => x.Key, (x) => x.Value.ToArray());
    }
}
