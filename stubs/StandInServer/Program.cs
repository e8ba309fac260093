// Stand-in for the outside servers (see StandIn.cs): `dotnet run --project stubs/StandInServer -- --data DIR [--port N]`
// starts it on 127.0.0.1 (port 0 = a free port) and prints the base address to set as TEACHERSTUDIO_ENDPOINT_BASE.
using StandInServer;

var data = Path.GetFullPath("standin-data");
var port = 0;
for (var i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "--data") data = Path.GetFullPath(args[++i]);
    else if (args[i] == "--port") port = int.Parse(args[++i]);
}

var server = await StandIn.StartAsync(data, port);
Console.WriteLine($"TEACHERSTUDIO_ENDPOINT_BASE={server.BaseAddress}");
Console.WriteLine($"data folder: {data}");
await server.App.WaitForShutdownAsync();
