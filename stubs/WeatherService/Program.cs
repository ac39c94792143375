// Stand-in for the weather web service that the program reads, reached through the standard http_proxy setting.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace WeatherService
{
    static class Program
    {
        // args[0] = port (default 8080), args[1] = data table (default locations.txt beside the exe).
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8080;
            string table = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "locations.txt");
            Server server = new Server(table, port);
            server.Start();
            Console.WriteLine("listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
