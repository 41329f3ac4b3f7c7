// Plain stand-in for the back end server; not the real server.
using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace BackEnd
{
    public static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/BackEnd -- [--data FILE]
        /// </summary>
        public static void Main(string[] args)
        {
            var index = Array.IndexOf(args, "--data");
            var data = index >= 0 && index + 1 < args.Length ? JObject.Parse(File.ReadAllText(args[index + 1])) : null;
            new BackEndServer(data).Start();
            Console.WriteLine("The stand-in back end listens on " + BackEndServer.Prefix + "; Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
