// Stand-in server for the outside servers the program calls: `ApiServer.exe [port]` (default 5080)
// serves http://127.0.0.1:<port>/ until it is stopped. Accounts, coupons and orders are kept in
// Data/state.json beside the exe.
namespace ApiServer;

public static class Program
{
    public static void Main(string[] args)
    {
        var port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        var dataDir = StandInServer.DefaultDataDir();
        var server = new StandInServer(dataDir, Path.Combine(dataDir, "state.json"));
        server.Start(port);
        Console.WriteLine("Stand-in server on " + server.BaseUrl + "/ (data: " + dataDir + ")");
        Thread.Sleep(Timeout.Infinite);
    }
}
