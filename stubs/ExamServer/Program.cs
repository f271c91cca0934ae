// The exam server stand-in (stubs/ExamServer), a console program: a plain stand-in of the exam server,
// not the real one. Usage: ExamServer.exe [TCP port] [file port] [data folder]
// (defaults: the client's settings SeverPort and FilePort, and "data" beside the program). It listens on
// this machine's loopback address only, reads the batch list Batches.txt beside it, builds the sample
// question bank into <data folder>/db when it is missing, and takes commands on its console.
using System;
using System.IO;
using Wellazo.Dratetra.Exams.Clients.Properties;

namespace ExamServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : Settings.Default.SeverPort;
            var filePort = args.Length > 1 ? int.Parse(args[1]) : Settings.Default.FilePort;
            var dataFolder = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            var batches = Batch.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Batches.txt"));

            using (var server = new ExamServer(port, filePort, dataFolder, batches) { Log = Console.Out })
            {
                server.Start();
                Console.WriteLine($"exam server stand-in: TCP {port}, files {filePort}, data {server.DataFolder}");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                    Console.WriteLine(server.Execute(line));
            }
            return 0;
        }
    }
}
