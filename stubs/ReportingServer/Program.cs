// Starts the reporting server stand-in: dotnet run --project stubs/ReportingServer -- --urls http://127.0.0.1:5080
// Uploaded files go to ./server-data, or the folder FENMEVIA_SERVER_DIR names. Standing in for the
// server's own staff, a line "set EMAIL FIELD VALUE" on standard input changes an account's name,
// email, phone, report_name or report_email.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

namespace FenmeVia.ReportingServer
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var urlsAt = Array.IndexOf(args, "--urls");
            var url = urlsAt >= 0 && urlsAt + 1 < args.Length ? args[urlsAt + 1] : "http://127.0.0.1:5080";
            var server = new ReportingServer(Environment.GetEnvironmentVariable("FENMEVIA_SERVER_DIR") ?? "server-data");
            await server.StartAsync(url);
            _ = Task.Run(() => Commands(server));
            await server.App.WaitForShutdownAsync();
        }

        private static void Commands(ReportingServer server)
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 4 && parts[0] == "set")
                {
                    var account = server.Accounts.FirstOrDefault(a => string.Equals(a.Email, parts[1], StringComparison.OrdinalIgnoreCase));
                    if (account == null) server.Print("No account " + parts[1]);
                    else
                    {
                        server.Set(account, parts[2], parts[3]);
                        server.Print(string.Format("Account {0}: {1} is now {2}", account.UserId, parts[2], parts[3]));
                    }
                }
                else if (parts.Length > 0)
                {
                    server.Print("Commands: set EMAIL FIELD VALUE (name, email, phone, report_name, report_email)");
                }
            }
        }
    }
}
