/*
 * Starts the web site program and the service under mono in the test output folder, waits until
 * the service prints that it is listening, then opens two duplex desks that stay connected for the
 * whole collection. Output gathers the service's standard output lines for tests to search. Each
 * Desk records every callback in a blocking queue in arrival order; Next takes from it, discarding
 * what does not match, and Clear drops whatever is queued, so tests clear before the action whose
 * callback they wait for. Dispose closes both desks, kills both processes and removes the data,
 * backup and web data folders.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Simpler.Championships.Service.Transport;
using Xunit;

namespace Simpler.Championships.Service.Tests
{
    /// <summary>Starts the service program once, as the README starts it, for every test of the collection.</summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Every desk connects to this address, so the service must be listening there before a
        /// Desk is made.
        /// </summary>
        public const string Address = "net.tcp://localhost:8735/ChampionshipService";
        public const string WebAccount = "carnival";
        public const string WebPassword = "secret";
        private readonly Process webSite;
        private readonly Process service;

        public ServiceFixture()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            DataFolder = Path.Combine(folder, "data");
            BackupFolder = Path.Combine(folder, "backup");
            WebData = Path.Combine(folder, "webdata");
            // The web site takes its port, account, password and data folder as arguments; its
            // output is not redirected.
            webSite = Process.Start(new ProcessStartInfo("mono", $"WebApi.exe 8736 {WebAccount} {WebPassword} {WebData}") { WorkingDirectory = folder, UseShellExecute = false });
            service = Process.Start(new ProcessStartInfo("mono", "Simpler.Championships.Service.exe")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Data is null when the stream ends; an empty string keeps every queued item a string.
            service.OutputDataReceived += (sender, e) => Output.Enqueue(e.Data ?? "");
            service.BeginOutputReadLine();
            var started = DateTime.Now;
            // Polls every 100 ms, joining all lines so far so the marker is found on whichever
            // line it appears.
            while (!string.Join("\n", Output).Contains("Listening on"))
            {
                // Stops after 60 seconds, or at once if the process exits, so a failed start fails
                // the collection instead of hanging it.
                if (DateTime.Now - started > TimeSpan.FromSeconds(60) || service.HasExited) throw new InvalidOperationException("The service did not start");
                Thread.Sleep(100);
            }
            // The desks are made only once the service listens, since each subscribes in its
            // constructor.
            Desk = new Desk();
            Other = new Desk();
            try
            {
                // The first call of the whole run, with nothing loaded yet; if it does not fault,
                // FaultBeforeLoading stays null.
                Desk.Service.ListBowlers();
            }
            catch (FaultException e)
            {
                FaultBeforeLoading = e;
            }
        }

        /// <summary>What the first call of the run, made before any championship is loaded, answered.</summary>
        public FaultException FaultBeforeLoading { get; }

        /// <summary>
        /// Saves a new championship file and loads it, as a desk starting a championship does. Both desks
        /// then hold no callback from earlier work.
        /// </summary>
        public LocalChampionship StartNew(string title = "Test Open")
        {
            // A fresh file name per call, so no two tests share a championship file.
            var file = "test-" + Guid.NewGuid().ToString("N") + ".sdf";
            Assert.True(Desk.Service.SaveChampionship(new LocalChampionship { Title = title, DataFile = file, StartDate = new DateTime(2027, 1, 9, 9, 0, 0) }));
            // Waiting for the upsert on both desks before clearing ensures the save's own
            // callbacks have arrived and are dropped, not still in flight after Clear.
            foreach (var desk in new[] { Desk, Other })
            {
                desk.Next<LocalChampionship>("ChampionshipUpserted", x => x.DataFile == file);
                desk.Clear();
            }
            // Loading the file makes it the championship that later calls such as SaveBowler act
            // on.
            return Desk.Service.LoadChampionship(file);
        }

        /// <summary>Two desks kept open for the whole run, as desks are: one that calls, one that only listens.</summary>
        public Desk Desk { get; private set; }
        public Desk Other { get; private set; }

        public string DataFolder { get; }
        public string BackupFolder { get; }
        public string WebData { get; }
        public ConcurrentQueue<string> Output { get; } = new ConcurrentQueue<string>();

        public void Dispose()
        {
            // The desks are aborted before the service is killed.
            Desk.Dispose();
            Other.Dispose();
            service.Kill();
            service.WaitForExit();
            webSite.Kill();
            webSite.WaitForExit();
            // Removes what the service wrote during the run; a folder never created is skipped.
            foreach (var folder in new[] { DataFolder, BackupFolder, WebData })
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }

    /// <summary>
    /// Binds the name "service" to ServiceFixture, so xUnit makes one instance for all classes in
    /// that collection and disposes it after the last.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }

    /// <summary>A desk: a duplex client of the service over net.tcp, recording every callback it receives.</summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class Desk : IChampionshipCallback, IDisposable
    {
        /// <summary>
        /// Callbacks land here as name and argument pairs; the attribute lets them arrive on
        /// several threads at once, so the queue must be thread-safe.
        /// </summary>
        private readonly BlockingCollection<Tuple<string, object>> received = new BlockingCollection<Tuple<string, object>>();
        private readonly DuplexChannelFactory<IChampionshipService> factory;

        public Desk()
        {
            // No transport security, and a 10485760-byte message limit so large lists fit in one
            // message.
            var binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = 10485760 };
            // Passing this desk as the instance context makes it receive the service's callbacks.
            factory = new DuplexChannelFactory<IChampionshipService>(new InstanceContext(this), binding, ServiceFixture.Address);
            Service = factory.CreateChannel();
            // Each desk subscribes once, at creation, before the tests make any call.
            Service.Subscribe(Environment.MachineName, "tests");
        }

        public IChampionshipService Service { get; }

        /// <summary>Waits for the next callback of that name (and match), skipping others, and gives its argument.</summary>
        public T Next<T>(string callback, Func<T, bool> match = null)
        {
            Tuple<string, object> item;
            // Each take waits up to 20 seconds for the next item, so skipped callbacks restart the
            // wait; skipped items are removed for good.
            while (received.TryTake(out item, TimeSpan.FromSeconds(20)))
            {
                // The argument is cast before match runs, so T must be the callback's argument
                // type or the cast throws.
                if (item.Item1 == callback && (match == null || match((T)item.Item2))) return (T)item.Item2;
            }
            throw new TimeoutException("No " + callback + " arrived");
        }

        /// <summary>Forgets the callbacks received so far.</summary>
        public void Clear()
        {
            // TryTake without a timeout returns false as soon as the queue is empty, so this never
            // blocks.
            while (received.TryTake(out _)) { }
        }

        public void Dispose()
        {
            ((ICommunicationObject)Service).Abort();
            factory.Abort();
        }

        /// <summary>
        /// Records a callback; Add does not block here, since the queue has no bound.
        /// </summary>
        private void Got(string name, object value) => received.Add(Tuple.Create(name, value));

        /// <summary>
        /// Each callback stores its own method name through nameof, the same string tests give to
        /// Next.
        /// </summary>
        public void ChampionshipUpserted(LocalChampionship championship) => Got(nameof(ChampionshipUpserted), championship);
        public void BowlerUpserted(LocalBowler bowler) => Got(nameof(BowlerUpserted), bowler);
        public void BowlerDeleted(int bowlerid) => Got(nameof(BowlerDeleted), bowlerid);
        public void EntryUpserted(LocalEntry entry) => Got(nameof(EntryUpserted), entry);
        public void EntryDeleted(int entryNumber) => Got(nameof(EntryDeleted), entryNumber);
        public void SquadUpserted(SquadDefinition squad) => Got(nameof(SquadUpserted), squad);
        public void ResultUpserted(LocalSeries series) => Got(nameof(ResultUpserted), series);
        public void BowlerManagementGroupUpserted(LocalBowlerGroup group) => Got(nameof(BowlerManagementGroupUpserted), group);
        public void BowlerGroupMembershipUpserted(LocalGroupMember membership) => Got(nameof(BowlerGroupMembershipUpserted), membership);
        public void BowlerGroupMembershipDeleted(LocalGroupMember membership) => Got(nameof(BowlerGroupMembershipDeleted), membership);
        public void PaymentUpserted(LocalPayment payment) => Got(nameof(PaymentUpserted), payment);
        public void TrophyEventUpserted(LocalTrophyEvent trophyEvent) => Got(nameof(TrophyEventUpserted), trophyEvent);
        public void TrophyEventDeleted(int trophyEventId) => Got(nameof(TrophyEventDeleted), trophyEventId);
        public void TrophyDivisionUpserted(LocalTrophyDivision division) => Got(nameof(TrophyDivisionUpserted), division);
        public void TrophyDivisionDeleted(int divisionId) => Got(nameof(TrophyDivisionDeleted), divisionId);
        public void TrophyQualifierUpserted(LocalQualifier qualifier) => Got(nameof(TrophyQualifierUpserted), qualifier);
        public void TrophyQualifierDeleted(int qualifierId) => Got(nameof(TrophyQualifierDeleted), qualifierId);
        public void RecordUpserted(LocalRecord record) => Got(nameof(RecordUpserted), record);
        public void RecordDeleted(int recordId) => Got(nameof(RecordDeleted), recordId);
        public void LaneDrawUpserted(System.Collections.Generic.IEnumerable<LaneDraw> draws) => Got(nameof(LaneDrawUpserted), draws);
        public void CheckinUpserted(CheckinUpsert data) => Got(nameof(CheckinUpserted), data);
    }
}
