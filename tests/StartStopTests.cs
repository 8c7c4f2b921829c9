/*
 * Starts the service through Start or by invoking OnStart through Call, then checks the timers and
 * log files. It also stops the service through OnStop.
 */
using Xunit;

namespace UpdateService.Tests
{
    public class StartStopTests
    {
        [Fact]
        public void StartLogsAndArmsTheTick()
        {
            Service.ClearLogs();
            using (Service Service = new Service())
            {
                Service.Call("OnStart", new object[] { new string[0] });
                Assert.True(Service.ServiceExecute.Enabled);
                Assert.Equal(30000, Service.ServiceExecute.Interval);
                Assert.Single(Service.LogFiles());
                Assert.Contains("UpdateService Service 1.4.1.2 Has Started", Service.Log());
                Assert.Contains("Execute Interval  = 30000", Service.Log());
            }
        }

        [Fact]
        public void StartWithLogOffWritesNoFile()
        {
            Service.ClearLogs();
            // Log is turned off in the stored settings before the service is made; the finally
            // turns it back on so later tests still get a log file.
            new Settings { AutoWrite = true }.SetValue("Log", "false");
            try
            {
                using (Service Service = new Service())
                {
                    Service.Start();
                    Assert.Empty(Service.LogFiles());
                }
            }
            finally
            {
                new Settings { AutoWrite = true }.SetValue("Log", "true");
            }
        }

        [Fact]
        public void StopTurnsBothTimersOff()
        {
            using (Service Service = new Service())
            {
                Service.Start();
                // Both timers are switched on by hand first, so the test shows OnStop turning them
                // off whatever Start left them at.
                Service.ServiceExecute.Enabled = true;
                Service.FailSafe.Enabled = true;
                Service.Call("OnStop");
                Assert.False(Service.ServiceExecute.Enabled);
                Assert.False(Service.FailSafe.Enabled);
            }
        }
    }
}
