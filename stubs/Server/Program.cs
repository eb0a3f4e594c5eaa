// Start of the server stand-in: dotnet run --project stubs/Server -- <port> (default 41180).
public static class Program
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : SandboxServer.DefaultPort;
		SandboxServer server = new SandboxServer();
		server.Start(port);
		Thread.Sleep(Timeout.Infinite);
	}
}
