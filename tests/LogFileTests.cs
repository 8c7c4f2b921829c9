/*
 * Checks two behaviours of LogFile: filtering by level, and rolling over to a new file once
 * MaxSize is passed. Each test logs into a fresh temp folder and reads the files back only after
 * StopLogging. Every file whose name begins with the log's Filename is read.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace UpdateService.Tests
{
    public class LogFileTests
    {
        /// <summary>What the files of a log in Folder hold. LogFile names a file Path + "\\" + name.</summary>
        private static string[] Files(string Folder, string Filename)
        {
            // The "*" covers whatever LogFile puts after the name and a space, which by the
            // comment in the rollover test includes the time to the second.
            string Pattern = Folder + "\\" + Filename + " *.sil";
            // Gives one string per matching file, in the order GetFiles returns them, so callers
            // that care about order sort the result themselves.
            return Directory.GetFiles(Path.GetDirectoryName(Pattern), Path.GetFileName(Pattern)).Select(Service.ReadShared).ToArray();
        }

        [Fact]
        public void EntriesBelowLogLevelAreLeftOut()
        {
            string Folder = Service.NewTempFolder();
            // Entry level 1 is left out and level 2 is kept, so entries at or above LogLevel are
            // written; MaxSize of 1 << 20 (1,048,576) keeps all of it in one file.
            LogFile Log = new LogFile { Filename = "Level", Path = Folder, LogLevel = 2, MaxSize = 1 << 20 };
            Assert.True(Log.StartLogging());
            Log.Log(DateTime.Now, 1, "Module", "Function", "too low");
            Log.Log(DateTime.Now, 2, "Module", "Function", "at the level");
            Log.StopLogging();

            string Text = Files(Folder, "Level").Single();
            Assert.DoesNotContain("too low", Text);
            Assert.Contains("at the level", Text);
        }

        [Fact]
        public void PassingMaxSizeGoesOnInANewFile()
        {
            string Folder = Service.NewTempFolder();
            // With MaxSize 300, the 300-character entry alone passes the limit, so the next entry
            // must start a second file.
            LogFile Log = new LogFile { Filename = "Size", Path = Folder, MaxSize = 300 };
            Assert.True(Log.StartLogging());
            // The new file's name has the time to the second: let it differ from the first's.
            Thread.Sleep(1100);
            Log.Log(DateTime.Now, 0, "Module", "Function", new string('x', 300));
            Log.Log(DateTime.Now, 0, "Module", "Function", "after");
            Log.StopLogging();

            // OrderBy on a bool puts false first: the first file, which lacks the continued
            // marker, comes first.
            string[] Texts = Files(Folder, "Size").OrderBy(Text => Text.Contains("File Continued")).ToArray();
            Assert.Equal(2, Texts.Length);
            Assert.EndsWith("Max File Size Reached....." + Environment.NewLine, Texts[0]);
            string[] Continued = Texts[1].Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.EndsWith("......File Continued", Continued[0]);
            Assert.Contains("after", Continued[1]);
        }

        [Fact]
        public void PassingMaxSizeInTheSameSecondKeepsTheEntries()
        {
            string Folder = Service.NewTempFolder();
            LogFile Log = new LogFile { Filename = "Second", Path = Folder, MaxSize = 300 };
            Assert.True(Log.StartLogging());
            Log.Log(DateTime.Now, 0, "Module", "Function", new string('x', 300));
            Log.Log(DateTime.Now, 0, "Module", "Function", "after");
            Log.StopLogging();

            string Text = string.Concat(Files(Folder, "Second"));
            Assert.Contains(new string('x', 300), Text);
            Assert.Contains("Max File Size Reached.....", Text);
            Assert.Contains("......File Continued", Text);
            Assert.Contains("after", Text);
        }
    }
}
