/*
 * Starts the box server stand-in (Server.cs): BoxServer.exe [--data data.json] [--port N]... [--http N] [--http-base URL]
 * The data file defaults to stubs/BoxServer/data.json (three folders above bin/Debug/net48); its files/ folder and
 * the folders its Zips name are found beside it. Without --port it listens on every port of data.json's Ports,
 * which are the ports FormLogin.SelectServer names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace BoxServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../data.json");
            List<int> ports = new List<int>();
            int http = 0;
            string httpBase = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": dataFile = args[i + 1]; break;
                    case "--port": ports.Add(int.Parse(args[i + 1])); break;
                    case "--http": http = int.Parse(args[i + 1]); break;
                    case "--http-base": httpBase = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            JObject settings = JObject.Parse(File.ReadAllText(dataFile));
            if (ports.Count == 0)
            {
                ports = settings["Ports"].Select(p => (int)p).ToList();
            }
            if (http == 0)
            {
                http = (int)settings["HttpPort"];
            }
            Server server = new Server(dataFile, httpBase);
            server.Start(ports, http);
            Console.WriteLine("BoxServer on 127.0.0.1 ports {0}, HTTP {1} as {2}", string.Join(",", ports), http, server.HttpBase);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
