// Stand-in for the IPU device, a piece of hardware that is not rebuilt here. It speaks the command
// port (8000), telnet (23) and FTP (21) as shared/ipu-protocol.md describes them, keeps its
// parameter files and settings in memory, and does the work on what it is sent.
//   dotnet run --project stubs/IpuDevice -- [--address 127.0.0.1] [--serial S] [--version 1.7.0.0]
//                                           [--password P] [--measuring]
using System.Net;
using System.Net.Sockets;

IPAddress address = IPAddress.Parse(Option("--address", "127.0.0.1"));
Device device = new Device(address, Option("--serial", "00000001"), Option("--version", "1.7.0.0"), args.Contains("--measuring"));
Shell shell = new Shell(device, address, Option("--password", "<DEVICE_PASSWORD>"));

Serve(8000, device.HandleClient);
Serve(23, shell.HandleClient);
Console.WriteLine($"IPU stand-in listening on {address}");
await Task.Delay(Timeout.Infinite);

string Option(string name, string defaultValue)
{
    int index = Array.IndexOf(args, name);
    return (index >= 0 && index + 1 < args.Length) ? args[index + 1] : defaultValue;
}

void Serve(int port, Func<TcpClient, Task> handleClient)
{
    TcpListener listener = new TcpListener(address, port);
    listener.Start();
    Task.Run(async () =>
    {
        while (true)
        {
            TcpClient client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => handleClient(client));
        }
    });
}
