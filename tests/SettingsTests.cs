/*
 * Writes two settings through one Settings object, one with AutoWrite on and one off, then reads
 * them back.
 */
using System;
using Xunit;

namespace UpdateService.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ValuesSetAreReadBackByANewSettings()
        {
            int Interval = Environment.TickCount & 0xFFFF;
            string Stamp = DateTime.Now.Ticks.ToString();
            Settings Written = new Settings { AutoWrite = true };
            Written.SetValue("Poll Interval", Interval);
            Written.AutoWrite = false;
            Written.SetValue("LastUpdate", Stamp);
            // With AutoWrite off, a fresh Settings does not see the new value until Write is
            // called.
            Assert.NotEqual(Stamp, new Settings().GetString("LastUpdate"));
            Written.Write();

            Settings Read = new Settings();
            Assert.Equal(Interval, Read.GetInt("Poll Interval"));
            Assert.Equal(Stamp, Read.GetString("LastUpdate"));
            Assert.Equal(0, Read.GetInt("No Such Setting"));
            Assert.False(Read.GetBool("No Such Setting"));
        }
    }
}
