using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DRASATEC.Tests
{
    /// <summary>The registry service stand-in (stubs/egisso-service) on a free loopback port.</summary>
    public sealed class EgissoService : IDisposable
    {
        public const string Login = "osz";
        public const string Password = "secret";
        private readonly Process _process;

        public EgissoService()
        {
            // Port 0 makes the OS assign a free port. The listener is stopped at once so the
            // script can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Address = "http://127.0.0.1:" + port + "/";
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "egisso-service", "server.py");
            _process = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" 127.0.0.1 {port} {Login} {Password}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Waits for the script's first line of output, so the constructor returns only after
            // the script has written something.
            _process.StandardOutput.ReadLine();
        }

        public string Address { get; }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
        }
    }
}
