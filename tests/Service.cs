using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;

namespace UpdateService.Tests
{
    /// <summary>
    /// The service as it is built, in the tests' working folder (the build folder, where the
    /// stand-ins are set up), with its private parts reached by name.
    /// </summary>
    public sealed class Service : IDisposable
    {
        public static readonly string WorkingFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

        public readonly UpdateService Instance = new UpdateService();

        public Service()
        {
            Environment.CurrentDirectory = WorkingFolder;
        }

        public object Call(string Method, params object[] Args)
        {
            return typeof(UpdateService).GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Instance, Args);
        }

        public T Field<T>(string Name)
        {
            return (T)typeof(UpdateService).GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Instance);
        }

        public Timer ServiceExecute => Field<Timer>("ServiceExecute");

        public Timer FailSafe => Field<Timer>("FailSafe");

        /// <summary>Starts the service, with its timer held still so that a test runs each tick itself.</summary>
        public void Start()
        {
            Call("OnStart", new object[] { new string[0] });
            ServiceExecute.Enabled = false;
        }

        public void Tick()
        {
            Call("ServiceExecute_Elapsed", null, null);
        }

        /// <summary>The service's log files in the working folder (LogPath "SyncLogs" of App.config).</summary>
        public static string[] LogFiles()
        {
            return Directory.GetFiles(WorkingFolder, "*UpdateService Log *.sil");
        }

        /// <summary>All that the log files hold, read beside the service's open writer.</summary>
        public static string Log()
        {
            return string.Join("\n", LogFiles().OrderBy(Name => Name).Select(ReadShared));
        }

        /// <summary>A file's text, read beside a writer that holds it open.</summary>
        public static string ReadShared(string Name)
        {
            using (StreamReader Reader = new StreamReader(new FileStream(Name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return Reader.ReadToEnd();
            }
        }

        public static string NewTempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        public static void ClearLogs()
        {
            foreach (string Name in LogFiles())
            {
                File.Delete(Name);
            }
        }

        public void Dispose()
        {
            Call("OnStop");
            Field<LogFile>("Log")?.StopLogging();
        }
    }
}
