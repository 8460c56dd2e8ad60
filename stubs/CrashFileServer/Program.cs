// Stands in for the crash file server that CrashFilesUpload talks to: a console program that keeps
// the crash files it receives in a local folder. Usage:
//   mono CrashFileServer.exe <folder> [listen address]
// The listen address defaults to the ListenAddress setting in CrashFileServer.exe.config.
namespace CrashFileServer
{
    using System;
    using System.Configuration;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: CrashFileServer <folder> [listen address]");
                return 1;
            }

            string address = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["ListenAddress"];
            using (var server = new CrashFileServer(args[0], address))
            {
                server.Start();
                Console.WriteLine("Crash file server stand-in keeping files in {0}", server.Folder);
                Console.WriteLine("Service URL: {0}", server.ServiceUrl);
                Console.WriteLine("Press Enter to stop.");
                Console.ReadLine();
            }

            return 0;
        }
    }
}
