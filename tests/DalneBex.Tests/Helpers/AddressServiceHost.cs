using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DalneBex.Tests.Helpers
{
    /// <summary>
    /// The stand-in address web service, started once on a free port of 127.0.0.1 for the tests
    /// that validate, with the add-in's client pointed at it.
    /// </summary>
    static class AddressServiceHost
    {
        private static Process process;

        public static string Url { get; private set; }

        public static void Start()
        {
            if (process != null)
            {
                return;
            }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string exe = Path.Combine(Desktop.BuildDirectory, "AddressService.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
            // The service logs each request; read on, or it blocks once the pipe is full.
            process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            // The test domain unloads before the test host exits; either ends the server.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Stop();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();

            Url = "http://127.0.0.1:" + port + "/ws/ExternalMailingAddressProofingCS_v1_1";
            DalneBex.Properties.Settings.Default["DalneBex_sydatiaWebservicesv11_ExternalMailingAddressProofingCS_v1_1"] = Url;
        }

        private static void Stop()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
        }
    }
}
