/*
 * Drives one tick of the service against the update server and checks what it downloads to the
 * working folder, what it launches (recorded in launches.txt) and what it logs. Cases cover
 * DataSyncService running, DataSyncService stopped, Red5 missing from the server and an installer
 * that cannot start. Reset clears these files and the LastUpdate setting before each tick, and
 * SyncTests uses it too.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace UpdateService.Tests
{
    public class TickTests
    {
        /// <summary>The update server stand-in's folder (stubs/standins.sh).</summary>
        public const string UpdateFolder = "/var/lib/service-management.example/www/Mobile/Updates";

        private static readonly string[] Downloads = { @"C:\Fabrikam\DotNet472.exe", @"C:\Fabrikam\Red5.exe", @"C:\Fabrikam\System.IO.Compression.ZipFile.dll" };

        internal static string InWorkingFolder(string Name) => Path.Combine(Service.WorkingFolder, Name);

        /// <summary>A working folder with nothing downloaded or launched yet, and DataSyncService in the given state.</summary>
        internal static void Reset(string DataSyncState)
        {
            // File.Delete does nothing when a file is missing, so Reset works on a folder that is
            // already clean.
            foreach (string Name in Downloads.Append("launches.txt").Append("DataSyncService"))
            {
                File.Delete(InWorkingFolder(Name));
            }
            // With null no DataSyncService file is written, which the tests treat as the service
            // being stopped.
            if (DataSyncState != null)
            {
                File.WriteAllText(InWorkingFolder("DataSyncService"), DataSyncState);
            }
            // An empty LastUpdate means no earlier update; the stopped-service test then expects
            // the tick to set it within five minutes of now.
            new Settings { AutoWrite = true }.SetValue("LastUpdate", string.Empty);
            Service.ClearLogs();
        }

        private static string[] Launches() => File.ReadAllLines(InWorkingFolder("launches.txt"));

        [Fact]
        public void TickWithDataSyncRunningStopsItAndTriesAgain()
        {
            Reset("Running");
            using (Service Service = new Service())
            {
                Service.Start();
                Service.Tick();
                // While DataSync runs, the tick asks it to stop, downloads nothing and leaves
                // ServiceExecute on to try again on a later tick.
                Assert.Equal("StopPending", File.ReadAllText(InWorkingFolder("DataSyncService")));
                Assert.DoesNotContain(Downloads, Name => File.Exists(InWorkingFolder(Name)));
                Assert.DoesNotContain("DataSync Restart", Service.Log());
                Assert.True(Service.ServiceExecute.Enabled);
            }
        }

        [Fact]
        public void TickWithDataSyncStoppedInstallsLaunchesAndStops()
        {
            Reset(null);
            using (Service Service = new Service())
            {
                Service.Start();
                Service.Tick();
                Assert.All(Downloads, Name => Assert.True(File.Exists(InWorkingFolder(Name)), Name));
                Assert.Contains(@"C:\Fabrikam\DotNet472.exe /q /norestart", Launches());
                Assert.Contains(@"C:\Fabrikam\Red5.exe", Launches());
                Assert.True(DateTime.Now - DateTime.Parse(new Settings().GetString("LastUpdate")) < TimeSpan.FromMinutes(5));
                Assert.Contains("CLEAR TO LAUNCH", Service.Log());
                // After launching, the state file reads "Running" again and both timers are off,
                // so no further tick follows.
                Assert.Equal("Running", File.ReadAllText(InWorkingFolder("DataSyncService")));
                Assert.False(Service.ServiceExecute.Enabled);
                Assert.False(Service.FailSafe.Enabled);
            }
        }

        [Fact]
        public void TickWithoutRed5OnTheServerAborts()
        {
            Reset(null);
            // Moving Red5.exe out of x64 takes it off the server; the finally moves it back so
            // later tests find it.
            File.Move(Path.Combine(UpdateFolder, "x64", "Red5.exe"), Path.Combine(UpdateFolder, "Red5.exe.away"));
            try
            {
                using (Service Service = new Service())
                {
                    Service.Start();
                    Service.Tick();
                    Assert.Contains("Control? NO GO", Service.Log());
                    Assert.Contains("MISSION ABORT", Service.Log());
                    Assert.DoesNotContain("CLEAR TO LAUNCH", Service.Log());
                    Assert.DoesNotContain(Launches(), Line => Line.Contains("Red5.exe"));
                }
            }
            finally
            {
                File.Move(Path.Combine(UpdateFolder, "Red5.exe.away"), Path.Combine(UpdateFolder, "x64", "Red5.exe"));
            }
        }

        [Fact]
        public void TickWhereTheInstallerCannotStartAborts()
        {
            Reset(null);
            // Without /Fabrikam/DotNet472.exe the installer cannot start, the tick aborts and no
            // launches.txt is written.
            File.Move("/Fabrikam/DotNet472.exe", "/Fabrikam/DotNet472.exe.away");
            try
            {
                using (Service Service = new Service())
                {
                    Service.Start();
                    Service.Tick();
                    Assert.Contains("Guidence? NO GO", Service.Log());
                    Assert.Contains("MISSION ABORT", Service.Log());
                    Assert.False(File.Exists(InWorkingFolder("launches.txt")));
                }
            }
            finally
            {
                File.Move("/Fabrikam/DotNet472.exe.away", "/Fabrikam/DotNet472.exe");
            }
        }

        [Fact]
        public void FailSafeArmsTheTick()
        {
            using (Service Service = new Service())
            {
                Service.Start();
                // Sender and event arguments are passed as null; only the handler's effect on
                // ServiceExecute is checked.
                Service.Call("FailSafe_Elapsed", null, null);
                Assert.True(Service.ServiceExecute.Enabled);
            }
        }

        [Fact]
        public void CheckServerAnswersWhetherTheServerAnswers()
        {
            Assert.True(Utils.CheckServer("service-management.example", 1000));
            // Names under the .invalid top-level domain are reserved and never resolve, so this
            // call must give false within the 1000 timeout.
            Assert.False(Utils.CheckServer("no-such-host.invalid", 1000));
        }
    }
}
