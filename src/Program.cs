/*
 * Opens a WCF ServiceHost for ChampionshipService, logs each endpoint address it listens on and
 * the data folder, then blocks on a ManualResetEvent that the Ctrl+C handler sets.
 */
using System;
using System.ServiceModel;
using System.Threading;

namespace Simpler.Championships.Service
{
    /// <summary>
    /// The console host: opens the championship service as App.config describes it and runs until stopped.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                // Cancelling keeps Ctrl+C from ending the process, so Main resumes and aborts the
                // host.
                e.Cancel = true;
                stop.Set();
            };

            var host = new ServiceHost(typeof(ChampionshipService));
            host.Open();
            foreach (var endpoint in host.Description.Endpoints)
            {
                ChampionshipService.Logger.Information("Listening on " + endpoint.Address);
            }
            ChampionshipService.Logger.Information("Championships are kept in " + ChampionshipService.DataFolder);

            stop.WaitOne();
            // Abort ends the host at once rather than waiting for calls in progress.
            host.Abort();
        }
    }
}
