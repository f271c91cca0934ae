// The exam server stand-in (stubs/ExamServer), a console program: a plain stand-in of the exam server,
// not the real one. Usage: ExamServer.exe [TCP port] [file port] [data folder]
// (defaults: the client's settings SeverPort and FilePort, and "data" beside the program). It listens on
// this machine's loopback address only, reads the batch list Batches.txt beside it, builds the sample
// question bank <data folder>/db/SampleBank.db from the scripts beside it when it is missing, and takes
// commands on its console.
using System;
using System.Data.SQLite;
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
            var bank = Path.Combine(dataFolder, "db", "SampleBank.db");
            if (!File.Exists(bank))
                BuildBank(bank, "ExamDbContext.sql", "SampleBank.sql");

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

        /// <summary>
        /// Builds a question bank file by running the SQL scripts (beside the program) in order.
        /// </summary>
        private static void BuildBank(string file, params string[] scripts)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file }.ToString()))
            {
                connection.Open();
                foreach (var script in scripts)
                    using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script)), connection))
                        command.ExecuteNonQuery();
            }
            Console.WriteLine($"built {file}");
        }
    }
}
