// Stand-in for Microsoft SQL Server: dotnet run --project stubs/SqlServer -- [port, default 14330]
// [database file, default demo.db] [more .sql files to run at start]
namespace SqlServerStandIn;

public static class Program
{
    public static async Task Main(string[] args)
    {
        var port = args.Length > 0 ? int.Parse(args[0]) : 14330;
        var databaseFile = args.Length > 1 ? args[1] : "demo.db";
        using var server = new TdsServer(port, databaseFile, args.Skip(2).ToArray());
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{server.Port} with {Path.GetFullPath(databaseFile)}");
        await Task.Delay(Timeout.Infinite);
    }
}
