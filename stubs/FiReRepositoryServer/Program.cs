// Stands in for the firmware repository server (FiRe) that the client library Nokia.FiRe talks to:
// a console program that serves a local folder of packages. Usage:
//   mono FiReRepositoryServer.exe <packages folder> [listen address]
// The listen address defaults to the ListenAddress setting in FiReRepositoryServer.exe.config.
namespace FiReRepositoryServer
{
    using System;
    using System.Configuration;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: FiReRepositoryServer <packages folder> [listen address]");
                return 1;
            }

            string address = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["ListenAddress"];
            using (var server = new RepositoryServer(args[0], address))
            {
                server.Start();
                Console.WriteLine("Repository replacement serving {0} on {1}", server.Folder, server.Address);
                Console.WriteLine("Authentication URL: {0}", server.AuthenticationUrl);
                Console.WriteLine("Repository URL:     {0}", server.RepositoryUrl);
                Console.WriteLine("Press Enter to stop.");
                Console.ReadLine();
            }

            return 0;
        }
    }
}
